/*
 * Drives the player with a state machine that the constructor fills with Idle, Run, Rush, Stiff
 * and Die states. Awake stores the component as a static Instance. Update runs the current state
 * only while the game state is Playing. Trigger callbacks from the attack area go to that state.
 * The class also offers helpers the states call: aiming the arrow and cloud sprites, reading the
 * rush target from the mouse, blood effects, hit sounds and reporting death.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : BaseController
{
	static PlayerController instance = null;
	public static PlayerController Instance {get{ return instance;}}
	public GameObject ArrowSprite = null;
	public GameObject Cloud = null;
	public GameObject CloudBG = null;
	
	public ParticleSystem BloodEffect = null;
	public GameObject BloodFlash = null;
	
	[HideInInspector]
	public Vector3 CurRushDir = Vector3.zero;
	[HideInInspector]
	public Vector3 CurMoveToPos = Vector3.zero;
	
	public float RunSpeed = 0.5f;
	public float RushSpeed = 20.0f;
	public float StiffTime = 0.3f;
	public float RushDistance = 10;
	[HideInInspector]
	public int PowerEnergy = 0;
	
	public AudioClip[] HitSounds = null;
	
	public PlayerController()
	{
		// The states must be in m_StateMap before Init or any GotoState call looks them up by
		// name.
		InitStates();
	}
	
	void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start()
	{
		Init();
		BloodEffect.renderer.sortingLayerName = "BloodEffect";
	}

	private void InitStates()
	{
		m_StateMap.Add("Idle", new PlayerStateIdle(this, "Idle"));
		m_StateMap.Add("Run", new PlayerStateRun(this, "Run"));
		m_StateMap.Add("Rush", new PlayerStateRush(this, "Rush"));
		m_StateMap.Add("Stiff", new PlayerStateStiff(this, "Stiff"));
		m_StateMap.Add("Die", new PlayerStateDie(this, "Die"));
	}

	public void Init()
	{
		// Hides every animation object first, so the following UpdateAnim("Idle") starts from a
		// clean set.
		foreach( GameObject anim in AnimGroup )
		{
			if(anim.activeSelf)
			{
				anim.SetActive(false);
			}
		}
		CurAnimType = AnimType.None;
		GotoState("Idle");
		UpdateAnim("Idle");
		
		BloodEffect.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update() 
	{
		if(GameManager.Instance.CurGameState == GameManager.GameState.Playing)
		{
			if(m_CurActiveState != null)
			{
				m_CurActiveState.Update(Time.deltaTime);
			}
		}
	}
	
	public void OnAttackAreaTriggerEnter(Collider2D other)
	{
		if(m_CurActiveState != null)
		{
			m_CurActiveState.OnCollision(other);
		}	
	}
	
	public void OnAttackAreaTriggerStay(Collider2D other)
	{
		if(m_CurActiveState != null)
		{
			m_CurActiveState.OnCollisionStay(other);
		}
	}
	
	// 箭头转动.
	public void UpdateArrowSprite(Vector3 dir)
	{
		// A direction of (0, 1) gives 90 degrees.
		float angle = Mathf.Atan2( dir.y, dir.x ) * Mathf.Rad2Deg;
		CurAngle = angle;

		// Rotating by -angle about Vector3.back is the same as rotating by +angle about the
		// forward axis, so the arrow, cloud and cloud background all point along dir.
		ArrowSprite.transform.rotation = Quaternion.AngleAxis(-angle, Vector3.back);
		Cloud.transform.rotation = Quaternion.AngleAxis(-angle, Vector3.back);
		CloudBG.transform.rotation = Quaternion.AngleAxis(-angle, Vector3.back);
	}
	
	public void BeHited()
	{
		BloodEffect.gameObject.SetActive(true);
	}
	
	public void ActiveBloodFlash()
	{
		// Starts the coroutine by its string name, so a rename of ShowBloodFlash must be matched
		// here.
		StartCoroutine("ShowBloodFlash");	
	}
	
	private IEnumerator ShowBloodFlash()
	{
		float time = 0;
		BloodFlash.SetActive(true);
		BloodFlash.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// The scale starts at 0.5 and shrinks by 1 per second, so it reaches about zero after 0.5
		// seconds, and then the flash is hidden.
		while(time < 0.5f)
		{
			time += Time.deltaTime;
			BloodFlash.transform.localScale -= Time.deltaTime * Vector3.one;
			yield return 0;
		}
		BloodFlash.SetActive(false);
	}
	
	public void OnPlayerDie()
	{
		GameManager.Instance.OnPlayerDie();	
	}
	
	public void FetchRushDestination()
	{
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mousePos.z = 0;
		
		Vector3 delta = mousePos - transform.position;
		delta.z = 0;
		
		// The direction uses the raw mouse point, but the destination is passed through AdjustPos.
		// If the point is changed by AdjustPos, CurRushDir may not point exactly at CurMoveToPos.
		CurRushDir = delta.normalized;
		mousePos = GameDefine.Instance.AdjustPos(mousePos);
		CurMoveToPos = mousePos;
	}
	
	public void TryRush()
	{
		FetchRushDestination();
		// Rush starts only when the target is more than 0.2 units away. This also keeps the rush
		// distance used as a divisor in PlayerStateRush.Init from being zero.
		if((transform.position-CurMoveToPos).magnitude > 0.2)
		{
			GotoState("Rush");
		}
	}
	
	public void RandomPlayHitSound()
	{
		// The integer form of Random.Range excludes its upper bound, so any index from 0 to
		// Length-1 can be chosen.
		int index = Random.Range(0, HitSounds.Length);
		NGUITools.PlaySound(HitSounds[index]);
	}
	
}
