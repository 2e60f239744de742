/*
 * Adds no behaviour of its own: each override only forwards to the base EnemyState, so the state
 * stays put until something else changes it.
 */
using UnityEngine;

public class EnemyStatePause : EnemyState
{
    public EnemyStatePause(EnemyController ec, string name)
        : base(ec, name)
    {
    }

    public override void Init()
    {
        base.Init();
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
    }

    public override void Exit()
    {
        base.Exit();
    }

    public override void OnCollision(Collider2D other)
    {
        base.OnCollision(other);
    }
}
