using UnityEngine;

/// <summary>
/// The game's scenes "Welcome" and "Main", built in code as the editor would hold them: objects,
/// components, inspector fields and tags. Prefabs are inactive templates; sprites and sound clips are
/// blank placeholders.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("Welcome", BuildWelcome);
		Engine.RegisterScene("Main", BuildMain);
	}

	static void BuildWelcome()
	{
		GameObject button = Make("StartButton", null);
		button.AddComponent<UIEventListener>();
		WelcomeManager manager = Make("WelcomeManager", null).AddComponent<WelcomeManager>();
		manager.StartButton = button;
		manager.StartButtonBG = Make("StartButtonBG", button).AddComponent<UISprite>();
		manager.StartButtonUp = Make("StartButtonUp", button, "Untagged", false).AddComponent<UISprite>();
		manager.WukongFly = Make("WukongFly", null, "Untagged", false).AddComponent<UISprite>();
		manager.FlyAudio = Clip("FlyAudio");
	}

	static void BuildMain()
	{
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 3.2f;

		GameDefine define = Make("GameDefine", null).AddComponent<GameDefine>();
		define.BorderSide = Make("BorderSide", null).transform;

		GameObject player = Make("Player", null, "Player");
		Box(player, 0.4f);
		PlayerController pc = player.AddComponent<PlayerController>();
		pc.ArrowSprite = Make("ArrowSprite", player);
		pc.Cloud = Make("Cloud", player);
		pc.CloudBG = Make("CloudBG", player);
		pc.BloodEffect = Make("BloodEffect", player).AddComponent<ParticleSystem>();
		pc.BloodEffect.gameObject.AddComponent<Renderer>();
		pc.BloodFlash = Make("BloodFlash", player, "Untagged", false);
		pc.AnimGroup = Anims(player, "Idle", "Run", "Rush");
		pc.HitSounds = new AudioClip[] { Clip("Hit1"), Clip("Hit2") };
		GameObject attackArea = Make("AttackArea", player);
		Box(attackArea, 0.8f);
		attackArea.AddComponent<PlayerAttackArea>();

		GameObject projectile = Make("Projectile", null, "Projetile", false);
		Box(projectile, 0.2f);
		Projectile arrow = projectile.AddComponent<Projectile>();
		arrow.NormalArrow = Make("NormalArrow", projectile);
		arrow.BrokenArrow = Make("BrokenArrow", projectile, "Untagged", false);

		GameObject tower = Make("Tower", null, "Tower", false);
		Box(tower, 0.6f);
		TowerController tc = tower.AddComponent<TowerController>();
		tc.ProjectilePrefab = projectile;
		Vector3[] spawnPositions = { new Vector3(0, 2.6f, 0), new Vector3(4.2f, 0, 0), new Vector3(0, -2.6f, 0), new Vector3(-4.2f, 0, 0) };
		for (int i = 0; i < 4; ++i)
		{
			TowerSpawnPoint.OrientDirection dir = (TowerSpawnPoint.OrientDirection)i;
			GameObject anim = Make("Tower" + dir, null, "Untagged", false);
			anim.AddComponent<SpriteRenderer>();
			SpriteAnimator animator = anim.AddComponent<SpriteAnimator>();
			animator.sprites = new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
			animator.framesPerSecond = 8;
			animator.IsPlayOnEnable = false;
			animator.IsLoop = false;
			tc.TowerAnimGroup[i] = anim;

			TowerSpawnPoint point = Make("TowerSpawnPoint" + dir, null).AddComponent<TowerSpawnPoint>();
			point.OrientDir = dir;
			point.transform.position = spawnPositions[i];
		}

		GameManager manager = Make("GameManager", null).AddComponent<GameManager>();
		manager.TowerPrefab = tower;
		manager.EnemyPrefabs = new GameObject[] { Enemy("EnemyNear", EnemyController.AttackType.Near, null), Enemy("EnemyRemote", EnemyController.AttackType.Remote, projectile) };
	}

	static GameObject Enemy(string name, EnemyController.AttackType type, GameObject projectile)
	{
		GameObject enemy = Make(name, null, "Enemy", false);
		Box(enemy, 0.4f);
		EnemyController ec = enemy.AddComponent<EnemyController>();
		ec.CurAttackType = type;
		ec.PlayerSprite = enemy.AddComponent<SpriteRenderer>();
		ec.AnimGroup = Anims(enemy, "Idle", "Run", "Rush", "BeHitted");
		ec.ProjectilePrefab = projectile;
		return enemy;
	}

	static GameObject Make(string name, GameObject parent, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.SetActive(active);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static GameObject[] Anims(GameObject owner, params string[] names)
	{
		GameObject[] anims = new GameObject[names.Length];
		for (int i = 0; i < names.Length; ++i)
		{
			anims[i] = Make(names[i], owner, "Untagged", false);
		}
		return anims;
	}

	static void Box(GameObject go, float size)
	{
		go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}
}
