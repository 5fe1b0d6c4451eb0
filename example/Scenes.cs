/*
 * Build runs each time the engine finishes a level load, because Program sets it as
 * Engine.sceneLoaded, and by then the old scene's objects are already removed. It empties three
 * registries, then makes the new scene. made maps names to objects for Get and for Program's
 * button check. scripts keeps every added MonoBehaviour in build order, so Program's click finds
 * the first script with that method. panels lists the objects whose active state the status line
 * reports. The level builder wires the player, weapons, pickups, enemies and HUD to one another
 * through public fields, then fills GameMaster's audio and damage fields by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene of the game in code, with the real scripts and the inspector values that the
/// game's scenes would hold: 0 the splash, 1 to 3 the menu, 4 and every later index one level.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Only the player's wall checks and Enemy3's sight use 1 &lt;&lt; 8 (256). The bow's whatToHit
	/// uses 1 &lt;&lt; 9 (512), which matches the layer set on Enemy3Health.
	/// </summary>
	public const int WallLayer = 8;
	public const int EnemyLayer = 9;

	// Every object that the builder made, by name; panels are the ones the status line reports.
	public static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
	public static readonly List<GameObject> panels = new List<GameObject>();
	public static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	/// <summary>
	/// Program.Run compares this count before and after its frames, so a change means a new scene
	/// was built and it runs one more frame.
	/// </summary>
	public static int built;

	public static GameObject Get(string name)
	{
		// The Dictionary indexer throws KeyNotFoundException for a name this scene did not make.
		return made[name];
	}

	public static void Build(int level)
	{
		// The registries are static, so without these clears a reloaded scene would keep
		// references to the previous scene's objects and scripts.
		made.Clear();
		panels.Clear();
		scripts.Clear();
		built++;
		// Any index up to 3 other than 0 gives the menu, negative ones included. Every index from
		// 4 up goes to Level, which ignores the index, so all levels are built the same.
		if (level == 0)
			Script<SplashScript>(Make("Splash"));
		else if (level <= 3)
			Menu();
		else
			Level();
	}

	static void Menu()
	{
		// Both the menu and the level call UIButton("MuteButton"), but made is cleared between
		// scenes, so each scene holds one.
		HomeScreen home = Script<HomeScreen>(Make("HomeScreen"));
		home.ContinueButton = Panel("ContinueButton");
		home.LevelsButton = Panel("LevelsButton");
		home.NewGameText = Panel("NewGameText");
		home.NewGame_MessageBox = Panel("NewGame_MessageBox");
		home.Quit_MessageBox = Panel("Quit_MessageBox");
		home.AudioButton = UIButton("MuteButton");
		home.Mute_ButtonImage = Image("Mute");
		home.Un_Mute_ButtonImage = Image("UnMute");
	}

	static void Level()
	{
		// The GameMaster tag lets Program.Status and any script that searches by tag find this
		// object.
		GameMaster master = Script<GameMaster>(Make("GameMaster", null, "GameMaster"));
		master.PointsText = Label("PointsText");
		master.PopText_Coin = Label("PopText_Coin");
		master.TimeText = Label("TimeText");
		master.AddTimeText = Label("AddTimeText");
		master.Sulls_NumberText = Label("SkullsText");
		// These numbers are the same for every level, because Level takes no index.
		master.CoinValue = 5;
		master.LevelTime = 200;
		master.ClockValue = 10;
		master.Enemy6_Awareness_Radios = 5;
		master.MaxArrowsNumber = 10;
		master.ArrowPatch_Value = 5;
		master.HealthValue = 1;
		master.Spiks_DamageAmount = 1;
		master.Trap_DamageAmount = 1;
		master.SuperTime = 10;
		master.LevelSkullNumber = 4;
		master.GoldValue = 300;
		master.SilverValue = 250;
		master.BronzeValue = 200;
		master.FallDelay = 1;
		master.textStyle = new GUIStyle();
		// GetFields returns the public fields, so only those are filled. Each AudioClip field gets
		// a clip whose length is samples / frequency: Hit_Audio gets 22050 / 44100 = 0.5 s, and
		// every other clip gets 1 s.
		foreach (FieldInfo field in typeof(GameMaster).GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(master, AudioClip.Create(field.Name, field.Name == "Hit_Audio" ? 22050 : 44100, 1, 44100, false));
			// The text after the first underscore is parsed as a number n, and the damage is 1 + n
			// % 3. For example, Enemy_1 gives 2, Enemy_2 gives 3, Enemy_3 gives 1 and Enemy_6
			// gives 1.
			if (field.Name.StartsWith("Enemy_") && field.Name.EndsWith("_Damage_Amount"))
				field.SetValue(master, 1 + int.Parse(field.Name.Split('_')[1]) % 3);
		}

		GameObject prefabs = Make("Prefabs");
		// The arrow and boom templates sit under this inactive parent. The engine skips objects
		// that are not active in the hierarchy, so their scripts neither awake nor update while
		// they are templates.
		prefabs.SetActive(false);

		GameObject playerObject = Make("Player", null, "Player");
		// The Physics2D stub sizes a collider by world scale, so the player's box is 1.2 by 1.2
		// units.
		playerObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		Body(playerObject);
		playerObject.AddComponent<Animation>();
		Box(playerObject, false);
		Player_script player = Script<Player_script>(playerObject);
		player.DeathUI = Panel("DeathPanel");
		player.FinishLevel_UI = Panel("FinishPanel");
		player.AddedTime_Notification = Panel("AddedTimeNotice");
		player.AlmostTimeEnd_Notification = Panel("TimeWarning");
		player.AlmostTimeEnd_Notification_2 = Panel("TimeWarning2");
		player.SuperPlayer_Notification = Panel("SuperNotice");
		player.PopText_Coin_Notification = Panel("PopText");
		// PopText is made as a panel but hidden at once, so the status line lists it only after a
		// script shows it.
		player.PopText_Coin_Notification.SetActive(false);
		player.CheckPoint_Notification = Panel("CheckPointNotice");
		player.SuperTime_Text = Label("SuperTimeText");
		player.Sword_ButtonImage = Image("SwordButton");
		player.Arrow_ButtonImage = Image("ArrowButton");
		player.CheckPoint_ActiveImage = Image("CheckPointActive");
		player.wallLayerMask = 1 << WallLayer;
		// The check point is a child, so its local (0.5, 0) follows the player as it moves.
		player.wallCheckPoint = Make("WallCheckPoint", playerObject.transform, null, 0.5f, 0).transform;
		GameObject groundCheck = Make("GroundCheck", playerObject.transform, null, 0, -0.5f);
		// GroundCheck is a trigger half a unit below the player. Touching it with Ground sends
		// OnTriggerEnter2D to IsPlayerGrounded.
		Box(groundCheck, true);
		Script<IsPlayerGrounded>(groundCheck);
		// Ground is solid, so touching it sends OnCollisionEnter2D instead of trigger messages.
		Box(Make("Ground", null, null, 0, -1), false);

		GameObject sword = Make("Sword", playerObject.transform);
		sword.AddComponent<Animator>();
		GameObject swordTrigger = Make("AttackTrigger", sword.transform, null, 0.8f, 0);
		Player_Attack attack = Script<Player_Attack>(sword);
		attack.attackTrigger = Box(swordTrigger, true);
		// Every public int field of the sword's damage table is set to 50, and the arrow's table
		// is set to 25 below.
		SetAll(Script<AttackTrigger>(swordTrigger), 50);

		GameObject arrow = Make("Arrow", prefabs.transform);
		Script<MoveArrowTrail>(arrow);
		GameObject arrowTrigger = Make("ArrowTrigger", arrow.transform);
		Box(arrowTrigger, true);
		SetAll(Script<ArrowAttackTrigger>(arrowTrigger), 25);
		GameObject bowObject = Make("Bow", playerObject.transform, "Arrow_WeaponScript");
		Make("ArrowFirePointRight", bowObject.transform, null, 1, 0);
		// The left fire point has the same offset as the right one but is turned 180 degrees, so a
		// shot from it points the other way.
		Make("ArrowFirePointLeft", bowObject.transform, null, 1, 0).transform.localRotation = Quaternion.Euler(0, 0, 180);
		Arrow_WeaponScript bow = Script<Arrow_WeaponScript>(bowObject);
		bow.fireRate = 4;
		bow.whatToHit = 1 << EnemyLayer;
		bow.DestroyArrowAfter = 2;
		bow.ArrowMoveSpeed = 10;
		bow.ArrowTrailPrefab = arrow.transform;

		FinishLevel finish = Script<FinishLevel>(Make("FinishLevel", null, "FinishLevel"));
		// The finish script and the player share one FinishPanel object, so showing it from either
		// side shows the same panel.
		finish.FinishLevelUI = player.FinishLevel_UI;
		finish.HighScoreText = Label("HighScoreText");
		finish.CurrentScoreText = Label("CurrentScoreText");
		finish.RemaningTimeText = Label("RemaningTimeText");
		finish.RemaningHartsText = Label("RemaningHartsText");
		finish.RemaningSkullsText = Label("RemaningSkullsText");
		finish.CollectedCoinsText = Label("CollectedCoinsText");
		finish.GoldTrophyImage = Panel("GoldTrophy");
		finish.SilverTrophyImage = Panel("SilverTrophy");
		finish.BronzeTrophyImage = Panel("BronzeTrophy");
		finish.HighScore_GoldTrophyImage = Panel("BestGoldTrophy");
		finish.HighScore_SilverTrophyImage = Panel("BestSilverTrophy");
		finish.HighScore_BronzeTrophyImage = Panel("BestBronzeTrophy");
		// All six trophies start hidden, so the status line names a trophy only once a script
		// activates it.
		foreach (GameObject trophy in new[] { finish.GoldTrophyImage, finish.SilverTrophyImage, finish.BronzeTrophyImage, finish.HighScore_GoldTrophyImage, finish.HighScore_SilverTrophyImage, finish.HighScore_BronzeTrophyImage })
			trophy.SetActive(false);

		Pause_Menu pause = Script<Pause_Menu>(Make("Pause_Menu"));
		pause.PauseUI = Panel("PausePanel");
		pause.HelpUI = Panel("HelpPanel");
		pause.Quit_MessageBox = Panel("QuitBox");
		pause.AudioButton = UIButton("MuteButton");
		pause.Mute_ButtonImage = Image("Mute");
		pause.Un_Mute_ButtonImage = Image("UnMute");

		HUD hud = Script<HUD>(Make("HUD"));
		hud.HeartsUI = Make("Hearts").AddComponent<Image>();
		// Six sprites, named Hearts0 to Hearts5, are indexed 0 to 5.
		hud.HeartsSprites = new Sprite[6];
		for (int i = 0; i < hud.HeartsSprites.Length; i++)
			hud.HeartsSprites[i] = Image("Hearts" + i);

		// The MainCamera tag is what the stub's Camera.main looks up, and z = -10 keeps the camera
		// behind the scene plane.
		GameObject cameraObject = Make("Main Camera", null, "MainCamera", 0, 0);
		cameraObject.transform.localPosition = new Vector3(0, 0, -10);
		cameraObject.AddComponent<Camera>().orthographicSize = 5.663404f;
		Script<PlayerCamera>(cameraObject).player = playerObject;
		// Button.image reads the Image that UIButton added to the same object, so the switch
		// button starts showing the sword sprite.
		UIButton("SwitchButton").image.sprite = player.Sword_ButtonImage;

		string[] pickups = { "Coin", "Life", "Clock", "Skull", "ArrowPatch", "Super", "CheckPoint", "Portal", "Zoom Area", "Instant Death Objects" };
		for (int i = 0; i < pickups.Length; i++)
			Box(Make(pickups[i], null, pickups[i], 3 + 2 * i, 0), true);
		// Get finds the CheckPoint object from the loop above by name.
		Get("CheckPoint").AddComponent<SpriteRenderer>().sprite = Image("CheckPointIdle");

		GameObject weakEnemy = Make("Enemy1", null, null, 0, 10);
		Box(weakEnemy, true);
		Script<Enemy1_Script>(weakEnemy);
		// The head is a separate trigger half a unit above the body, with its own tag.
		Box(Make("Enemy1Head", weakEnemy.transform, "Enemy_1 Defete", 0, 0.5f), true);

		Box(Make("Spikes", null, "Spikes", -5, 0), true);
		Script<Spiks_Script>(Get("Spikes"));

		GameObject boom = Make("Boom", prefabs.transform);
		Script<Destroy_Object_After_Time_Delay>(boom).delay = 1;
		GameObject enemy = Make("Enemy3", null, null, 30, 0);
		enemy.AddComponent<Animation>();
		Body(enemy);
		Box(enemy, true);
		Enemy3_Script walker = Script<Enemy3_Script>(enemy);
		walker.SightStart = Make("SightStart", enemy.transform, null, 0.6f, 0).transform;
		walker.SightEnd = Make("SightEnd", enemy.transform, null, 1, 0).transform;
		// Enemy3 looks for walls on the same layer as the player's wall check.
		walker.detectWhat = 1 << WallLayer;
		GameObject enemyHealth = Make("Enemy3Health", enemy.transform, "Enemy_3");
		// Only this child is on the enemy layer, so the bow's mask finds the health object and not
		// the walker body.
		enemyHealth.layer = EnemyLayer;
		Box(enemyHealth, false);
		// Boom is the inactive template under Prefabs, and its delay of 1 second is set here.
		Script<Player_Damage_Enmey>(enemyHealth).BoomEffect = boom.transform;
	}

	public static GameObject Make(string name, Transform parent = null, string tag = null, float x = 0, float y = 0)
	{
		var o = new GameObject(name);
		// The parent is set before the position, so x and y are relative to the parent, or world
		// coordinates when the parent is null.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null)
			o.tag = tag;
		// A later object with the same name replaces the earlier one in made, so Get and Program's
		// button check see only the latest.
		made[name] = o;
		return o;
	}

	public static T Script<T>(GameObject o) where T : MonoBehaviour, new()
	{
		T script = o.AddComponent<T>();
		// Only scripts added through this method are recorded, and Program's click searches them
		// in this order.
		scripts.Add(script);
		return script;
	}

	public static Collider2D Box(GameObject o, bool trigger)
	{
		// The trigger flag decides whether Engine.Touch sends trigger messages and records a
		// contact, or sends collision messages.
		Collider2D box = o.AddComponent<Collider2D>();
		box.isTrigger = trigger;
		return box;
	}

	public static Rigidbody2D Body(GameObject o)
	{
		// Every body also gets an Animator, so the player and Enemy3 have one without adding it
		// themselves.
		o.AddComponent<Animator>();
		return o.AddComponent<Rigidbody2D>();
	}

	static GameObject Panel(string name)
	{
		GameObject panel = Make(name);
		panels.Add(panel);
		return panel;
	}

	static Text Label(string name)
	{
		return Make(name).AddComponent<Text>();
	}

	static Sprite Image(string name)
	{
		// A sprite is only a named object with no GameObject, so it is not entered in made.
		return new Sprite { name = name };
	}

	static Button UIButton(string name)
	{
		GameObject o = Make(name);
		// The Image is added before the Button so that Button.image can find it.
		o.AddComponent<Image>();
		return o.AddComponent<Button>();
	}

	// Sets every int field of a damage table, as the inspector holds one value for each enemy.
	static void SetAll(MonoBehaviour table, int damage)
	{
		foreach (FieldInfo field in table.GetType().GetFields())
			if (field.FieldType == typeof(int))
				field.SetValue(table, damage);
	}
}
