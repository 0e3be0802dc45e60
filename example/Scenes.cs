/*
 * Builds each level's objects when Engine runs the level's registered builder, with Register
 * mapping level names to indices. Game makes the player, cameras, managers, intro and spawners
 * straight into the scene and fills their public fields as an editor would. Cloud, Orb, Enemy and
 * Effect instead build templates and pass them to Engine.Prefab, which takes them out of the
 * scene, so only their Instantiate copies get messages. A few values are chained between builders:
 * cameraPos places the player camera, introCam holds the slides, and sparkle and the puffs are
 * shared by several templates.
 */
using UnityEngine;

/// <summary>
/// Builds the game's two levels with its real classes, as the engine would load them from the
/// scenes: 0 "splash" and 1 "game". Textures and clips are placeholders with plain names.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// The order of these calls sets the indices: splash is level 0 and game level 1, so Main's
		// LoadLevel(0) builds the splash; LoadLevel by name looks the index up in the same list.
		Engine.AddLevel("splash", Splash);
		Engine.AddLevel("game", Game);
	}

	static void Splash()
	{
		SplashManager splash = new GameObject("SplashManager").AddComponent<SplashManager>();
		splash.logoScreen1 = new GameObject("logo1").AddComponent<GUITexture>();
		splash.logoScreen2 = new GameObject("logo2").AddComponent<GUITexture>();
		splash.splashTime = 2;
	}

	static void Game()
	{
		GameObject player = new GameObject("player");
		Player p = player.AddComponent<Player>();
		// With drag 2 and the 0.02 s step, the stub Rigidbody keeps 1 - 2 × 0.02 = 0.96 of its
		// velocity each frame.
		player.AddComponent<Rigidbody>().drag = 2;
		// Child sets the parent before the local position, so these offsets are from the player;
		// cameraPos at (0, 3, -12) under a player at the origin sits at (0, 3, -12) in the world.
		p.playerMesh = Child("playerMesh", player, new Vector3(0, 0, 0));
		p.playerMesh.AddComponent<Animation>();
		GameObject cameraPos = Child("cameraPos", player, new Vector3(0, 3, -12));
		p.moveSpeed = 10;
		p.forwardMoveSpeed = 20;
		p.boostSpeed = 40;
		p.fovSpeed = 0.1f;
		p.boostValue = 10;
		p.scoreValue = 5;
		p.superBoostTime = 150;
		p.superBoostSpeed = 80;
		p.animationSmooth = 0.3f;

		p.mainCam = new GameObject("playerCam");
		// The player camera is not a child of the player: it only starts where cameraPos is when
		// the level is built.
		p.mainCam.transform.position = cameraPos.transform.position;
		Camera playerCam = p.mainCam.AddComponent<Camera>();
		playerCam.fieldOfView = 58;
		PlayerCamera follow = p.mainCam.AddComponent<PlayerCamera>();
		follow.cameraPos = cameraPos.transform;
		follow.speed = 0.2f;
		Camera menuCam = new GameObject("menuCam").AddComponent<Camera>();
		GameObject introCam = new GameObject("introCam");
		introCam.transform.position = new Vector3(0, 500, 0);

		new GameObject("ScoreManager").AddComponent<ScoreManager>().player = player;

		// Before GUIManager, whose Start raises ApplySettings.
		HUDManager hud = new GameObject("HUDManager").AddComponent<HUDManager>();
		// Fresh styles have fontSize 0, which Engine.Draw records as size 0, so show prints no
		// size for these labels.
		hud.s = new GUIStyle();
		hud.sScore = new GUIStyle();
		hud.sDistance = new GUIStyle();
		hud.sTime = new GUIStyle();
		hud.powerBar = Texture("powerBar");
		hud.powerBar2 = Texture("powerBarFrame");
		hud.gui1 = Texture("hud");
		hud.guiLine = Texture("line");

		GUIManager gui = new GameObject("GUIManager").AddComponent<GUIManager>();
		// The fade object's GUITexture starts with the stub's default colour, alpha 0.5.
		gui.fadeScreen = new GameObject("fade").AddComponent<GUITexture>();
		gui.playerCam = playerCam;
		gui.menuCam = menuCam;
		gui.introCam = introCam.AddComponent<Camera>();
		gui.pauseTex1 = Texture("pause");
		gui.endGameTex1 = Texture("endGame");
		gui.titleTex = Texture("title");
		gui.creditsTex = Texture("credits");
		gui.s = new GUIStyle();
		gui.m = new GUIStyle();
		gui.l = new GUIStyle();
		gui.b = new GUIStyle();
		gui.sHelp = new GUIStyle();
		gui.sMenu = new GUIStyle();

		MusicManager music = new GameObject("music").AddComponent<MusicManager>();
		// The AudioSource goes on the MusicManager's own object, where Component.audio and
		// GetComponent look.
		music.gameObject.AddComponent<AudioSource>();
		music.menuMusic = Clip("menuMusic");
		music.introMusic = Clip("introMusic");
		music.music1 = Clip("music1");
		music.music2 = Clip("music2");
		music.music3 = Clip("music3");
		music.fadeSpeed = 0.2f;

		// Five scenes of three layered slides; slide1 is never panned.
		IntroManager intro = new GameObject("IntroManager").AddComponent<IntroManager>();
		intro.fadeScreen = new GameObject("introFade").AddComponent<GUITexture>();
		intro.slides = new Texture2D[15];
		intro.pans = new Vector3[15];
		for (int i = 0; i < 15; i++)
		{
			// The name joins the scene number i / 3 + 1 with the layer letter i % 3; for i = 7
			// that is scene 3, letter b, so "intro3b".
			intro.slides[i] = Texture("intro" + (i / 3 + 1) + "abc"[i % 3]);
			// Layer b pans 0.4 in x, layer c 0.2 in y and layer a not at all; i = 7 gives (0.4, 0,
			// 0).
			intro.pans[i] = new Vector3(i % 3 == 1 ? 0.4f : 0, i % 3 == 2 ? 0.2f : 0, 0);
		}
		intro.startPos = new Vector3(0, 0, 10);
		intro.sceneTime = 5;
		// introCam was placed before this, so each slide, a child at offset zero, starts at (0,
		// 500, 0) and carries a Renderer.
		intro.slide1 = Slide("slide1", introCam);
		intro.slide2 = Slide("slide2", introCam);
		intro.slide3 = Slide("slide3", introCam);

		// Zero particles leaves the sparkle's particles flag false; it lasts one second.
		GameObject sparkle = Effect("sparkle", 1, 0);
		// As a child of the player, the spawner stays 150 ahead of it in z.
		CloudSpawn clouds = Child("CloudSpawn", player, new Vector3(0, 0, 150)).AddComponent<CloudSpawn>();
		clouds.spawnRate = 25;
		clouds.normBonusSpawnRate = 100;
		clouds.arcBonusSpawnRate = 50;
		clouds.width = 30;
		clouds.height = 15;
		clouds.minScale = 5;
		clouds.maxScale = 12;
		clouds.powerBonusChance = 15;
		clouds.enduranceBonusChance = 15;
		clouds.bonusBoostChance = 5;
		clouds.clouds = new[] { Cloud("cloud1"), Cloud("cloud2"), Cloud("cloud3") };
		// The plain orb has an empty type and value 500; power and endurance orbs give 25 and the
		// boost star 0, and all four share the sparkle template.
		clouds.bonus1 = Orb("orb", "", 500, sparkle);
		clouds.bonus2 = Orb("powerOrb", "power", 25, sparkle);
		clouds.bonus3 = Orb("enduranceOrb", "endurance", 25, sparkle);
		clouds.bonusBoost = Orb("star", "boost", 0, sparkle);

		// Both puff templates last one second with 20 particles and are shared by both enemy
		// templates.
		GameObject puff1 = Effect("hitPuff1", 1, 20), puff2 = Effect("hitPuff2", 1, 20);
		// The enemy spawner rides with the player, 20 below and 120 ahead.
		EnemySpawn enemies = Child("EnemySpawn", player, new Vector3(0, -20, 120)).AddComponent<EnemySpawn>();
		enemies.width = 20;
		enemies.specialSpawnChance = 30;
		enemies.specialSpawnChance2 = 5;
		enemies.normStartSpawn = 40;
		enemies.chalStartSpawn = 20;
		enemies.normSpawnRate = 0.002f;
		enemies.chalSpawnRate = 0.005f;
		// Type 1 hits for 10 and type 2 for 15; both move at 30 and hit within 3.
		enemies.enemys = new[] { Enemy("enemy1", 1, 10, puff1, puff2), Enemy("enemy2", 2, 15, puff1, puff2) };
		enemies.spawnFlash = Effect("spawnFlash", 0.5f, 10);

		StartLuna luna = new GameObject("StartLuna").AddComponent<StartLuna>();
		luna.luna = new GameObject("luna");
	}

	static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	static GameObject Slide(string name, GameObject introCam)
	{
		GameObject slide = Child(name, introCam, new Vector3(0, 0, 0));
		slide.AddComponent<Renderer>();
		return slide;
	}

	static GameObject Cloud(string name)
	{
		GameObject cloud = new GameObject(name);
		// The stub material takes only "_MainTex", which sets mainTexture; that name is what show
		// prints for each cloud copy.
		cloud.AddComponent<Renderer>().material.SetTexture("_MainTex", Texture(name));
		LifeTime life = cloud.AddComponent<LifeTime>();
		life.lifeTime = 10;
		life.fadeIn = true;
		life.fadeSpeed = 0.5f;
		// Once out of the scene, the template's LifeTime never runs; each Instantiate copy gets
		// its own LifeTime and a fresh material.
		return Engine.Prefab(cloud);
	}

	static GameObject Orb(string name, string type, float value, GameObject sparkle)
	{
		GameObject orb = new GameObject(name);
		Bonus bonus = orb.AddComponent<Bonus>();
		bonus.bType = type;
		bonus.scoreValue = value;
		bonus.pickUpDistance = 12;
		bonus.sparcle = sparkle;
		orb.AddComponent<ParticleSystem>();
		orb.AddComponent<AudioSource>().clip = Clip(name + "Sound");
		orb.AddComponent<BloomObject>();
		return Engine.Prefab(orb);
	}

	static GameObject Enemy(string name, float type, float damage, GameObject puff1, GameObject puff2)
	{
		GameObject enemy = new GameObject(name);
		Enemy e = enemy.AddComponent<Enemy>();
		e.eType = type;
		e.hitDamage = damage;
		e.moveSpeed = 30;
		e.hitDistance = 3;
		e.hitPuff1 = puff1;
		e.hitPuff2 = puff2;
		enemy.AddComponent<ParticleSystem>();
		enemy.AddComponent<AudioSource>().clip = Clip("enemySound");
		enemy.AddComponent<Halo>();
		return Engine.Prefab(enemy);
	}

	/// <summary>A burst of particles that goes after lifeTime seconds.</summary>
	static GameObject Effect(string name, float lifeTime, int particles)
	{
		GameObject effect = new GameObject(name);
		effect.AddComponent<ParticleSystem>();
		LifeTime life = effect.AddComponent<LifeTime>();
		life.lifeTime = lifeTime;
		// The flag follows the count: hitPuff1 with 20 gets particles true and particleNo 20,
		// while sparkle with 0 gets false.
		life.particles = particles > 0;
		life.particleNo = particles;
		return Engine.Prefab(effect);
	}

	static Texture2D Texture(string name)
	{
		return new Texture2D { name = name };
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
