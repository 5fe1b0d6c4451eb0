/*
 * Tests for the sword and the bow, driven through the Play harness. Each test starts a new game
 * with Play.NewGame and presses, clicks or touches named scene objects. It advances time with
 * Play.Seconds or Play.Frames, then checks enemy health, score, arrow count, animation flags and
 * which weapon is selected. Swing and Shoot wrap the input sequences the tests share.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class WeaponTests
{
	/// <summary>
	/// Reads the health component on Enemy3Health on every access, so it still finds that object
	/// after a test changes it, such as the retag to Enemy_11.
	/// </summary>
	static Player_Damage_Enmey Enemy { get { return Play.Get<Player_Damage_Enmey>("Enemy3Health"); } }

	static void Swing(string button, string target)
	{
		Play.Do("press", button);
		Play.Do("touch", target + " by AttackTrigger");
		// 0.35 s covers the whole swing: the first test shows the trigger still on at 0.25 s and
		// off by 0.35 s. The leave and any following Swing therefore come after the swing ends.
		Play.Seconds(0.35f);
		Play.Do("leave", target + " by AttackTrigger");
	}

	static GameObject Shoot()
	{
		Play.Do("press", "f");
		// GameObject.Find returns an active object with this name, or null when there is none.
		// With several arrows alive it may not be the new one, so tests clear older arrows before
		// shooting again.
		return GameObject.Find("Arrow(Clone)");
	}

	[Fact]
	public void TheSwordSwingsForAMomentAndDamagesTheEnemyInIt()
	{
		Play.NewGame();
		Collider2D trigger = Play.Box("AttackTrigger");
		Assert.False(trigger.enabled);
		Play.Do("press", "f");
		Assert.True(trigger.enabled);
		Assert.True(Play.Get<Animator>("Sword").GetBool("Sword_Attacking"));
		Play.Do("touch", "Enemy_3 by AttackTrigger");
		Assert.Equal(Enemy.MaxHealth - Play.Get<AttackTrigger>("AttackTrigger").Damage_To_Enemy3_Value, Enemy.CurrentHealth);
		Play.Seconds(0.25f);
		Assert.True(trigger.enabled);
		Play.Seconds(0.1f);
		Assert.False(trigger.enabled);
		Assert.False(Play.Get<Animator>("Sword").GetBool("Sword_Attacking"));
	}

	[Fact]
	public void TheSwordSparesTriggersAndEnemy11AndAnswersTheTouchButton()
	{
		Play.NewGame();
		// Enemy3Sense carries the Enemy_3 tag on a box made with true, and Enemy11Health carries
		// the Enemy_11 tag; the sword must leave both at full health.
		Scenes.Box(Scenes.Make("Enemy3Sense", Scenes.Get("Enemy3").transform, "Enemy_3"), true);
		GameObject other = Scenes.Make("Enemy11", null, null, 50, 0);
		other.AddComponent<Animation>();
		GameObject otherHealth = Scenes.Make("Enemy11Health", other.transform, "Enemy_11");
		Scenes.Box(otherHealth, false);
		Scenes.Script<Player_Damage_Enmey>(otherHealth);
		Play.Frames(1);
		Swing("f", "Enemy3Sense");
		Swing("f", "Enemy11Health");
		Assert.Equal(Enemy.MaxHealth, Enemy.CurrentHealth);
		Assert.Equal(otherHealth.GetComponent<Player_Damage_Enmey>().MaxHealth, otherHealth.GetComponent<Player_Damage_Enmey>().CurrentHealth);
		SystemInfo.deviceType = DeviceType.Handheld;
		Play.Do("press", "f");
		Assert.False(Play.Box("AttackTrigger").enabled);
		Play.Do("press", "AttackButton");
		Assert.True(Play.Box("AttackTrigger").enabled);
	}

	[Fact]
	public void TheBowShootsAnArrowThatFliesHitsAndIsGone()
	{
		Play.NewGame();
		Play.Do("click", "SwitchWeapon");
		Assert.False(Player.IsUsingSword);
		Assert.Same(Player.Arrow_ButtonImage, Play.Get<Image>("SwitchButton").sprite);
		Arrow_WeaponScript bow = Play.Get<Arrow_WeaponScript>("Bow");
		GameObject arrow = Shoot();
		Assert.True(arrow != null);
		Assert.Equal(Scenes.Get("ArrowFirePointRight").transform.position, arrow.transform.position);
		Assert.Equal(Master.MaxArrowsNumber - 1, Master.CurrentArrowsNumber);
		Assert.True(bow.attacking);
		float x = arrow.transform.position.x;
		Play.Frames(30);
		// The expected step treats each frame as 1/60 s: 30 frames make 0.5 s, so with
		// ArrowMoveSpeed 10 the arrow moves 5 units.
		Assert.Equal(x + 30 * bow.ArrowMoveSpeed / 60f, arrow.transform.position.x, 3);
		Play.Seconds(0.3f);
		Assert.False(bow.attacking);
		// Time since the shot is now 0.5 + 0.3 + (DestroyArrowAfter - 0.5) = DestroyArrowAfter +
		// 0.3 s, past the arrow's lifetime.
		Play.Seconds(bow.DestroyArrowAfter - 0.5f);
		Assert.True(arrow == null);
		arrow = Shoot();
		Play.Do("touch", "Enemy_3 by ArrowTrigger");
		Assert.Equal(Enemy.MaxHealth - Play.Get<ArrowAttackTrigger>("ArrowTrigger").ArrowDamage_To_Enemy3, Enemy.CurrentHealth);
		// Object.Destroy takes effect at the end of the frame, so the hit arrow is checked one
		// frame later.
		Play.Frames(1);
		Assert.True(arrow == null);
	}

	[Fact]
	public void AnArrowKillsAnEnemy11ForItsScore()
	{
		Play.NewGame();
		Scenes.Get("Enemy3Health").tag = "Enemy_11";
		// Health equals one Enemy_11 arrow hit, so a single arrow must bring it to exactly zero.
		Enemy.CurrentHealth = Play.Get<ArrowAttackTrigger>("ArrowTrigger").ArrowDamage_To_Enemy11;
		Play.Do("click", "SwitchWeapon");
		GameObject arrow = Shoot();
		Play.Do("touch", "Enemy_11 by ArrowTrigger");
		Assert.True(arrow == null);
		Assert.Equal(0, Enemy.CurrentHealth);
		Assert.Equal(Master.KillEnemy_11_Value, Master.Score);
	}

	[Fact]
	public void TheBowKeepsItsRateShootsTheFacingWayAndGivesUpWhenEmpty()
	{
		Play.NewGame();
		Play.Do("click", "SwitchWeapon");
		Shoot();
		Shoot();
		Assert.Equal(Master.MaxArrowsNumber - 1, Master.CurrentArrowsNumber);
		Play.Seconds(1 / Play.Get<Arrow_WeaponScript>("Bow").fireRate);
		// Removes the first arrow so that Shoot's name lookup returns the arrow fired facing left.
		Object.Destroy(GameObject.Find("Arrow(Clone)"));
		Play.Do("axis", "Horizontal -1");
		Play.Frames(1);
		GameObject arrow = Shoot();
		Assert.Equal(Master.MaxArrowsNumber - 2, Master.CurrentArrowsNumber);
		float x = arrow.transform.position.x;
		Assert.True(x < Player.transform.position.x);
		Play.Frames(10);
		Assert.True(arrow.transform.position.x < x);
		Play.Seconds(1);
		// Spending the last arrow must leave zero arrows and switch the player back to the sword
		// and its button image.
		Master.CurrentArrowsNumber = 1;
		Shoot();
		Assert.Equal(0, Master.CurrentArrowsNumber);
		Assert.True(Player.IsUsingSword);
		Assert.Same(Player.Sword_ButtonImage, Play.Get<Image>("SwitchButton").sprite);
	}

	[Fact]
	public void SwordHitsKillTheEnemyForItsScore()
	{
		Play.NewGame();
		Swing("f", "Enemy3Health");
		Assert.True(Play.Get<Animation>("Enemy3").IsPlaying("Hurt_RedFlash"));
		Swing("f", "Enemy3Health");
		Assert.True(Enemy.CurrentHealth <= 0);
		Assert.Equal(new Vector3(9999, 9999, 9999), Scenes.Get("Enemy3").transform.position);
		Assert.Equal(Master.KillEnemy_3_Value, Master.Score);
		Assert.Equal(Master.KillEnemy_3_Value.ToString(), Master.PopText_Coin.text);
	}

	[Fact]
	public void TheBoomAppearsOnceAndTheEnemyGoesAfterTheHitSound()
	{
		Play.NewGame();
		Enemy.CurrentHealth = 0;
		Play.Frames(1);
		GameObject boom = GameObject.Find("Boom(Clone)");
		Assert.True(boom != null);
		Object.Destroy(boom);
		Play.Frames(1);
		Assert.True(GameObject.Find("Boom(Clone)") == null);
		Assert.Equal(Master.KillEnemy_3_Value, Master.Score);
		// Enemy3 must outlive the hit sound: it is present 0.1 s before Hit_Audio.length has
		// passed and gone 0.1 s later.
		Play.Seconds(Master.Hit_Audio.length - 0.1f);
		Assert.True(Scenes.Get("Enemy3") != null);
		Play.Seconds(0.1f);
		Assert.True(Scenes.Get("Enemy3") == null);
	}

	[Fact]
	public void TouchingAWeakSpotKillsThatEnemy()
	{
		Play.NewGame();
		Play.Do("touch", "Enemy_1 Defete");
		Assert.Equal(Master.KillEnemy_1_Value, Master.Score);
		Assert.True(Scenes.Get("Enemy1") == null);
	}
}
