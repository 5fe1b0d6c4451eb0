/*
 * Plays level 4 through Play and checks the player's movement, jumps, wall slides and touch-device
 * input, what each pickup does, checkpoints, damage with its delay, death with and without skulls
 * left, and the running-out clock. Each test starts with Play.NewGame; collisions come from the
 * touch and leave commands, input from the axis and press commands, and extra walls or pickups are
 * built with Scenes before frames run. Speeds are read from the player's Rigidbody2D, and time
 * passes only through Play.Frames and Play.Seconds at 60 frames a second.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PlayerTests
{
	static Rigidbody2D Body { get { return Play.Get<Rigidbody2D>("Player"); } }

	// Runs frames until the next fixed step has changed the player's speed.
	static void NextFixedStep()
	{
		Vector2 before = Body.velocity;
		// At most three frames are run, so a speed that never changes cannot loop forever; the
		// comparison is the vector's tolerant equality, so a change under 1e-5 counts as none.
		for (int i = 0; i < 3 && Body.velocity == before; i++)
			Play.Frames(1);
	}

	[Fact]
	public void TheAxisTurnsAndPushesThePlayer()
	{
		Play.NewGame();
		Play.Do("axis", "Horizontal -1");
		Play.Frames(3);
		// Facing left flips only the sign of x in the 1.2 scale.
		Assert.Equal(new Vector3(-1.2f, 1.2f, 1.2f), Player.transform.localScale);
		Assert.False(Player.IsFacingRight);
		Assert.True(Body.velocity.x < 0);
		Assert.Contains("facing left | velocity (-", Program.Status());
		Play.Do("axis", "Horizontal 1");
		Play.Frames(10);
		Assert.Equal(new Vector3(1.2f, 1.2f, 1.2f), Player.transform.localScale);
		Assert.True(Player.IsFacingRight);
		Assert.True(Body.velocity.x > 0);
	}

	[Fact]
	public void SpeedIsClampedAndDampedEachFixedStep()
	{
		Play.NewGame();
		Body.velocity = new Vector2(100, 3);
		NextFixedStep();
		// A push to 100 comes out at 56.25, y untouched at 3; the next step multiplies by 0.75 to
		// 42.1875, and -100 is limited the same way to -56.25.
		Assert.Equal(56.25f, Body.velocity.x, 3);
		Assert.Equal(3, Body.velocity.y);
		NextFixedStep();
		Assert.Equal(42.1875f, Body.velocity.x, 3);
		Body.velocity = new Vector2(-100, 0);
		NextFixedStep();
		Assert.Equal(-56.25f, Body.velocity.x, 3);
	}

	[Fact]
	public void JumpOnTheGroundArmsOneAirJump()
	{
		Play.NewGame();
		Play.Do("touch", "Ground by GroundCheck");
		Assert.True(Player.grounded);
		Play.Do("press", "Jump");
		float jump = Body.velocity.y;
		Assert.True(jump > 0);
		Assert.True(Player.CanDubleJump);
		Play.Do("leave", "Ground by GroundCheck");
		Assert.False(Player.grounded);
		Play.Do("press", "Jump");
		// The air jump doubles the upward speed of the ground jump and uses up the armed jump, so
		// a third press changes nothing.
		Assert.Equal(2 * jump, Body.velocity.y, 3);
		Assert.False(Player.CanDubleJump);
		Play.Do("press", "Jump");
		Assert.Equal(2 * jump, Body.velocity.y, 3);
	}

	[Fact]
	public void AgainstAWallOnTheFacingSideThePlayerSlidesAndJumpsOff()
	{
		Play.NewGame();
		GameObject wall = Scenes.Make("Wall", null, null, 1, 0);
		wall.layer = Scenes.WallLayer;
		// The wall stands to the player's right, so sliding starts only once the player turns to
		// face it.
		Scenes.Box(wall, false);
		Play.Do("axis", "Horizontal -1");
		Play.Frames(2);
		Assert.False(Player.wallSliding);
		Play.Do("axis", "Horizontal 1");
		Play.Frames(2);
		Assert.True(Player.wallSliding);
		Assert.Equal(-0.7f, Body.velocity.y, 3);
		float x = Body.velocity.x;
		Play.Do("press", "Jump");
		Assert.True(Body.velocity.y > 0);
		// Jumping off the wall throws the player up and at least 10 units a second further left.
		Assert.True(Body.velocity.x < x - 10);
	}

	[Fact]
	public void AWallHoldsThePlayerOnlyWhilePushedAndLetsGoOnceItWalksAwayOnTheGround()
	{
		Play.NewGame();
		Play.Do("axis", "Horizontal -1");
		Play.Frames(1);
		Play.Do("axis", "Horizontal 0");
		GameObject wall = Scenes.Make("Wall", null, null, -1, 0);
		wall.layer = Scenes.WallLayer;
		Scenes.Box(wall, false);
		// With no input, a wall on the facing side does not hold the player, on a desktop or on a
		// handheld device.
		Play.Frames(2);
		Assert.False(Player.wallSliding);
		SystemInfo.deviceType = DeviceType.Handheld;
		Play.Frames(2);
		Assert.False(Player.wallSliding);
		Play.Do("axis", "Horizontal -1");
		Play.Frames(1);
		Assert.True(Player.wallSliding);
		Play.Do("touch", "Ground by GroundCheck");
		// Pushing away while on the ground releases the wall, and the jump that follows is a
		// normal upward one.
		Play.Do("axis", "Horizontal 1");
		Play.Frames(1);
		Assert.False(Player.wallSliding);
		Play.Do("press", "Jump");
		Assert.True(Body.velocity.y > 0);
	}

	[Fact]
	public void OnATouchDeviceTheSameComesFromCnControls()
	{
		Play.NewGame();
		// On a handheld device axis and jump come from CnControls, giving the same turn, speed and
		// armed air jump.
		SystemInfo.deviceType = DeviceType.Handheld;
		Play.Do("touch", "Ground by GroundCheck");
		Play.Do("axis", "Horizontal -1");
		Play.Frames(3);
		Assert.False(Player.IsFacingRight);
		Assert.True(Body.velocity.x < 0);
		Play.Do("press", "Jump");
		Assert.True(Body.velocity.y > 0);
		Assert.True(Player.CanDubleJump);
	}

	[Fact]
	public void ACoinAddsItsValueWithAPopupAndIsTaken()
	{
		Play.NewGame();
		Play.Do("touch", "Coin");
		Assert.Equal(Master.CoinValue, Master.Score);
		Assert.Equal(Master.CoinValue.ToString(), Master.PopText_Coin.text);
		Assert.True(Play.Shown("PopText"));
		Assert.True(Scenes.Get("Coin") == null);
		// The taken coin cannot be touched again, so the score does not rise twice.
		Assert.Equal("nothing to touch: Coin", Play.Log(() => Play.Do("touch", "Coin")).Trim());
		Assert.Equal(Master.CoinValue, Master.Score);
		// 0.3 s is 18 frames, after which the popup is hidden.
		Play.Seconds(0.3f);
		Assert.False(Play.Shown("PopText"));
	}

	[Fact]
	public void ALifeIsLeftAtFullHealthAndHealthIsClamped()
	{
		Play.NewGame();
		// A second Life is built so one is still there for the last touch after the first is
		// taken.
		Scenes.Box(Scenes.Make("Life2", null, "Life", 40, 0), true);
		// At full health the Life is left in place and health stays at 5.
		Play.Do("touch", "Life");
		Assert.Equal(5, Player.CurrentHealth);
		Assert.True(Scenes.Get("Life") != null);
		Player.CurrentHealth = 3;
		Play.Do("touch", "Life");
		Assert.Equal(3 + Master.HealthValue, Player.CurrentHealth);
		Assert.True(Scenes.Get("Life") == null);
		Master.HealthValue = 3;
		Play.Do("touch", "Life");
		// Three more health from 3 plus the earlier gain would overshoot, so health stops at the
		// maximum.
		Assert.Equal(Player.MaxHealth, Player.CurrentHealth);
	}

	[Fact]
	public void AClockAddsTimeWithANoticeForThreeSeconds()
	{
		Play.NewGame();
		float before = Master.LevelTime;
		Play.Do("touch", "Clock");
		// The touch also runs one frame of the countdown, hence the 1/60 s taken off.
		Assert.Equal(before + Master.ClockValue - 1 / 60f, Master.LevelTime, 3);
		Assert.True(Play.Shown("AddedTimeNotice"));
		Play.Seconds(2.9f);
		Assert.True(Play.Shown("AddedTimeNotice"));
		// 2.9 s is 174 frames and 0.1 s six more, so the notice is up for three seconds.
		Play.Seconds(0.1f);
		Assert.False(Play.Shown("AddedTimeNotice"));
	}

	[Fact]
	public void ASkullIsAddedAndSaved()
	{
		Play.NewGame();
		Play.Do("touch", "Skull");
		Assert.Equal(5, Master.CurrentSkullsNumber);
		Assert.Equal(5, PlayerPrefs.GetInt("SkullNumber"));
		Assert.True(Scenes.Get("Skull") == null);
	}

	[Fact]
	public void AnArrowPatchFillsUpToTheMaximumOrIsFull()
	{
		Play.NewGame();
		Scenes.Box(Scenes.Make("ArrowPatch2", null, "ArrowPatch", 40, 0), true);
		Play.Do("touch", "ArrowPatch");
		// With arrows full the patch only shows Full and stays to be taken later.
		Assert.Equal("Full", Master.PopText_Coin.text);
		Assert.True(Play.Shown("PopText"));
		Assert.True(Scenes.Get("ArrowPatch") != null);
		Master.CurrentArrowsNumber = 2;
		Play.Do("touch", "ArrowPatch");
		Assert.Equal(2 + Master.ArrowPatch_Value, Master.CurrentArrowsNumber);
		Assert.True(Scenes.Get("ArrowPatch") == null);
		Master.CurrentArrowsNumber = 9;
		Play.Do("touch", "ArrowPatch");
		// From 9 arrows the patch fills only up to the maximum.
		Assert.Equal(Master.MaxArrowsNumber, Master.CurrentArrowsNumber);
	}

	[Fact]
	public void SuperMakesThePlayerInvincibleWithACountdown()
	{
		Play.NewGame();
		Play.Do("touch", "Super");
		Assert.True(Player.invincible);
		Assert.True(Player.IsSupper);
		Assert.True(Play.Shown("SuperNotice"));
		Play.Seconds(1);
		// After one second the countdown shows the remaining super time, rounded.
		Assert.Equal(Mathf.RoundToInt(Master.SuperTime - 1).ToString(), Player.SuperTime_Text.text);
		Play.Do("touch", "Spikes");
		// Spikes do no harm while the super state lasts.
		Assert.Equal(Player.MaxHealth, Player.CurrentHealth);
		Play.Seconds(Master.SuperTime - 1);
		Assert.False(Player.invincible);
		Assert.False(Play.Shown("SuperNotice"));
	}

	[Fact]
	public void ACheckpointSavesOnceAndTheLevelRestartsThere()
	{
		Play.NewGame();
		// A coin first makes the saved score differ from zero.
		Play.Do("touch", "Coin");
		Play.Do("touch", "CheckPoint");
		Assert.Same(Player.CheckPoint_ActiveImage, Play.Get<SpriteRenderer>("CheckPoint").sprite);
		Assert.True(Play.Shown("CheckPointNotice"));
		Assert.Equal(1, PlayerPrefs.GetInt("CheckPoint_Active"));
		Vector3 place = Scenes.Get("CheckPoint").transform.position;
		Assert.Equal(place.x, PlayerPrefs.GetFloat("CheckPoint_Position.x"));
		Assert.Equal(Master.Score, PlayerPrefs.GetInt("CheckPoint_Scroe"));
		float time = PlayerPrefs.GetFloat("CheckPoint_Time");
		Assert.Equal(Master.LevelTime, time, 1);
		int score = Master.Score;
		Master.Score += 10;
		Play.Do("touch", "CheckPoint");
		// A second touch does not save again, so the score added after the first touch is not
		// stored.
		Assert.Equal(score, PlayerPrefs.GetInt("CheckPoint_Scroe"));
		Play.Reload(4);
		Assert.Equal(place, Player.transform.position);
		Assert.Equal(score, Master.Score);
		// Reloading the level puts back the saved place, score and time, the time to one decimal.
		Assert.Equal(time, Master.LevelTime, 1);
	}

	[Fact]
	public void WithoutTheCheckpointFlagTheSavedPlaceIsDeleted()
	{
		Play.NewGame();
		PlayerPrefs.SetFloat("CheckPoint_Position.x", 9);
		Play.Reload(4);
		// A saved place without the checkpoint flag is deleted on load, and the score starts from
		// 0.
		Assert.False(PlayerPrefs.HasKey("CheckPoint_Position.x"));
		Assert.Equal(0, Master.Score);
	}

	[Fact]
	public void DamageHurtsFlashesKnocksBackAndGivesADelay()
	{
		Play.NewGame();
		Play.Do("touch", "Spikes");
		Assert.Equal(Player.MaxHealth - Master.Spiks_DamageAmount, Player.CurrentHealth);
		Assert.True(Play.Get<Animation>("Player").IsPlaying("Hurt_RedFlash"));
		Assert.True(Body.velocity.y > 0);
		Assert.True(Player.invincible);
		Play.Do("leave", "Spikes");
		Play.Do("touch", "Spikes");
		// Touching the spikes again during the damage delay does not hurt.
		Assert.Equal(Player.MaxHealth - Master.Spiks_DamageAmount, Player.CurrentHealth);
		Play.Seconds(Player.HealthDamage_Delay);
		Assert.False(Player.invincible);
		Play.Do("touch", "Enemy3");
		// Once the delay has passed, the enemy's damage adds to the spikes' damage.
		Assert.Equal(Player.MaxHealth - Master.Spiks_DamageAmount - Master.Enemy_3_Damage_Amount, Player.CurrentHealth);
	}

	[Fact]
	public void DyingWithSkullsLeftSpendsOneAndReloads()
	{
		Play.NewGame();
		GameObject first = Scenes.Get("Player");
		Play.Do("touch", "Instant Death Objects");
		// Death spends one of the four skulls and reloads level 4 with a new player object.
		Assert.Equal(3, PlayerPrefs.GetInt("SkullNumber"));
		Assert.Equal(4, Application.loadedLevel);
		Assert.NotSame(first, Scenes.Get("Player"));
		Assert.Equal("X 3", Master.Sulls_NumberText.text);
	}

	[Fact]
	public void DyingWithTheLastSkullShowsTheDeathPanelAndResets()
	{
		Play.NewGame();
		PlayerPrefs.SetInt("SkullNumber", 1);
		PlayerPrefs.SetInt("CheckPoint_Active", 1);
		Play.Reload(4);
		GameObject player = Scenes.Get("Player");
		Play.Do("touch", "Instant Death Objects");
		Play.Frames(1);
		Assert.True(Play.Shown("DeathPanel"));
		// With the last skull gone the level is not reloaded, the same player stays, and the skull
		// count and checkpoint flag are reset.
		Assert.Same(player, Scenes.Get("Player"));
		Assert.Equal(Master.LevelSkullNumber, PlayerPrefs.GetInt("SkullNumber"));
		Assert.Equal(0, PlayerPrefs.GetInt("CheckPoint_Active"));
	}

	[Fact]
	public void TheClockWarnsTwiceAndKillsAtZero()
	{
		Play.NewGame();
		Master.LevelTime = 15;
		Play.Frames(1);
		Assert.True(Play.Shown("TimeWarning"));
		Assert.False(Play.Shown("TimeWarning2"));
		Master.LevelTime = 8;
		Play.Frames(1);
		// At 8 seconds the second warning shows and the player's audio switches to the times-up
		// clip.
		Assert.True(Play.Shown("TimeWarning2"));
		Assert.Same(Master.TimesUp_Audio, Play.Get<AudioSource>("Player").clip);
		Master.LevelTime = 0;
		Play.Frames(1);
		// At zero the clock kills the player, which spends a skull.
		Assert.Equal(3, PlayerPrefs.GetInt("SkullNumber"));
	}
}
