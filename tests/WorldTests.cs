/*
 * Tests enemies, traps, platforms, the camera and scene effects, each on a fresh game. The
 * constructor, which xUnit runs before every test, starts a new game and zeroes Counted.made.
 * Wall, Add, Prefab and PlayerAt build scene pieces through Scenes and move the player, and Set
 * writes a named public field by reflection. Each test then advances time with Play.Frames or
 * Play.Seconds and sends contacts through Engine.Touch and Engine.Leave. It checks positions,
 * velocities, colors, health, or how many Counted copies have spawned.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// Counts the copies of a prefab that the game spawns: each copy wakes once.
public class Counted : MonoBehaviour
{
	/// <summary>
	/// Static, so every spawned copy adds to one tally. A test expects the template made by Prefab
	/// not to count, so it tallies spawned copies only.
	/// </summary>
	public static int made;

	void Awake()
	{
		made++;
	}
}

public class WorldTests
{
	public WorldTests()
	{
		Play.NewGame();
		Counted.made = 0;
	}

	/// <summary>
	/// A solid box on Scenes.WallLayer, the one layer in the detectWhat masks set by Add and the
	/// block test, so walls are what sight lines detect.
	/// </summary>
	static void Wall(float x, float y = 0)
	{
		GameObject wall = Scenes.Make("Wall" + x + "," + y, null, null, x, y);
		wall.layer = Scenes.WallLayer;
		Scenes.Box(wall, false);
	}

	// An enemy or trap as a scene holds it: body, animation, a trigger, its sight line ahead, the
	// player as its target, and walls as what it sees.
	static MonoBehaviour Add(string script, float x, float y = 0)
	{
		GameObject o = Scenes.Make(script, null, null, x, y);
		o.AddComponent<Animation>();
		Scenes.Body(o);
		Scenes.Box(o, true);
		// Adds the component whose type is named by script, looked up in GameMaster's assembly, so
		// script must be a type name from that assembly.
		var added = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(typeof(GameMaster).Assembly.GetType(script)).Invoke(o, null);
		Scenes.scripts.Add(added);
		// The sight points sit 0.6 and 1 unit ahead along local x; an enemy at 31 facing right
		// looks from 31.6 to 32.
		Set(added, "SightStart", Scenes.Make(script + "SightStart", o.transform, null, 0.6f, 0).transform);
		Set(added, "SightEnd", Scenes.Make(script + "SightEnd", o.transform, null, 1, 0).transform);
		Set(added, "detectWhat", (LayerMask)(1 << Scenes.WallLayer));
		// Both spellings are set because Set skips whichever field the script lacks.
		Set(added, "target", Scenes.Get("Player").transform);
		Set(added, "Target", Scenes.Get("Player").transform);
		return added;
	}

	static void Set(object script, string field, object value)
	{
		// GetField(string) finds only public fields; an unknown name gives null, and the write is
		// skipped without error.
		var info = script.GetType().GetField(field);
		if (info != null)
			info.SetValue(script, value);
	}

	static void PlayerAt(float x, float y = 0)
	{
		Scenes.Get("Player").transform.position = new Vector3(x, y, 0);
	}

	static Transform Prefab(string name, string trigger)
	{
		// A template under the Prefabs object, carrying Counted and a trigger child named by
		// trigger, so each copy the game spawns raises Counted.made.
		GameObject prefab = Scenes.Make(name, Scenes.Get("Prefabs").transform);
		prefab.AddComponent<Counted>();
		Scenes.Box(Scenes.Make(trigger, prefab.transform), true);
		return prefab.transform;
	}

	[Fact]
	public void EveryEnemyDealsItsOwnDamageAmount()
	{
		// Numbers 7, 9 and 11 are left out; 7 and 9 are driven through Enemy_7_AI and
		// Enemy9_Script below.
		int[] numbers = { 1, 2, 3, 4, 5, 6, 8, 10, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26 };
		foreach (int n in numbers)
			Add("Enemy" + n + "_Script", 100 + 10 * n);
		Play.Frames(1);
		foreach (int n in numbers)
		{
			Player.invincible = false;
			Player.CurrentHealth = 100;
			Engine.Touch(Play.Box("Player"), Play.Box("Enemy" + n + "_Script"));
			// The expected damage is read by name from GameMaster: for n = 3 it is 100 minus
			// Enemy_3_Damage_Amount.
			Assert.Equal(100 - (int)typeof(GameMaster).GetField("Enemy_" + n + "_Damage_Amount").GetValue(Master), Player.CurrentHealth);
		}
	}

	[Fact]
	public void APatrollerTurnsAtAWallAndWalksBackUntilTheNext()
	{
		var walker = (Enemy12_Script)Add("Enemy12_Script", 30);
		Rigidbody2D body = walker.GetComponent<Rigidbody2D>();
		// Walls at 32 and 26 bound the walk. From 30 the sight line from 30.6 to 31 is clear, so
		// the walker heads right at velocity 1.
		Wall(32);
		Wall(26);
		Play.Frames(3);
		Assert.Equal(1, body.velocity.x);
		// At 31 the sight end reaches 32, so the walker turns: localScale.x and velocity both
		// become -1.
		walker.transform.position = new Vector3(31, 0, 0);
		Play.Frames(3);
		Assert.Equal(-1, walker.transform.localScale.x);
		Assert.Equal(-1, body.velocity.x);
		Play.Frames(6);
		Assert.Equal(-1, body.velocity.x);
		// Facing left mirrors the sight line to 26.4 to 26, which reaches the wall at 26 and turns
		// the walker right again.
		walker.transform.position = new Vector3(27, 0, 0);
		Play.Frames(3);
		Assert.Equal(1, walker.transform.localScale.x);
		Assert.Equal(1, body.velocity.x);
	}

	[Fact]
	public void AMovingBlockTurnsItsGravityAtAWall()
	{
		GameObject block = Scenes.Make("Block", null, null, 60, 0);
		Rigidbody2D body = block.AddComponent<Rigidbody2D>();
		MovingBlock mover = Scenes.Script<MovingBlock>(block);
		mover.SightStart = Scenes.Make("BlockSightStart", block.transform, null, 0, 0.6f).transform;
		mover.SightEnd = Scenes.Make("BlockSightEnd", block.transform, null, 0, 1).transform;
		mover.detectWhat = 1 << Scenes.WallLayer;
		Play.Frames(2);
		Assert.Equal(1, body.gravityScale);
		// A wall above the block, in its upward sight line, flips both gravityScale and
		// localScale.y to -1.
		Wall(60, 1.5f);
		Play.Frames(2);
		Assert.Equal(-1, body.gravityScale);
		Assert.Equal(-1, block.transform.localScale.y);
	}

	[Theory]
	[InlineData("Enemy6_Script")]
	[InlineData("Enemy23_Script")]
	[InlineData("Enemy24_Script")]
	public void AChaserChasesInsideItsRadiusAndGoesHomeOutside(string script)
	{
		MonoBehaviour chaser = Add(script, 10);
		float scale = script == "Enemy6_Script" ? 1 : 1.2f;
		chaser.transform.localScale = new Vector3(-scale, scale, 1);
		Play.Frames(3);
		Assert.Equal(10, chaser.transform.position.x);
		// A player 3 units to the right makes the chaser move right and face it with positive
		// scale. At 20 units away it returns to x 10 within a second and faces left again.
		PlayerAt(13);
		Play.Frames(3);
		Assert.True(chaser.transform.position.x > 10);
		Assert.Equal(scale, chaser.transform.localScale.x);
		Assert.True((bool)chaser.GetType().GetField("Chasing").GetValue(chaser));
		PlayerAt(30);
		Play.Seconds(1);
		Assert.Equal(10, chaser.transform.position.x);
		Assert.Equal(-scale, chaser.transform.localScale.x);
		Assert.False((bool)chaser.GetType().GetField("Chasing").GetValue(chaser));
		// A player 5 units away, behind the restored facing, must not restart the chase.
		PlayerAt(15);
		Play.Frames(3);
		Assert.Equal(10, chaser.transform.position.x);
	}

	[Fact]
	public void ATurretWakesAndShootsFromTheSideThePlayerStandsIn()
	{
		GameObject bulletPrefab = Prefab("Bullet", "BulletSkin").gameObject;
		bulletPrefab.AddComponent<Rigidbody2D>();
		Scenes.Box(bulletPrefab, true);
		Scenes.Script<Bullet>(bulletPrefab);
		var turret = (Enemy_7_AI)Add("Enemy_7_AI", 10);
		// With wakeRange 8, a player at 14 is 4 units from the turret at 10, which wakes it facing
		// right.
		turret.wakeRange = 8;
		turret.shootInterval = 1;
		turret.bullet = bulletPrefab;
		turret.ShootPointRight = Scenes.Make("ShootPointRight", turret.transform, null, 1, 0).transform;
		turret.ShootPointLeft = Scenes.Make("ShootPointLeft", turret.transform, null, -1, 0).transform;
		foreach (bool right in new[] { true, false })
		{
			GameObject range = Scenes.Make(right ? "RightRange" : "LeftRange", turret.transform, null, right ? 3 : -3, 0);
			Scenes.Box(range, true);
			Scenes.Script<Enemy7_Attack_Range>(range).isRight = right;
		}
		Play.Frames(2);
		Assert.False(turret.awake);
		Assert.False(turret.lookingRight);
		PlayerAt(14);
		Play.Frames(1);
		Assert.True(turret.awake);
		Assert.True(turret.lookingRight);
		// Entering RightRange starts the attack, but the first bullet comes only after a full
		// shootInterval: none at 0.9 s, one at 1.05 s. Leaving the range stops further bullets.
		Engine.Touch(Play.Box("Player"), Play.Box("RightRange"));
		Play.Seconds(turret.shootInterval - 0.1f);
		Assert.Equal(0, Counted.made);
		Assert.True(turret.attacking);
		Play.Seconds(0.15f);
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		Assert.Equal(1, Counted.made);
		Assert.Equal(turret.ShootPointRight.position, bullet.transform.position);
		Assert.Equal(new Vector2(turret.bulletSpeed, 0), bullet.GetComponent<Rigidbody2D>().velocity);
		Engine.Leave(Play.Box("Player"), Play.Box("RightRange"));
		Assert.False(turret.attacking);
		Play.Seconds(turret.shootInterval * 2);
		Assert.Equal(1, Counted.made);
		// The bullet survives touching GroundCheck. Touching Player deals Enemy_7_Damage_Amount,
		// and the bullet is gone one frame later, when Object.Destroy takes effect.
		Engine.Touch(bullet.GetComponent<Collider2D>(), Play.Box("GroundCheck"));
		Play.Frames(1);
		Assert.True(bullet != null);
		Engine.Touch(bullet.GetComponent<Collider2D>(), Play.Box("Player"));
		Assert.Equal(Player.MaxHealth - Master.Enemy_7_Damage_Amount, Player.CurrentHealth);
		Play.Frames(1);
		Assert.True(bullet == null);
	}

	[Theory]
	[InlineData("Trap_Script")]
	[InlineData("Enemy9_Script")]
	[InlineData("Gost_Script")]
	public void ATrapFiresAtItsRateWhileTheTargetIsNear(string script)
	{
		MonoBehaviour trap = Add(script, 10);
		Scenes.Make("FirePoint", trap.transform);
		// Radius 6 and fireRate 2 mean one shot per 0.5 s. No shot comes while the player stands
		// at the start spot. Once the player is at 5, 5 units from the trap at 10, shots come at
		// about 0 s and after 0.5 s.
		Set(trap, "ArrowTrap_Awareness_Radios", 6f);
		Set(trap, "fireRate", 2f);
		Set(trap, "ArrowTrailPrefab", Prefab("TrapArrow", "TrapArrowTip"));
		Play.Frames(30);
		Assert.Equal(0, Counted.made);
		PlayerAt(5);
		Play.Frames(2);
		Assert.Equal(1, Counted.made);
		Play.Seconds(0.4f);
		Assert.Equal(1, Counted.made);
		Play.Seconds(0.2f);
		Assert.Equal(2, Counted.made);
		// With fireRate 0 the test still expects shots, more than four frames but no more than
		// about 0.1 s apart. The loop first waits for a shot so the count starts right after one.
		// Each shot plays one sound.
		Set(trap, "fireRate", 0f);
		int made = Counted.made;
		while (Counted.made == made)
			Play.Frames(1);
		made = Counted.made;
		Play.Frames(4);
		Assert.Equal(made, Counted.made);
		Play.Seconds(0.1f);
		Assert.Equal(made + 1, Counted.made);
		Assert.Equal(Counted.made, trap.GetComponent<AudioSource>().oneShots);
	}

	[Fact]
	public void ThreeTwoOneTrapSpawnsThreeTrailsAVolley()
	{
		var trap = (ArrowTrap_3_2_1_Script)Add("ArrowTrap_3_2_1_Script", 5);
		for (int i = 1; i <= 3; i++)
			Scenes.Make("FirePoint_" + i, trap.transform, null, 0, i);
		trap.ArrowTrap_Awareness_Radios = 6;
		trap.fireRate = 2;
		trap.ArrowTrailPrefab = Prefab("TrapArrow", "TrapArrowTip");
		Play.Frames(2);
		// Each volley spawns one trail per FirePoint_1 to FirePoint_3: 3 at once, 6 after the 0.5
		// s interval, and one sound per volley.
		Assert.Equal(3, Counted.made);
		Play.Seconds(0.6f);
		Assert.Equal(6, Counted.made);
		trap.fireRate = 0;
		Play.Seconds(0.3f);
		Assert.Equal(Counted.made / 3, trap.GetComponent<AudioSource>().oneShots);
	}

	[Fact]
	public void TrapArrowsAndRocksFlyAtTheirTrapsSpeedHitThePlayerAndGo()
	{
		Transform arrow = Prefab("TrapArrow", "TrapArrowTip");
		Scenes.Script<MoveTrapArrowTrail>(arrow.gameObject);
		Scenes.Script<Trap_AttackTrigger>(Scenes.Get("TrapArrowTip"));
		Transform rock = Prefab("Rock", "RockTip");
		Scenes.Script<MoveTrapFallingRockTrail>(rock.gameObject);
		var arrowTrap = (Trap_Script)Add("Trap_Script", 10);
		arrowTrap.tag = "ArrowTrap";
		arrowTrap.ArrowMoveSpeed = 6;
		arrowTrap.DestroyArrowAfter = 1;
		var rockTrap = (Trap_Script)Add("Trap_Script", 20, 10);
		rockTrap.tag = "FallingRock";
		rockTrap.ArrowMoveSpeed = 3;
		rockTrap.DestroyArrowAfter = 2;
		Play.Frames(1);
		// Rotated 180 degrees the arrow travels toward -x; rotated -90 degrees the rock travels
		// toward -y.
		GameObject flying = UnityEngine.Object.Instantiate(arrow, new Vector3(10, 0, 0), Quaternion.Euler(0, 0, 180)).gameObject;
		GameObject falling = UnityEngine.Object.Instantiate(rock, new Vector3(20, 10, 0), Quaternion.Euler(0, 0, -90)).gameObject;
		Play.Frames(30);
		// At 1/60 s per frame, the arrow moves 30 * 6 / 60 = 3 to x 7 and the rock 30 * 3 / 60 =
		// 1.5 to y 8.5. Each uses its own trap's ArrowMoveSpeed.
		Assert.Equal(10 - 30 * arrowTrap.ArrowMoveSpeed / 60f, flying.transform.position.x, 3);
		Assert.Equal(10 - 30 * rockTrap.ArrowMoveSpeed / 60f, falling.transform.position.y, 3);
		// At about 1.1 s the arrow has passed its 1 s DestroyArrowAfter and is gone; the rock's 2
		// s has not yet passed.
		Play.Seconds(0.6f);
		Assert.True(flying == null);
		Assert.True(falling != null);
		flying = UnityEngine.Object.Instantiate(arrow, new Vector3(10, 0, 0), Quaternion.identity).gameObject;
		Play.Frames(1);
		Collider2D tip = flying.transform.FindChild("TrapArrowTip").GetComponent<Collider2D>();
		// The tip deals nothing to GroundCheck and Trap_DamageAmount to Player, and the arrow is
		// removed one frame later.
		Engine.Touch(tip, Play.Box("GroundCheck"));
		Assert.Equal(Player.MaxHealth, Player.CurrentHealth);
		Engine.Touch(tip, Play.Box("Player"));
		Assert.Equal(Player.MaxHealth - Master.Trap_DamageAmount, Player.CurrentHealth);
		Play.Frames(1);
		Assert.True(flying == null);
	}

	[Fact]
	public void AFallingPlatformFallsAfterItsDelayOnlyForTheFeet()
	{
		GameObject platform = Scenes.Make("FallingPlatform", null, null, 0, -2);
		Rigidbody2D body = platform.AddComponent<Rigidbody2D>();
		body.isKinematic = true;
		Collider2D box = Scenes.Box(platform, false);
		Scenes.Script<FallingPlatform>(platform);
		// Feet hangs below the player with the Player_FallingPlatfrom_Trigger tag. Only its touch
		// starts the fall; the Player box touching leaves the platform kinematic even after
		// FallDelay + 0.1 s.
		Collider2D feet = Scenes.Box(Scenes.Make("Feet", Scenes.Get("Player").transform, "Player_FallingPlatfrom_Trigger", 0, -0.6f), false);
		Play.Frames(1);
		Engine.Touch(Play.Box("Player"), box);
		Play.Seconds(Master.FallDelay + 0.1f);
		Assert.True(body.isKinematic);
		Engine.Touch(feet, box);
		// After the feet touch it is still kinematic 0.1 s before FallDelay and falls once
		// FallDelay has passed, with its box turned into a trigger.
		Play.Seconds(Master.FallDelay - 0.1f);
		Assert.True(body.isKinematic);
		Play.Seconds(0.1f);
		Assert.False(body.isKinematic);
		Assert.True(box.isTrigger);
	}

	[Fact]
	public void FadingAndFlashingPlatformsCycleOverTheirDurations()
	{
		GameObject fading = Scenes.Make("Fading");
		SpriteRenderer fade = fading.AddComponent<SpriteRenderer>();
		Fading_Platform fader = Scenes.Script<Fading_Platform>(fading);
		fader.ShownDuration = 1;
		fader.HiddenDuration = 0.5f;
		fader.MaxTransparency = 1;
		fader.MinTransparency = 0.2f;
		GameObject flashing = Scenes.Make("Flashing");
		SpriteRenderer flash = flashing.AddComponent<SpriteRenderer>();
		Flashing_Platform flasher = Scenes.Script<Flashing_Platform>(flashing);
		flasher.Platform = flashing;
		flasher.PlatformCollider = Scenes.Make("FlashingCollider", flashing.transform);
		flasher.ShownDuration = 1;
		flasher.AlretDuration = 0.5f;
		flasher.HiddenDuration = 0.5f;
		flasher.MinTransparency = 1;
		flasher.MidTransparency = 0.5f;
		flasher.MaxTransparency = 0.1f;
		Play.Frames(2);
		// The fader starts black and opaque, is white at alpha 0.2 after ShownDuration 1 s, and is
		// back after HiddenDuration 0.5 s.
		Assert.Equal(new Color(0, 0, 0, 1), fade.color);
		// The flasher runs a 2 s cycle: alpha 1 with the collider on, MidTransparency 0.5 after 1
		// s, MaxTransparency 0.1 with the collider off after 0.5 s more, then back to 1.
		Assert.Equal(1, flash.color.a);
		Assert.True(flasher.PlatformCollider.activeSelf);
		Play.Seconds(1);
		Assert.Equal(new Color(1, 1, 1, 0.2f), fade.color);
		Assert.Equal(0.5f, flash.color.a);
		Assert.True(flasher.PlatformCollider.activeSelf);
		Play.Seconds(0.5f);
		Assert.Equal(new Color(0, 0, 0, 1), fade.color);
		Assert.Equal(0.1f, flash.color.a);
		Assert.False(flasher.PlatformCollider.activeSelf);
		Play.Seconds(0.5f);
		Assert.Equal(1, flash.color.a);
		Assert.True(flasher.PlatformCollider.activeSelf);
	}

	[Fact]
	public void AHoldingPlatformCarriesThePlayerUntilItLeaves()
	{
		GameObject lift = Scenes.Make("Lift", null, null, 2, -1);
		GameObject top = Scenes.Make("LiftTop", lift.transform, null, 0, 0.5f);
		Scenes.Box(top, true);
		Scenes.Script<HoldPlayer>(top);
		Play.Frames(1);
		// Touching the top parents the player to the lift, so raising the lift by 4 carries the
		// player from the origin to (0, 4, 0). After leaving, the player stays put when the lift
		// moves back.
		Engine.Touch(Play.Box("Player"), top.GetComponent<Collider2D>());
		Assert.Same(lift.transform, Scenes.Get("Player").transform.parent);
		lift.transform.position = new Vector3(2, 3, 0);
		Assert.Equal(new Vector3(0, 4, 0), Scenes.Get("Player").transform.position);
		Engine.Leave(Play.Box("Player"), top.GetComponent<Collider2D>());
		Assert.Null(Scenes.Get("Player").transform.parent);
		lift.transform.position = new Vector3(2, -1, 0);
		Assert.Equal(new Vector3(0, 4, 0), Scenes.Get("Player").transform.position);
	}

	[Fact]
	public void ARotatingObjectTurnsBySpeedPerSecond()
	{
		Rotating_Script spinner = Scenes.Script<Rotating_Script>(Scenes.Make("Spinner"));
		Play.Frames(1);
		Quaternion start = spinner.transform.rotation;
		Play.Seconds(1);
		// Rotating Vector3.right by the change over 1 s gives the cos and sin of speed degrees,
		// e.g. (0, 1) for speed 90, checked to 2 places.
		double angle = spinner.speed * Math.PI / 180;
		Vector3 turned = Quaternion.Inverse(start) * spinner.transform.rotation * Vector3.right;
		Assert.Equal((float)Math.Cos(angle), turned.x, 2);
		Assert.Equal((float)Math.Sin(angle), turned.y, 2);
	}

	[Fact]
	public void TheCameraFollowsAndBackgroundsMoveByTheirDepth()
	{
		GameObject far = Scenes.Make("Far");
		far.transform.position = new Vector3(0, 0, 5);
		GameObject near = Scenes.Make("Near");
		near.transform.position = new Vector3(0, 0, -2);
		Scenes.Script<Parallaxing>(Scenes.Make("Parallax")).backgrounds = new[] { far.transform, near.transform };
		Play.Frames(2);
		Transform camera = Scenes.Get("Main Camera").transform;
		// The camera keeps an offset of (1.8, 1.2, -10) from the player, so a player at x 1 puts
		// it at x 2.8. The far background (z 5) then shifts right and the near one (z -2) shifts
		// left.
		Assert.Equal(Scenes.Get("Player").transform.position + new Vector3(1.8f, 1.2f, -10), camera.position);
		PlayerAt(1);
		Play.Frames(2);
		Assert.Equal(new Vector3(2.8f, 1.2f, -10), camera.position);
		Assert.True(far.transform.position.x > 0);
		Assert.True(near.transform.position.x < 0);
	}

	[Fact]
	public void AZoomAreaZoomsInAndLeavingZoomsOut()
	{
		Play.Do("touch", "Zoom Area");
		Assert.Equal(3, Camera.main.orthographicSize);
		Play.Do("leave", "Zoom Area");
		Assert.Equal(5.663404f, Camera.main.orthographicSize);
	}

	[Fact]
	public void ABackgroundChangerAndASign()
	{
		GameObject background = Scenes.Make("Background");
		background.AddComponent<SpriteRenderer>();
		GameObject changer = Scenes.Make("Changer");
		Scenes.Box(changer, true);
		ChangeBackground change = Scenes.Script<ChangeBackground>(changer);
		change.Background = background;
		change.ImageToChange = new Sprite();
		GameObject sign = Scenes.Make("Sign");
		Scenes.Box(sign, true);
		Sign_Script board = Scenes.Script<Sign_Script>(sign);
		board.Bord = Scenes.Make("Board");
		board.Bord.SetActive(false);
		board.Message_text = Scenes.Make("BoardText").AddComponent<Text>();
		board.Message = "Jump twice";
		Play.Frames(1);
		Engine.Touch(Play.Box("Player"), changer.GetComponent<Collider2D>());
		Assert.Same(change.ImageToChange, background.GetComponent<SpriteRenderer>().sprite);
		Engine.Touch(Play.Box("Player"), sign.GetComponent<Collider2D>());
		Play.Frames(3);
		Assert.True(board.Bord.activeSelf);
		Assert.Equal(board.Message, board.Message_text.text);
		Engine.Leave(Play.Box("Player"), sign.GetComponent<Collider2D>());
		Assert.False(board.Bord.activeSelf);
	}

	[Fact]
	public void MusicLoopsAndEffectsRemoveThemselves()
	{
		backMusic music = Scenes.Script<backMusic>(Scenes.Make("Music"));
		// 4410 samples at 44100 Hz make a 0.1 s mono clip, which must end up as the source's
		// looping, playing clip.
		music.BackgroundMusic = AudioClip.Create("Theme", 4410, 1, 44100, false);
		GameObject timed = Scenes.Make("Timed");
		Scenes.Script<Destroy_Object_After_Time_Delay>(timed).delay = 1;
		GameObject animated = Scenes.Make("Animated");
		animated.AddComponent<Animator>();
		Scenes.Script<Destroy_Object_After_Animation_Complete>(animated).delay = 0.5f;
		Play.Frames(1);
		// Time line: at 0.4 s both objects remain, at 0.5 s the animated one with delay 0.5 is
		// gone, and at 1.0 s the timed one with delay 1 is gone.
		Play.Seconds(0.4f);
		AudioSource source = music.GetComponent<AudioSource>();
		Assert.Same(music.BackgroundMusic, source.clip);
		Assert.True(source.loop);
		Assert.True(source.isPlaying);
		Assert.True(animated != null);
		Play.Seconds(0.1f);
		Assert.True(animated == null);
		Assert.True(timed != null);
		Play.Seconds(0.5f);
		Assert.True(timed == null);
	}
}
