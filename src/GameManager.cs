using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public enum GameState
	{
		Playing,
		GameOver,
	}

	private static GameManager instance = null;
	public static GameManager Instance { get { return instance; } }

	public GameObject TowerPrefab;
	public GameObject[] EnemyPrefabs;
	public float m_fEnemyInterval = 3.0f;
	public int MaxEnemyCount = 3;

	[HideInInspector]
	public GameState CurGameState = GameState.Playing;

	private List<EnemyController> m_EnemyList = new List<EnemyController>();
	private List<GameObject> m_BulletList = new List<GameObject>();
	private float m_fElapseTime = 0.0f;

	void Awake()
	{
		instance = this;
	}

	// A tower on every spawn point, facing the point's direction.
	void Start()
	{
		foreach(TowerSpawnPoint point in FindObjectsOfType<TowerSpawnPoint>())
		{
			TowerController tower = GameObjectPoolManager.Spawn(TowerPrefab, point.transform.position, Quaternion.identity).GetComponent<TowerController>();
			tower.SpawnPoint = point;
			point.CurTowerCtrl = tower;
			tower.Init(point.OrientDir);
		}
	}

	// While Playing, an enemy comes in at a random place on screen every m_fEnemyInterval, up to
	// MaxEnemyCount at once.
	void Update()
	{
		if(CurGameState != GameState.Playing)
		{
			return;
		}
		m_fElapseTime += Time.deltaTime;
		if(m_fElapseTime > m_fEnemyInterval && m_EnemyList.Count < MaxEnemyCount)
		{
			m_fElapseTime = 0;
			GameDefine define = GameDefine.Instance;
			Vector3 pos = new Vector3(Random.Range(define.TopLeft.x, define.BottomRight.x), Random.Range(define.BottomRight.y, define.TopLeft.y), 0);
			GameObject prefab = EnemyPrefabs[Random.Range(0, EnemyPrefabs.Length)];
			m_EnemyList.Add(GameObjectPoolManager.Spawn(prefab, pos, Quaternion.identity).GetComponent<EnemyController>());
		}
	}

	// The nearest enemy in play within radius of pos; the one standing at pos itself is the asker
	// and is passed over.
	public EnemyController GetNearestEnemyInArea(Vector3 pos, float radius)
	{
		EnemyController nearest = null;
		float nearestDist = radius;
		foreach(EnemyController enemy in m_EnemyList)
		{
			float dist = (enemy.transform.position - pos).magnitude;
			if(dist > 0 && dist < nearestDist)
			{
				nearest = enemy;
				nearestDist = dist;
			}
		}
		return nearest;
	}

	public void OnEnemyHitted(EnemyController enemy)
	{
		m_EnemyList.Remove(enemy);
	}

	public void OnEnemyDie(EnemyController enemy)
	{
		GameObjectPoolManager.Destroy(enemy.gameObject);
	}

	public void AddPowerEnergy(int energy)
	{
		PlayerController.Instance.PowerEnergy += energy;
	}

	public void AddBullet(GameObject bullet)
	{
		m_BulletList.RemoveAll(b => !b.activeSelf);
		m_BulletList.Add(bullet);
	}

	public void OnTowerDie(TowerController tower)
	{
		tower.SpawnPoint.CurTowerCtrl = null;
		GameObjectPoolManager.Destroy(tower.gameObject);
	}

	// Play ends: the enemies pause and the bullets in flight go back to the pool.
	public void OnPlayerDie()
	{
		CurGameState = GameState.GameOver;
		foreach(EnemyController enemy in m_EnemyList)
		{
			enemy.GotoState("Pause");
		}
		foreach(GameObject bullet in m_BulletList)
		{
			if(bullet.activeSelf)
			{
				GameObjectPoolManager.Destroy(bullet);
			}
		}
		m_BulletList.Clear();
	}
}
