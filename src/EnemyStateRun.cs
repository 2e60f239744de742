/*
 * Chases the player at 0.8 units per second. When another enemy lies within 1 unit, this enemy
 * adopts that enemy's CurRunDir instead, so nearby enemies move in step. Once within 1 unit of the
 * player it switches to PreAttack.
 */
using UnityEngine;

public class EnemyStateRun : EnemyState
{
    private float m_fRunSpeed = 0.8f;
    private float m_fDetectDist = 1.0f;
    public EnemyStateRun(EnemyController ec, string name)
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
        EnemyController ctrl = GameManager.Instance.GetNearestEnemyInArea(m_EnemyController.transform.position, 1.0f);
        Vector3 direction = Vector3.zero;
        Vector3 curPos = m_EnemyController.transform.position;
        Vector3 toPos = PlayerController.Instance.transform.position;
        // The nearest enemy may be this one itself, in which case it steers straight at the
        // player.
        if (ctrl == null || ctrl == m_EnemyController)
        {
            direction = toPos - curPos;
            direction.Normalize();
        }
        else
        {
            direction = ctrl.CurRunDir;
        }
        m_EnemyController.UpdateDirection(direction);
        m_EnemyController.UpdateStateAnim("Run");
        m_EnemyController.IsLeaded = true;
        // The distance check below uses the position after this frame's step.
        curPos = curPos + direction * m_fRunSpeed * deltaTime;

        m_EnemyController.transform.position = curPos;

        if ((curPos - toPos).magnitude < m_fDetectDist)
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
