using UnityEngine;

/// <summary>
/// One state of a controller's state machine, registered under Name. The controller calls Init on
/// entry, Update each frame, Exit on leaving, and hands on the trigger callbacks.
/// </summary>
public class BaseState
{
	public string Name;

	public virtual void Init()
	{
	}

	public virtual void Update(float deltaTime)
	{
	}

	public virtual void Exit()
	{
	}

	public virtual void OnCollision(Collider2D other)
	{
	}

	public virtual void OnCollisionStay(Collider2D other)
	{
	}
}
