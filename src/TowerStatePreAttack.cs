/*
 * Tower wind-up: entry starts the SpriteAnimator on the tower's sprite, and once more than one
 * second has passed the tower moves to Attack to fire.
 */
using UnityEngine;

public class TowerStatePreAttack : BaseState
{
    public TowerController m_TowerCtrl;
	float m_fElpasedTime;
	float m_Time = 1.0f;
	
	public TowerStatePreAttack(TowerController tc,string name)
	{
        m_TowerCtrl = tc;
		Name = name;
	}
	
	public override void Init()
	{
		m_fElpasedTime = 0;
        // The spawned sprite object must carry a SpriteAnimator component.
        m_TowerCtrl.m_Sprite.GetComponent<SpriteAnimator>().Play();
	}

	public override void Update(float deltaTime)
	{
		m_fElpasedTime += deltaTime;
		
		if(m_fElpasedTime > m_Time)
		{
            m_TowerCtrl.GotoState("Attack");
		}

	}
	public override void OnCollision(Collider2D other)
	{
		
	}
	public override void OnCollisionStay(Collider2D other)
	{
		
	}
	public override void Exit()
	{
		
	}
}
