/*
 * Ranged attack that lasts one frame: entering fires one bullet from the enemy along the
 * CurRushDir aimed in PreAttack, and the first update returns the enemy to Run.
 */
using UnityEngine;

public class EnemyStateRemoteAttack : EnemyState
{
    public EnemyStateRemoteAttack(EnemyController ec, string name)
        : base(ec, name)
    {
    }

    public override void Init()
    {
        base.Init();
        m_EnemyController.FireBullet(m_EnemyController.transform.position, m_EnemyController.CurRushDir);
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        m_EnemyController.GotoState("Run");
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
