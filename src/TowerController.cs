/*
 * A turret that owns six named states and runs them from its own Update. After spawning, Init must
 * be called to refill blood, spawn the sprite for the tower's facing and enter Init. The sprite
 * must exist before any state reads m_Sprite. Every m_fFireInterval seconds in Idle it moves to
 * PreAttack, and it forwards trigger entries to the active state. Blood at zero leads to Die,
 * which ends in OnDead.
 */
using UnityEngine;
using System.Collections;

public class TowerController : BaseController {

    [HideInInspector]
    public SpriteRenderer m_Sprite;

    [HideInInspector]
    public TowerSpawnPoint SpawnPoint;

    public int MAX_BLOOD = 2;

    private int m_nBlood;

    public GameObject[] TowerAnimGroup = new GameObject[4];

    public float m_fFireInterval = 2.0f;
    private float m_fElapseTime = 0.0f;
    void OnEnable()
    {

    }
	void Awake () {
        // States are registered in Awake so they exist before Init or any GotoState call.
        InitStates();
	}

	void Start () {
	
	}

    void InitStates()
    {
        m_StateMap.Add("Init", new TowerStateInit(this, "Init"));
        m_StateMap.Add("Idle", new TowerStateIdle(this, "Idle"));
        m_StateMap.Add("Attack", new TowerStateAttack(this, "Attack"));
        m_StateMap.Add("PreAttack", new TowerStatePreAttack(this, "PreAttack"));
        m_StateMap.Add("BeHitted", new TowerStateBeHitted(this, "BeHitted"));
        m_StateMap.Add("Die", new TowerStateDie(this, "Die"));
    }

    public void Init(TowerSpawnPoint.OrientDirection dir)
    {
        this.m_nBlood = MAX_BLOOD;
        SetAttackAnim(dir);
        GotoState("Init");
    }
	// Update is called once per frame
	void Update () {
        m_fElapseTime += Time.deltaTime;

        // The timer keeps counting in other states, so a tower that comes back to Idle after more
        // than the interval has passed moves to PreAttack on that frame.
        if (m_fElapseTime > m_fFireInterval && IsInState("Idle"))
        {
            GotoState("PreAttack");
            m_fElapseTime = 0;
        }
        if(m_CurActiveState != null)
        {
            m_CurActiveState.Update(Time.deltaTime);
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (m_CurActiveState != null)
        {
            m_CurActiveState.OnCollision(other);
        }
    }

    public void SetAttackAnim(TowerSpawnPoint.OrientDirection dir)
    {
        if(transform.childCount>0)
           Destroy(transform.GetChild(0).gameObject);
        // The enum value indexes TowerAnimGroup: Down 0, Left 1, Up 2, Right 3, matching its four
        // slots.
        m_Sprite = GameObjectPoolManager.Spawn(TowerAnimGroup[(int)dir],transform.position,Quaternion.identity).GetComponent<SpriteRenderer>();
        m_Sprite.transform.parent = transform;
    }

    public void CostBlood(int costBlood)
    {
        m_nBlood -= costBlood;

        if(m_nBlood <= 0)
        {
            GotoState("Die");
        }
    }


    private IEnumerator StartBeHittedFlash()
    {
        float time = 0;
        float flashTime = 0.2f;
        // Green and blue rise from 0 to 1 over 0.2 s, fading red back to white; at 0.1 s the
        // colour is (1, 0.5, 0.5).
        float deltaColorTime = 1.0f / flashTime;
        m_Sprite.color = Color.red;
        while(time<flashTime)
        {
            time += Time.deltaTime;
            m_Sprite.color = new Color(1, time*deltaColorTime, time*deltaColorTime);
            yield return null;
        }
        
        m_Sprite.color = Color.white;
        yield return true;
    }

    public void OnBeHitted(int costBlood)
    {
        CostBlood(costBlood);
        StartCoroutine("StartBeHittedFlash");
    }

    public void OnDead()
    {
        GameManager.Instance.OnTowerDie(this);
    }
}
