using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for the controllers: named states with one active state, the animation object shown for
/// each state, and the projectile that towers and remote enemies fire.
/// </summary>
public class BaseController : MonoBehaviour
{
	/// <summary>Each type but None is the index of its object in AnimGroup.</summary>
	public enum AnimType
	{
		None = -1,
		Idle = 0,
		Run = 1,
		Rush = 2,
		BeHitted = 3,
	}

	public GameObject[] AnimGroup = null;
	public GameObject ProjectilePrefab;

	[HideInInspector]
	public AnimType CurAnimType = AnimType.None;
	[HideInInspector]
	public float CurAngle = 0;

	// Filled by field initialisation, before any constructor body registers states in it.
	protected Dictionary<string, BaseState> m_StateMap = new Dictionary<string, BaseState>();
	protected BaseState m_CurActiveState = null;

	public string CurActiveStateName
	{
		get { return m_CurActiveState != null ? m_CurActiveState.Name : ""; }
	}

	public void GotoState(string name)
	{
		if(m_CurActiveState != null)
		{
			m_CurActiveState.Exit();
		}
		m_CurActiveState = m_StateMap[name];
		m_CurActiveState.Init();
	}

	// Nothing pops a pushed state, so pushing enters it at once, as GotoState does.
	public void PushState(string name)
	{
		GotoState(name);
	}

	public bool IsInState(string name)
	{
		return m_CurActiveState != null && m_CurActiveState.Name == name;
	}

	// Shows the named animation's object and hides the one shown before.
	public void UpdateAnim(string name)
	{
		AnimType type = (AnimType)System.Enum.Parse(typeof(AnimType), name);
		if(type == CurAnimType)
		{
			return;
		}
		if(CurAnimType != AnimType.None)
		{
			AnimGroup[(int)CurAnimType].SetActive(false);
		}
		AnimGroup[(int)type].SetActive(true);
		CurAnimType = type;
	}

	public GameObject FireBullet(Vector3 pos,Vector3 dir)
	{
		float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		GameObject projectile = GameObjectPoolManager.Spawn(ProjectilePrefab, pos, Quaternion.AngleAxis(-angle, Vector3.back));
		projectile.GetComponent<Projectile>().CurDir = dir;
		GameManager.Instance.AddBullet(projectile);
		return projectile;
	}
}
