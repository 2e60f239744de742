/*
 * Entering this death state tells GameManager that the enemy died and then grants one point of
 * power energy; the other hooks only defer to the base state.
 */
using UnityEngine;

public class EnemyStateDie : EnemyState
{
    public EnemyStateDie(EnemyController ec, string name)
        : base(ec, name)
    {
    }

    public override void Init()
    {
        base.Init();
        GameManager.Instance.OnEnemyDie(m_EnemyController);
        GameManager.Instance.AddPowerEnergy(1);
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
