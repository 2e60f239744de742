/*
 * One-shot tower attack: entry fires a bullet from the tower toward the player's current position
 * as a unit vector. The first update sends the tower back to Idle, where the controller's fire
 * timer starts the next cycle.
 */
using UnityEngine;

public class TowerStateAttack : BaseState
{
    public TowerController m_TowerCtrl;
	
	public TowerStateAttack(TowerController tc,string name)
	{
        m_TowerCtrl = tc;
		Name = name;
	}

	public override void Init(){
		Vector3 toPos = PlayerController.Instance.transform.position;
		Vector3 towerPos = m_TowerCtrl.transform.position;
		Vector3 dir = (toPos - towerPos);
		m_TowerCtrl.FireBullet(m_TowerCtrl.transform.position,dir.normalized);
		Debug.Log("Fire");
	}
	
	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		m_TowerCtrl.GotoState("Idle");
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
