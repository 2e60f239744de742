/*
 * Handles an enemy being hit. On entry it reports the hit to GameManager, takes the controller's
 * hit direction and plays the hit animation. Each update then slides the enemy along that
 * direction at 2 units per second, and after 0.5 seconds it pushes Die.
 */
using UnityEngine;

public class EnemyStateBeHitted : EnemyState
{
	private float TimeLimit = 0.5f;
    public Vector3 MoveDir;
	
    private float HitElapsedTime;
	
	private float m_fSpeed = 2f;
    public EnemyStateBeHitted(EnemyController ec, string name)
        : base(ec, name)
    {
    }

    public override void Init()
    {
        base.Init();
		HitElapsedTime = 0;
		GameManager.Instance.OnEnemyHitted (m_EnemyController);
        // Vector3 is a struct, so this is a copy taken once on entry, and later changes to
        // CurHitDir do not bend the knockback.
        MoveDir = m_EnemyController.CurHitDir;
        m_EnemyController.UpdateStateAnim("BeHitted");
		
    }
	
	
    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
		HitElapsedTime += Time.deltaTime;
		if(HitElapsedTime > TimeLimit) {
			m_EnemyController.PushState("Die");
		}
		else {
            m_EnemyController.transform.position += deltaTime * m_fSpeed * MoveDir;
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
