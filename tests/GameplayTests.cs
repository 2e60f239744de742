/*
 * Plays the Welcome and Main scenes by feeding text commands ("click", "wait", "mouse", "release")
 * to Host.Run, then checks scene objects found through FindObjectsOfType and the singletons.
 * Before playing, each test changes GameManager fields (MaxEnemyCount, m_fEnemyInterval,
 * EnemyPrefabs) or tower fire intervals so that only one behaviour is in play. Wait counts are
 * frames of the stub's fixed 1/60 s step. The engine state is static, so these tests rely on the
 * assembly-wide switch in LibraryTests that turns off parallel runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The play of the two scenes, driven through the host's commands.</summary>
public class GameplayTests
{
	static void Play(params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Run(command);
		}
	}

	static T[] All<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectsOfType<T>();
	}

	/// <summary>
	/// Reads the singleton on every access, so after a scene load it returns the player of the new
	/// scene.
	/// </summary>
	static PlayerController Player { get { return PlayerController.Instance; } }

	// Main with no enemies, and, where asked, towers that never fire.
	static void StartMain(bool towersFire)
	{
		Host.Start("Main");
		GameManager.Instance.MaxEnemyCount = 0;
		foreach (TowerController tower in All<TowerController>())
		{
			// When towersFire is true the interval is written back unchanged; otherwise 1000 s is
			// far longer than any wait in these tests.
			tower.m_fFireInterval = towersFire ? tower.m_fFireInterval : 1000;
		}
	}

	[Fact]
	public void StartButtonBreaksTheEggThenFliesThenLoadsMain()
	{
		Host.Start("Welcome");
		Play("click StartButton");
		Assert.False(Engine.Find("StartButtonBG").activeSelf);
		Assert.True(Engine.Find("StartButtonUp").activeSelf);
		Play("wait 14");
		Assert.False(Engine.Find("StartButtonUp").activeSelf);
		Assert.True(Engine.Find("WukongFly").activeSelf);
		// LoadLevel only records the pending level, and the scene loads at the end of the frame,
		// so the name still reads Welcome here and changes one frame later.
		Play("wait 60");
		Assert.Equal("Welcome", Application.loadedLevelName);
		Play("wait 1");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void MainWallsTheScreenAndPutsAFacingTowerOnEverySpawnPoint()
	{
		Host.Start("Main");
		// -4.8 and -3.2 are the stub Screen's 960 by 640 pixels halved and divided by 100.
		Assert.Equal(-4.8f, GameDefine.Instance.TopLeft.x, 3);
		Assert.Equal(-3.2f, GameDefine.Instance.BottomRight.y, 3);
		Assert.Equal(4, GameDefine.Instance.BorderSide.childCount);
		Assert.All(All<BoxCollider2D>().Where(box => box.tag == "Side"), box => Assert.Same(GameDefine.Instance.BorderSide, box.transform.parent));
		TowerSpawnPoint[] points = All<TowerSpawnPoint>();
		Assert.Equal(4, points.Length);
		foreach (TowerSpawnPoint point in points)
		{
			TowerController tower = point.CurTowerCtrl;
			Assert.Same(point, tower.SpawnPoint);
			Assert.Equal("Init", tower.CurActiveStateName);
			Assert.Equal(point.transform.position, tower.transform.position);
			// The tower's sprite object is cloned from a prefab named after the spawn point's
			// OrientDir.
			Assert.Equal("Tower" + point.OrientDir + "(Clone)", tower.m_Sprite.gameObject.name);
		}
	}

	[Fact]
	public void PlayerRunsAfterTheMouseTurnsTheArrowAndStaysOnScreen()
	{
		StartMain(false);
		Play("mouse 480 420", "wait 30");
		Assert.Equal("Run", Player.CurActiveStateName);
		// The mouse is 100 px straight above the centre at (480, 320), so 30 frames at 0.5 units
		// per second give 0.25 upward.
		Assert.Equal(0.5f * 30 / 60, Player.transform.position.y, 3);
		// Straight up is a 90° turn about z, and the z part of that quaternion is sin 45° ≈
		// 0.7071.
		Assert.Equal(0.7071f, Player.ArrowSprite.transform.rotation.z, 3);
		Assert.Equal(Player.ArrowSprite.transform.rotation, Player.Cloud.transform.rotation);
		// A target far above the screen shows the clamp: the player stops at the top edge, y =
		// 3.2.
		Play("mouse 480 5000", "wait 600");
		Assert.Equal(3.2f, Player.transform.position.y, 3);
		Play("mouse 480 620", "wait 60");
		Assert.Equal("Idle", Player.CurActiveStateName);
	}

	[Fact]
	public void ReleaseRushesToTheClampedPointThenStiffThenIdle()
	{
		StartMain(false);
		// A release only 10 px from the player leaves it Idle; the far release below starts a Rush
		// that ends clamped at the bottom edge.
		Play("mouse 490 320", "release");
		Assert.Equal("Idle", Player.CurActiveStateName);
		Play("mouse 480 -5000", "release");
		Assert.Equal("Rush", Player.CurActiveStateName);
		Play("wait 12");
		Assert.Equal("Stiff", Player.CurActiveStateName);
		Assert.Equal(-3.2f, Player.transform.position.y, 3);
		Play("mouse 480 0", "wait 20");
		Assert.Equal("Idle", Player.CurActiveStateName);
	}

	[Fact]
	public void RushedEnemyIsKnockedAwayDiesAndGivesPowerEnergy()
	{
		Host.Start("Main");
		GameManager.Instance.m_fEnemyInterval = 0;
		GameManager.Instance.MaxEnemyCount = 1;
		Play("wait 2");
		EnemyController enemy = All<EnemyController>().Single();
		enemy.transform.position = new Vector3(1, 0, 0);
		GameManager.Instance.MaxEnemyCount = 0;
		// The mouse is 150 px right of centre, so the rush passes through the enemy placed at x =
		// 1.
		Play("mouse 630 320", "release", "wait 6");
		Assert.Equal("BeHitted", enemy.CurActiveStateName);
		Assert.NotEqual(1, enemy.transform.position.x);
		// Even with a radius of 100, the hit enemy is no longer returned as a target.
		Assert.Null(GameManager.Instance.GetNearestEnemyInArea(Vector3.zero, 100));
		Play("wait 30");
		Assert.False(enemy.gameObject.activeSelf);
		Assert.Equal(1, Player.PowerEnergy);
	}

	[Fact]
	public void TwoRushesFlashAndFellATowerWhichLeavesItsSpawnPoint()
	{
		StartMain(false);
		// The only tower right of x = 4 is the one the rushes toward x = 900 reach.
		TowerController tower = All<TowerController>().Single(t => t.transform.position.x > 4);
		Play("mouse 900 320", "release", "wait 11");
		Assert.NotEqual(Color.white, tower.m_Sprite.color);
		// After the first hit the player rushes back left, and the tower returns to Idle before
		// the second hit fells it.
		Play("wait 30", "mouse 600 320", "release", "wait 30");
		Assert.Equal("Idle", tower.CurActiveStateName);
		Play("mouse 900 320", "release", "wait 12");
		Assert.Equal("Die", tower.CurActiveStateName);
		Assert.Equal(1, tower.m_Sprite.color.r);
		// The dying tower stays fully red while its alpha falls below 1.
		Assert.InRange(tower.m_Sprite.color.a, 0, 0.99f);
		Play("wait 30");
		Assert.False(tower.gameObject.activeSelf);
		Assert.Null(tower.SpawnPoint.CurTowerCtrl);
	}

	[Fact]
	public void RushBreaksAProjectileAndThePlayerLives()
	{
		StartMain(true);
		Play("wait 185");
		// 185 frames is the 125-frame wind-up plus 60, by which time the towers have shot; the
		// right-hand tower's arrow is the only one beyond x = 3.
		Projectile arrow = All<Projectile>().Single(p => p.transform.position.x > 3);
		Play("mouse 880 320", "release", "wait 12");
		Assert.True(arrow.BrokenArrow.activeSelf);
		Assert.False(arrow.NormalArrow.activeSelf);
		Play("wait 30");
		Assert.False(arrow.gameObject.activeSelf);
		Assert.Equal(GameManager.GameState.Playing, GameManager.Instance.CurGameState);
	}

	[Fact]
	public void TowersWindUpFireAtThePlayerAndTheShotsBreakOnTheWalls()
	{
		StartMain(true);
		Play("wait 125");
		Assert.All(All<TowerController>(), t => Assert.Equal("PreAttack", t.CurActiveStateName));
		Play("wait 60");
		Assert.All(All<TowerController>(), t => Assert.Equal("Idle", t.CurActiveStateName));
		Assert.All(All<TowerController>(), t => Assert.NotNull(t.m_Sprite.sprite));
		Projectile[] shots = All<Projectile>();
		Assert.Equal(4, shots.Length);
		// p + CurDir·|p| ≈ 0 means each shot flies from its position straight toward the origin,
		// where the player stands.
		Assert.All(shots, p => Assert.Equal(0, (p.transform.position + p.CurDir * p.transform.position.magnitude).magnitude, 1));
		foreach (TowerController tower in All<TowerController>())
		{
			tower.m_fFireInterval = 1000;
		}
		Play("mouse 680 120", "release", "wait 300");
		Assert.All(shots, p => Assert.False(p.gameObject.activeSelf));
		Assert.Equal(GameManager.GameState.Playing, GameManager.Instance.CurGameState);
	}

	[Fact]
	public void ProjectileKillsAStandingPlayerAndPlayStops()
	{
		StartMain(true);
		Play("wait 200");
		Projectile[] shots = All<Projectile>();
		Play("wait 60");
		Assert.Equal("Die", Player.CurActiveStateName);
		Assert.Equal(GameManager.GameState.GameOver, GameManager.Instance.CurGameState);
		Assert.True(Player.BloodEffect.gameObject.activeSelf);
		Assert.True(Player.BloodFlash.activeSelf);
		Assert.All(shots, p => Assert.False(p.gameObject.activeSelf));
		// Once dead, the player ignores input: it stays at the origin and the blood flash goes
		// off.
		Play("mouse 900 320", "release", "wait 40");
		Assert.Equal("Die", Player.CurActiveStateName);
		Assert.Equal(Vector3.zero, Player.transform.position);
		Assert.False(Player.BloodFlash.activeSelf);
	}

	[Theory]
	[InlineData(0, "Init,Run,PreAttack,Rush,Pause")]
	[InlineData(1, "Init,Run,PreAttack,RemoteAttack,Run,PreAttack,Pause")]
	public void EnemyFadesInRunsAtThePlayerWindsUpAndAttacks(int prefab, string states)
	{
		StartMain(false);
		// Leaving a single prefab makes the theory's index choose which enemy kind spawns.
		GameManager.Instance.EnemyPrefabs = new GameObject[] { GameManager.Instance.EnemyPrefabs[prefab] };
		GameManager.Instance.MaxEnemyCount = 1;
		Play("wait 181");
		EnemyController enemy = All<EnemyController>().Single();
		enemy.transform.position = new Vector3(2.5f, 0, 0);
		var seen = new List<string>();
		for (int frame = 0; frame < 400; ++frame)
		{
			// A state is recorded only when it differs from the last one, so the list holds
			// transitions, not frame counts.
			if (seen.Count == 0 || seen[seen.Count - 1] != enemy.CurActiveStateName)
			{
				seen.Add(enemy.CurActiveStateName);
			}
			Play("wait 1");
		}
		Assert.Equal(states, string.Join(",", seen));
		Assert.Equal("Die", Player.CurActiveStateName);
	}

	[Fact]
	public void RunningEnemyFollowsANeighbourAndALoneOneHeadsForThePlayer()
	{
		StartMain(false);
		GameManager.Instance.m_fEnemyInterval = 0;
		GameManager.Instance.MaxEnemyCount = 3;
		Play("wait 4");
		EnemyController[] enemies = All<EnemyController>();
		enemies[0].transform.position = new Vector3(3, 0, 0);
		enemies[1].transform.position = new Vector3(3, 0.5f, 0);
		enemies[2].transform.position = new Vector3(-3, 2, 0);
		// enemies[1] is 0.5 away from enemies[0], inside radius 1, while enemies[2] has no
		// neighbour that close.
		Assert.Same(enemies[1], GameManager.Instance.GetNearestEnemyInArea(enemies[0].transform.position, 1));
		Assert.Null(GameManager.Instance.GetNearestEnemyInArea(enemies[2].transform.position, 1));
		Play("wait 40");
		Assert.Equal(enemies[0].CurRunDir, enemies[1].CurRunDir);
		// With no neighbour, the run direction points from its position toward the player at the
		// origin.
		Assert.Equal(-enemies[2].transform.position.normalized.x, enemies[2].CurRunDir.x, 2);
	}
}
