/*
 * Resting tower state with no behaviour of its own; TowerController.Update checks for this state
 * to start PreAttack once the fire interval has passed.
 */
using UnityEngine;

public class TowerStateIdle : BaseState
{
    public TowerController m_TowerCtrl;
	public TowerStateIdle(TowerController tc,string name)
	{
		m_TowerCtrl = tc;
		Name = name;
	}
	
	public override void Init()
	{
	}
	
	
	public override void Update(float deltaTime)
	{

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
