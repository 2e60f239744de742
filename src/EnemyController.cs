using UnityEngine;

public class EnemyController : BaseController
{
	public enum AttackType
	{
		Near,
		Remote,
	}
	public AttackType CurAttackType = AttackType.Near;

	public SpriteRenderer PlayerSprite = null;

	[HideInInspector]
	public Vector3 CurHitDir = Vector3.zero;
	[HideInInspector]
	public Vector3 CurRushDir = Vector3.zero;
	[HideInInspector]
	public Vector3 CurMoveToPos = Vector3.zero;
	[HideInInspector]
	public Vector3 CurRunDir = Vector3.zero;
	[HideInInspector]
	public bool IsLeaded = false;

	void Awake()
	{
		InitStates();
	}

	// Each spawn from the pool starts again with the fade-in.
	void OnEnable()
	{
		GotoState("Init");
	}

	private void InitStates()
	{
		m_StateMap.Add("Init", new EnemyStateInit(this, "Init"));
		m_StateMap.Add("Idle", new EnemyStateIdle(this, "Idle"));
		m_StateMap.Add("Run", new EnemyStateRun(this, "Run"));
		m_StateMap.Add("PreAttack", new EnemyStatePreAttack(this, "PreAttack"));
		m_StateMap.Add("Rush", new EnemyStateRush(this, "Rush"));
		m_StateMap.Add("RemoteAttack", new EnemyStateRemoteAttack(this, "RemoteAttack"));
		m_StateMap.Add("BeHitted", new EnemyStateBeHitted(this, "BeHitted"));
		m_StateMap.Add("Die", new EnemyStateDie(this, "Die"));
		m_StateMap.Add("Pause", new EnemyStatePause(this, "Pause"));
	}

	void Update()
	{
		if(m_CurActiveState != null)
		{
			m_CurActiveState.Update(Time.deltaTime);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(m_CurActiveState != null)
		{
			m_CurActiveState.OnCollision(other);
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(m_CurActiveState != null)
		{
			m_CurActiveState.OnCollisionStay(other);
		}
	}

	public void UpdateStateAnim(string name)
	{
		UpdateAnim(name);
	}

	// Neighbours that follow this enemy read its direction from CurRunDir.
	public void UpdateDirection(Vector3 dir)
	{
		CurRunDir = dir;
	}
}
