using UnityEngine;

/// <summary>
/// Base for enemy states: it keeps the owning controller and the name the state is registered
/// under.
/// </summary>
public class EnemyState : BaseState
{
	protected EnemyController m_EnemyController = null;

	public EnemyState(EnemyController ec, string name)
	{
		m_EnemyController = ec;
		Name = name;
	}
}
