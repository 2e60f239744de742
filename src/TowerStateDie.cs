/*
 * Fades a dying tower out: each update lowers the sprite alpha, and once 0.5 seconds have passed
 * the update calls the controller's OnDead, which reports the tower to GameManager.
 */
using UnityEngine;

public class TowerStateDie : BaseState
{
    public TowerController m_TowerCtrl;
    private float m_fCurElapsedTime;
	private float m_fFadeTime = 0.5f;
    private float m_fDeltaAlphaPerSecond;
	public TowerStateDie(TowerController tc,string name)
	{
        m_TowerCtrl = tc;
		Name = name;
	}

    public override void Init()
    {
        m_fCurElapsedTime = 0;
        // 1 / 0.5 gives 2 alpha per second, so a fully opaque sprite reaches zero alpha at the end
        // of the fade.
        m_fDeltaAlphaPerSecond = 1.0f / m_fFadeTime;
	}
	
    public override void Update(float deltaTime)
    {
        m_fCurElapsedTime += deltaTime;
        if (m_fCurElapsedTime >= m_fFadeTime)
        {
            m_TowerCtrl.OnDead();
        }
        else
        {
            m_TowerCtrl.m_Sprite.color -= new Color(0, 0, 0, m_fDeltaAlphaPerSecond * deltaTime);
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
