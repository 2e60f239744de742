/*
 * A pooled arrow that flies along CurDir at Speed units per second until its trigger touches the
 * Player or a Side border. It then swaps to the broken sprite, stops moving and returns itself to
 * GameObjectPoolManager after BrokenTime seconds. OnEnable resets the flag and timer, so each
 * reuse from the pool starts flying again.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {
    public GameObject NormalArrow;
    public GameObject BrokenArrow;

    [HideInInspector]
	public Vector3 CurDir = Vector3.zero;

    public float Speed = 2.0f;
    public float BrokenTime = 0.5f;

    private bool m_bIsInBroken = false;
    private float m_CurTime = 0;
    // Use this for initialization
    void Start () {
	    
	}

     void OnEnable()
     {
         SetBroken(false);
         m_CurTime = 0;
     }

	// Update is called once per frame
	void Update () {
        if (m_bIsInBroken)
        {
            m_CurTime += Time.deltaTime;
            if(m_CurTime >= BrokenTime)
            {
                // The arrow goes back to the pool rather than being destroyed, which is why
                // OnEnable resets its state.
                GameObjectPoolManager.Destroy(gameObject);
            }
        }
        else
        {
            transform.position += Time.deltaTime * CurDir * Speed;
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Player"))
        {
            PlayerController pc = other.GetComponent<PlayerController>();
            if (!pc.IsInState("Rush"))
            {
                pc.PushState("Die");
            }
            // The arrow breaks on the player even when a rushing player ignores the hit.
            SetBroken(true);
        }
        else if(other.tag.Equals("Side"))
        {
            Debug.Log("Hit Side");
            SetBroken(true);
        }
    }

    public void SetBroken(bool broken)
    {
        NormalArrow.SetActive(!broken);
        BrokenArrow.SetActive(broken);
        m_bIsInBroken = broken;
    }
    
}
