/*
 * Tower hit reaction. Entry logs an error message, turns the sprite red and removes one blood.
 * Over 0.2 seconds green and blue climb back to 1, fading the sprite to white, and then the tower
 * returns to Idle.
 */
using UnityEngine;

public class TowerStateBeHitted : BaseState
{
    public TowerController m_TowerCtrl;
	private float m_fCurElapsedTime;
    private float m_fFlashTime = 0.2f;
    private float m_fDeltaColorPerSecond;
	
    public TowerStateBeHitted(TowerController tc,string name)
	{
        m_TowerCtrl = tc;
		Name = name;
	}
	
	public override void Init()
	{
        Debug.LogError("TowerBeHitted");
		m_fCurElapsedTime = 0;
        m_TowerCtrl.m_Sprite.color = Color.red;
        m_fDeltaColorPerSecond= 1.0f/m_fFlashTime;
        // When this takes blood to zero, CostBlood calls GotoState("Die") from inside this Init.
        m_TowerCtrl.CostBlood(1);
	}
	
	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		m_fCurElapsedTime += deltaTime;
        if(m_fCurElapsedTime>=m_fFlashTime)
        {
            m_TowerCtrl.m_Sprite.color = Color.white;
            m_TowerCtrl.GotoState("Idle");
        }
        else
        {
            // Both channels rise at 5 per second, so at 0.1 s the colour is (1, 0.5, 0.5).
            m_TowerCtrl.m_Sprite.color = new Color(1, m_fCurElapsedTime * m_fDeltaColorPerSecond, m_fCurElapsedTime * m_fDeltaColorPerSecond);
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
