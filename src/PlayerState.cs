/*
 * Defines the player states that PlayerController runs. Idle switches to Run when the mouse is
 * more than 0.2 units away. Run moves toward the mouse and falls back to Idle when close. A
 * left-button release in either state asks the controller to try a rush. Rush moves in a straight
 * line to CurMoveToPos, hitting enemies, projectiles and towers on the way, then enters Stiff.
 * Stiff waits StiffTime before returning to Idle. Die plays the blood effects and reports the
 * death.
 */
using UnityEngine;

public class PlayerState : BaseState
{
	protected PlayerController m_PlayerController = null;
	
	public PlayerState(PlayerController pc, string name)
	{
		m_PlayerController = pc;
		Name = name;
	}
	
}

public class PlayerStateDie : PlayerState
{
	public PlayerStateDie(PlayerController pc, string name) : base(pc, name)
	{		
	}
	
	public override void Init()
	{
		base.Init();
		
		m_PlayerController.BeHited();
		m_PlayerController.ActiveBloodFlash();
		
		// The blood effects start before the death is reported to the game manager.
		m_PlayerController.OnPlayerDie();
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

public class PlayerStateIdle : PlayerState
{
	private float m_fRushSpeed = 3.0f;
	
	public PlayerStateIdle(PlayerController pc, string name) : base(pc, name)
	{		
	}
	
	public override void Init()
	{
		base.Init();
		m_PlayerController.UpdateAnim("Idle");
	}
	
	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		
		UpdateMove(deltaTime);
		
		if(Input.GetMouseButtonUp(0))
		{
			m_PlayerController.TryRush();
		}
	}
	
	private void UpdateMove(float deltaTime)
	{
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 curPos = m_PlayerController.transform.position;
		
		Vector3 delta = mousePos - curPos;
		delta.z = 0;	// 2D.
		// Only the x and y distance counts, because z was cleared above.
		if(delta.magnitude > 0.2f)
		{
			// need run
			m_PlayerController.PushState("Run");
			return ;
		}
	}
	
	public override void OnCollision(Collider2D other)
	{
		base.OnCollision(other);
	}
}

public class PlayerStateRun : PlayerState
{
	public PlayerStateRun(PlayerController pc, string name) : base(pc, name)
	{		
	}
	
	public override void Init()
	{
		base.Init();	
	}
	
	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		
		UpdateMove(deltaTime);

		if(Input.GetMouseButtonUp(0))
		{
			m_PlayerController.TryRush();
		}
	}
	
	private void UpdateMove(float deltaTime)
	{
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 curPos = m_PlayerController.transform.position;
		
		Vector3 delta = mousePos - curPos;
		delta.z = 0;	// 2D.
		if(delta.magnitude > 0.2f)
		{
			// need run
			Vector3 dir = mousePos - curPos;
			dir.z = 0;
			dir.Normalize();
			m_PlayerController.UpdateArrowSprite(dir);
			m_PlayerController.UpdateAnim("Run");
			
			// Moves RunSpeed units per second toward the mouse, then clamps the new position with
			// AdjustPos.
			Vector3 newPos = m_PlayerController.transform.position + dir * Time.deltaTime * m_PlayerController.RunSpeed;
			newPos = GameDefine.Instance.AdjustPos(newPos);
			
			m_PlayerController.transform.position = newPos;
			return ;
		}
		// Within 0.2 units of the mouse the player stops running.
		m_PlayerController.GotoState("Idle");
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

public class PlayerStateRush : PlayerState
{
	private float m_fElapseTime = 0;
	private float m_fRushTimeNeededInv = 0;
	private Vector3 curPos;
	public PlayerStateRush(PlayerController pc, string name) : base(pc, name)
	{
		
	}
	
	public override void Init()
	{
		base.Init();
		curPos.x = m_PlayerController.transform.localPosition.x;
		curPos.y = m_PlayerController.transform.localPosition.y;
		curPos.z = m_PlayerController.transform.localPosition.z;
		
		m_fElapseTime = 0;
		Vector3 deltaPos = m_PlayerController.CurMoveToPos - curPos;
		// Stores RushSpeed divided by the distance, so elapsed time multiplied by this value is
		// the fraction of the path covered. For example, with a distance of 10 and RushSpeed 20
		// the value is 2, and the rush ends after 0.5 seconds.
		m_fRushTimeNeededInv = m_PlayerController.RushSpeed / deltaPos.magnitude; 
		m_PlayerController.UpdateAnim("Rush");
		
		m_PlayerController.RandomPlayHitSound();
	}
	
	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		m_fElapseTime += deltaTime;
		
		float val = m_fElapseTime * m_fRushTimeNeededInv;
		if(val >= 1)
		{
			// Snaps exactly onto the target, so overshoot from the last frame's fraction above 1
			// is discarded.
			m_PlayerController.transform.localPosition = m_PlayerController.CurMoveToPos;
			m_PlayerController.GotoState("Stiff");
		}
		else
		{
			m_PlayerController.transform.localPosition = Vector3.Lerp(curPos, m_PlayerController.CurMoveToPos, val);
		}
	}
	
	public override void OnCollision(Collider2D other)
	{
		base.OnCollision(other);
		if(other.tag.Equals("Enemy"))
		{
			EnemyController enemyController = other.gameObject.GetComponent<EnemyController>();
			// Enemies that are already dying are skipped, so they are not pushed back into
			// BeHitted.
			if(!enemyController.CurActiveStateName.Equals("Die"))
			{
				// The hit direction points from the player to the enemy, away from the player.
				enemyController.CurHitDir = (enemyController.transform.position - m_PlayerController.transform.position).normalized;
				enemyController.PushState("BeHitted");
			}
		}
		else if(other.tag.Equals("Projetile"))
		{
			Projectile projectile = other.gameObject.GetComponent<Projectile>();
			projectile.SetBroken(true);
		}
		else if(other.tag.Equals("Tower"))
		{
			TowerController towerController = other.gameObject.GetComponent<TowerController>();
			// Towers take 1 damage only when the trigger is entered. The stay handler below does
			// not hit towers, so one rush damages a tower once.
			towerController.OnBeHitted(1);
		}
	}
	
	public override void OnCollisionStay(Collider2D other)
	{
		base.OnCollisionStay(other);
		
		if(other.tag.Equals("Enemy"))
		{
			EnemyController enemyController = other.gameObject.GetComponent<EnemyController>();
			if(!enemyController.CurActiveStateName.Equals("Die"))
			{
				enemyController.CurHitDir = (enemyController.transform.position - m_PlayerController.transform.position).normalized;
				enemyController.PushState("BeHitted");
			}
		}
		else if(other.tag.Equals("Projetile"))
		{
			Projectile projectile = other.gameObject.GetComponent<Projectile>();
			projectile.SetBroken(true);
		}
	}
}

public class PlayerStateStiff : PlayerState
{
	private float m_fStiffTimeCounter = 0;
	
	public PlayerStateStiff(PlayerController pc, string name) : base(pc, name)
	{
	}
	
	public override void Init()
	{
		base.Init();
		m_fStiffTimeCounter = 0;
	}
 
	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		
		m_fStiffTimeCounter += deltaTime;
		// For example, with StiffTime 0.3 the player stays frozen for at least 0.3 seconds of
		// frame time after a rush.
		if(m_fStiffTimeCounter >= m_PlayerController.StiffTime)
		{
			m_PlayerController.GotoState("Idle");
		}
	}
}
