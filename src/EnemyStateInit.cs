/*
 * Fades a new enemy in. The sprite starts as transparent black, and each update adds the same
 * amount to all four channels. After 0.5 seconds it snaps to opaque white and hands off to Run.
 * The collision and exit hooks do nothing.
 */
using UnityEngine;

public class EnemyStateInit : EnemyState
{
    private float m_fCurElapsedTime;
    private float m_fFadeTime = 0.5f;
    private float m_fDeltaAlphaPerSecond;
    public EnemyStateInit(EnemyController ec, string name)
        : base(ec, name)
    {
    }

    public override void Init()
    {
        m_fCurElapsedTime = 0;
        // With a 0.5 s fade this is 2 per second, so a 1/60 s frame adds about 0.033 to each
        // channel.
        m_fDeltaAlphaPerSecond = 1.0f / m_fFadeTime;
        m_EnemyController.PlayerSprite.color = new Color(0, 0, 0, 0);
    }

    public override void Update(float deltaTime)
    { 
        m_fCurElapsedTime += deltaTime;

        if(m_fCurElapsedTime >= m_fFadeTime)
        {
            // Setting the colour outright removes any shortfall left by summing frame steps.
            m_EnemyController.PlayerSprite.color = new Color(1, 1, 1, 1);
            m_EnemyController.GotoState("Run");
        }
        else
        {
            m_EnemyController.PlayerSprite.color += new Color(m_fDeltaAlphaPerSecond * deltaTime, m_fDeltaAlphaPerSecond * deltaTime,
                                                     m_fDeltaAlphaPerSecond * deltaTime, m_fDeltaAlphaPerSecond * deltaTime);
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
