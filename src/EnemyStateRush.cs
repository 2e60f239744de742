/*
 * Dashes the enemy by lerping its local position from where it stood on entry to the CurMoveToPos
 * chosen in PreAttack. The lerp factor grows by twice deltaTime, so the dash takes about half a
 * second, and then the enemy returns to Run. Touching the player during the dash pushes the player
 * into Die unless the player is rushing too.
 */
using UnityEngine;

public class EnemyStateRush : EnemyState
{
    float m_fElapseTime;
    private Vector3 curPos;
    private float m_fSpeed = 2.0f;
    public EnemyStateRush(EnemyController ec, string name)
        : base(ec, name)
    {
    }

    public override void Init()
    {
        base.Init();
        curPos.x = m_EnemyController.transform.localPosition.x;
        curPos.y = m_EnemyController.transform.localPosition.y;
        curPos.z = m_EnemyController.transform.localPosition.z;
        m_fElapseTime = 0;
        m_EnemyController.UpdateStateAnim("Rush");
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        // Speed 2 scales time into the lerp factor: factor 1, the full target, is reached after
        // 0.5 s.
        m_fElapseTime += deltaTime * m_fSpeed;

        m_EnemyController.transform.localPosition = Vector3.Lerp(curPos, m_EnemyController.CurMoveToPos, m_fElapseTime);
        // A squared distance of 0.01 means 0.1 units, so the state ends just short of the target
        // and the next line snaps exactly onto it.
        if ((m_EnemyController.transform.localPosition - m_EnemyController.CurMoveToPos).sqrMagnitude < 0.01f)
        {
            m_EnemyController.transform.localPosition = m_EnemyController.CurMoveToPos;
            m_EnemyController.GotoState("Run");
        }
    }

    public override void Exit()
    {
        base.Exit();
    }

    public override void OnCollision(Collider2D other)
    {
        base.OnCollision(other);

        if (other.tag.Equals("Player"))
        {
            PlayerController pc = other.GetComponent<PlayerController>();
            if (!pc.IsInState("Rush"))
            {
                pc.PushState("Die");
            }
        }
    }
}
