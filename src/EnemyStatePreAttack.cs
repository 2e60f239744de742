/*
 * Winds an enemy up before it attacks. On entry it picks an animation by attack type and tints the
 * sprite blue, and for one second shifts the tint toward white. Then it aims at the player and
 * stores CurRushDir and a screen-clamped CurMoveToPos on the controller for the next state to
 * read. It hands off to Rush for Near enemies and to RemoteAttack for Remote ones.
 */
using UnityEngine;

public class EnemyStatePreAttack : EnemyState
{
    private float m_fTimeElapse; 
    private float m_fTime = 1.0f;
    public EnemyStatePreAttack(EnemyController ec, string name)
        : base(ec, name)
    {
    }

    public override void Init()
    {
        base.Init();
        m_fTimeElapse = 0.0f;
        if(m_EnemyController.CurAttackType == EnemyController.AttackType.Near)
        {
            m_EnemyController.UpdateStateAnim("Idle");
        }
        else if(m_EnemyController.CurAttackType == EnemyController.AttackType.Remote)
        {
            m_EnemyController.UpdateStateAnim("Rush");
        }
        m_EnemyController.PlayerSprite.color = Color.blue;
    }

    float m_fRushSpeed = 2.0f;
    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        m_fTimeElapse += deltaTime;
        if(m_fTimeElapse < m_fTime)
        {
            Color c = m_EnemyController.PlayerSprite.color;
            // Only red and green grow, by deltaTime each, so over one second blue (0,0,1) climbs
            // to roughly white.
            c += new Color(deltaTime, deltaTime, 0, 0);
            m_EnemyController.PlayerSprite.color = c;
        }
        else
        {
            Vector3 toPos = PlayerController.Instance.transform.position;
            Vector3 curPos = m_EnemyController.transform.position;
            Vector3 direction = toPos - curPos;
            m_EnemyController.CurRushDir = direction.normalized;
            // The target lies 2 units along the unit direction. For example, from (0,0) toward a
            // player at (3,4) it is (1.2,1.6), and AdjustPos then keeps it on screen.
            Vector3 dest = curPos + m_EnemyController.CurRushDir * m_fRushSpeed;
            dest = GameDefine.Instance.AdjustPos(dest);
            m_EnemyController.CurMoveToPos = dest;
            m_EnemyController.UpdateDirection(direction.normalized);
            m_EnemyController.PlayerSprite.color = Color.white;
            if (m_EnemyController.CurAttackType == EnemyController.AttackType.Near)
            {
                m_EnemyController.GotoState("Rush");
            }
            else if(m_EnemyController.CurAttackType == EnemyController.AttackType.Remote)
            {
                m_EnemyController.GotoState("RemoteAttack");
            }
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
