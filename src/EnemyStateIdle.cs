/*
 * On entry this resets the enemy tint to white. Each update measures the distance to the player
 * and moves to PreAttack once it drops below 1.5 units.
 */
using UnityEngine;

public class EnemyStateIdle : EnemyState
{
    float m_fDetectDist = 1.5f;
    public EnemyStateIdle(EnemyController ec, string name)
        : base(ec, name)
    {
    }

    public override void Init()
    {
        base.Init();
        m_EnemyController.PlayerSprite.color = Color.white;
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        Vector3 toPos = PlayerController.Instance.transform.position;
        Vector3 pos = m_EnemyController.transform.position;

        // The comparison is strict, so at exactly 1.5 units the enemy stays idle.
        if((pos - toPos).magnitude < m_fDetectDist)
        {
            m_EnemyController.GotoState("PreAttack");
        }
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
