/*
 * Plays combat through the inputs a player uses and checks the results on standing grunts: health,
 * state-machine states, knockback, stagger, invulnerability and mana. Mouse0 swings, Mouse1
 * launches, F parries and E dashes. Grunt spawns a grunt beside the hero with its AI off and
 * waits, so only the hero acts. Cast instantiates a scroll from Resources, equips it and fires
 * once with Shift held.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests
{
	static Enemy[] Enemies()
	{
		return System.Array.ConvertAll(Object.FindObjectsOfType(typeof(Enemy)), found => (Enemy)found);
	}

	static Player Hero(GameManager a_gameManager)
	{
		return a_gameManager.ActivePlayers[0].GetComponent<Player>();
	}

	/// <summary>
	/// A grunt standing still a_distance to the hero's right.
	/// </summary>
	static Enemy Grunt(Player a_hero, float a_distance)
	{
		Enemy grunt = EnemyType.ENEMY_Grunt.Spawn(a_hero.transform.position + new Vector3(a_distance, 0.1f, 0f));
		grunt.GetComponent<EnemyAI>().enabled = false;
		Play.Do("wait 0.2");
		return grunt;
	}

	static SpellMovement[] Bolts()
	{
		return System.Array.ConvertAll(Object.FindObjectsOfType(typeof(SpellMovement)), found => (SpellMovement)found);
	}

	/// <summary>
	/// The hero takes up the scroll at a_scroll and casts it once.
	/// </summary>
	static void Cast(Player a_hero, string a_scroll)
	{
		((GameObject)Object.Instantiate(Resources.Load(a_scroll))).GetComponent<Spell>().EquipSpell(a_hero);
		// LeftShift is held only around the click, so the click casts instead of swinging.
		Play.Do("wait 0.1", "down LeftShift", "press Mouse0", "up LeftShift");
	}

	[Fact]
	public void TheHeroBeatsAFightRoomsWavesWithHisWeaponAndItOpens()
	{
		GameManager gameManager = EventTests.StartRunWith("FightRoom");
		Module fightRoom = RunTests.WalkToFightRoom(gameManager);
		Player hero = Hero(gameManager);
		Assert.Equal("Memnon's Razor", hero.EquippedMeleeWeapon.GetWeaponName());
		Play.Do("wait 3");
		// Up to 200 rounds: each puts the hero 2.5 left of the first enemy, faces him right and
		// swings, stopping once the room can be left.
		for (int i = 0; i < 200 && !fightRoom.RoomChangeAllowed(); i++)
		{
			Enemy[] enemies = Enemies();
			if (enemies.Length > 0)
			{
				hero.transform.position = enemies[0].transform.position + Vector3.left * 2.5f;
				hero.Forward = Character.ForwardDirection.FORWARD_Right;
			}
			Play.Do("press Mouse0", "wait 0.3");
		}
		Assert.True(fightRoom.RoomChangeAllowed());
		// The room's reward: a weapon for the next level lies at its loot point.
		Assert.Contains(Object.FindObjectsOfType(typeof(Weapon)), found => ((Weapon)found).transform.root.GetComponent<Player>() == null);
		// A suicide grunt that reaches the hero blows itself up: the hero's kills are the rest.
		Assert.InRange(int.Parse(GameStats.GetKills(0)), 5, 6);
	}

	[Fact]
	public void ACombosSwingsChainUpToItsLengthEachHittingOnceThenItRecovers()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Enemy grunt = Grunt(hero, 4f);
		Play.Do("press Mouse0");
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_MeleeComboOne, hero.StateMachine.CurrentState);
		Play.Do("wait 0.1", "press Mouse0", "wait 0.3");
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_MeleeComboTwo, hero.StateMachine.CurrentState);
		// Two swings have hit, taking the grunt's 200 to 100 at 50 a swing.
		Assert.Equal(100, grunt.CurrentHealth);
		Play.Do("press Mouse0", "wait 0.3", "press Mouse0", "wait 0.3");
		// Memnon's razor swings three times; the fourth press waits out the last swing's recovery.
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_MeleeMandatoryRecoveryThree, hero.StateMachine.CurrentState);
		// Three swings, each landing once, leave 200 - 150 = 50.
		Assert.Equal(50, grunt.CurrentHealth);
		// The last swing pushed the grunt away: the hero follows it.
		hero.transform.position = grunt.transform.position + Vector3.left * 4f;
		Play.Do("wait 1");
		// The fourth press, held over the recovery, starts a new combo whose swing takes the last
		// 50. Unity's == null then reports the destroyed grunt.
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_MeleeComboOne, hero.StateMachine.CurrentState);
		Play.Do("wait 1.5");
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_Idle, hero.StateMachine.CurrentState);
		Assert.True(grunt == null);
	}

	[Fact]
	public void ACombosLastSwingPushesAFoeFartherThanItsFirst()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Enemy grunt = Grunt(hero, 2f);
		grunt.DifficultyLevel = 3;
		float[] pushes = new float[3];
		for (int swing = 0; swing < 3; swing++)
		{
			// The hero is put back 2 left of the grunt before each swing, so every push is
			// measured from the same distance.
			hero.transform.position = grunt.transform.position + Vector3.left * 2f;
			float before = grunt.transform.position.x;
			Play.Do("press Mouse0", "wait 0.6");
			pushes[swing] = grunt.transform.position.x - before;
		}
		// Difficulty 3 gives 300 health, and three swings of 50 leave 150.
		Assert.Equal(150, grunt.CurrentHealth);
		Assert.InRange(pushes[0], 0.5f, 2f);
		Assert.True(pushes[2] > 2f * pushes[0]);
	}

	[Fact]
	public void ALaunchThrowsAFoeUpAHeldOneHitsHarderAndCombosStaggerIt()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Enemy grunt = Grunt(hero, 4f);
		grunt.DifficultyLevel = 3;
		Play.Do("press Mouse1", "wait 0.1");
		Assert.True(grunt.WasLaunched);
		// From 300, a plain launch takes 50 to 55.
		Assert.InRange(grunt.CurrentHealth, 245, 250);
		int health = grunt.CurrentHealth;
		Play.Do("wait 2");
		Assert.False(grunt.WasLaunched);

		// Held for a second the charge is full: twice the blow.
		Play.Do("hold Mouse1 1.2", "wait 0.1");
		Assert.Equal(health - 100, grunt.CurrentHealth);

		Enemy other = Grunt(hero, -4f);
		other.DifficultyLevel = 3;
		hero.Forward = Character.ForwardDirection.FORWARD_Left;
		// Three swings to the left take the second grunt from 300 to 150 without launching or
		// staggering it.
		Play.Do("wait 2", "press Mouse0", "wait 0.3", "press Mouse0", "wait 0.3", "press Mouse0", "wait 0.3");
		Assert.False(other.WasLaunched);
		Assert.False(other.IsStaggered);
		hero.transform.position = other.transform.position + Vector3.right * 4f;
		// Back in reach after the recovery, a fourth swing takes it to 100, and the added stagger
		// now staggers it.
		Play.Do("wait 1.6", "press Mouse0", "wait 0.3");
		Assert.True(other.IsStaggered);
		Assert.Equal(100, other.CurrentHealth);
	}

	[Fact]
	public void AParryStopsAParryableBlowAndStaggersItsStrikerForItsWindowOnly()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Enemy grunt = Grunt(hero, 4f);
		Play.Do("press F");
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_Parry, hero.StateMachine.CurrentState);
		// The blow carries 20 stagger; parried, it does no damage and staggers the grunt instead.
		hero.TakeDamage(grunt, DamageType.DAMAGE_Melee, 50, 20, Vector3.zero, 0f);
		Assert.Equal(600, hero.CurrentHealth);
		Assert.True(grunt.IsStaggered);

		Play.Do("wait 0.4");
		// By 0.4 s the parry window is over, so the same blow lands and takes 600 to 550.
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_Idle, hero.StateMachine.CurrentState);
		hero.TakeDamage(grunt, DamageType.DAMAGE_Melee, 50, 20, Vector3.zero, 0f);
		Assert.Equal(550, hero.CurrentHealth);
	}

	[Fact]
	public void AParryPressedAsTheLastOneEndsLastsItsWholeWindow()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		// The frames from a parry's press to its end.
		Play.Do("press F");
		// frames counts 0.01-second waits while the parry lasts, starting from 2 and capped at 60.
		int frames = 2;
		for (; frames < 60 && hero.StateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_Parry; frames++)
		{
			Play.Do("wait 0.01");
		}
		// The next parry is pressed again in the frame it ends.
		Play.Do("wait 0.5", "press F");
		// From the second press, frames minus three waits bring the test to the step where that
		// parry ends, and the third press falls there.
		for (int i = 3; i < frames; i++)
		{
			Play.Do("wait 0.01");
		}
		Play.Do("press F", "wait 0.2");
		// Still parrying 0.2 s later shows the press at the very end was taken as a new parry.
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_Parry, hero.StateMachine.CurrentState);
	}

	[Fact]
	public void AHeroDroppingThroughAPlatformMidSwingWalksOnceDown()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		hero.transform.position = new Vector3(0f, 3.6f, 0f);
		// The hero starts at y 3.6 and drops with S and Space while the Mouse0 swing is underway;
		// a second later he must be below y 2.
		Play.Do("wait 0.5", "press Mouse0", "press S Space", "wait 1");
		Assert.True(hero.transform.position.y < 2f);
		float x = hero.transform.position.x;
		Play.Do("hold D 0.5");
		// More than 3 units in half a second shows walking works normally after the drop.
		Assert.True(hero.transform.position.x > x + 3f);
	}

	[Fact]
	public void AHeroInsideAFoeWalksAwayFromIt()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Grunt(hero, 0.5f);
		float x = hero.transform.position.x;
		Play.Do("hold A 0.5");
		// With the grunt half a unit away and overlapping him, the hero must still walk more than
		// 3 units left.
		Assert.True(hero.transform.position.x < x - 3f);
	}

	[Fact]
	public void ADashPassesThroughAFoeUntouchable()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Enemy grunt = Grunt(hero, 3f);
		Play.Do("press E");
		hero.TakeDamage(grunt, DamageType.DAMAGE_Melee, 50, 20, Vector3.zero, 0f);
		Play.Do("wait 0.5");
		// The dash carries the hero more than 1 past the grunt 3 to his right, and the blow struck
		// during it does nothing.
		Assert.True(hero.transform.position.x > grunt.transform.position.x + 1f);
		Assert.Equal(600, hero.CurrentHealth);
		Play.Do("hold A 0.5");
		Assert.True(hero.transform.position.x > grunt.transform.position.x);
	}

	[Fact]
	public void ACastSpendsManaItsBoltHitsTheFoeAndManaComesBack()
	{
		GameManager gameManager = Play.StartRun("EightWayAiming", 1);
		Player hero = Hero(gameManager);
		Enemy grunt = Grunt(hero, 8f);
		Cast(hero, "Spells/Spell_Bullet");
		Assert.Equal(75, hero.CurrentMana);
		Play.Do("wait 0.5");
		Assert.Equal(140, grunt.CurrentHealth);
		Assert.Equal(3, System.Array.FindAll(hero.GetComponentsInChildren<Renderer>(), orb => orb.name.StartsWith("AmmoOrb") && orb.enabled).Length);

		// Four casts leave too little for a fifth until mana comes back, ten a second.
		Play.Do("wait 0.3", "down LeftShift", "press Mouse0", "wait 0.4", "press Mouse0", "wait 0.4", "press Mouse0", "wait 0.4", "press Mouse0", "wait 0.1");
		Assert.True(hero.CurrentMana < 25);
		Play.Do("press Mouse0");
		// With mana under 25, the fifth press only enters STATE_SpellStance.
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_SpellStance, hero.StateMachine.CurrentState);
		int mana = hero.CurrentMana;
		Play.Do("up LeftShift", "wait 1");
		// The range 10 to 11 allows for frame timing around one second of recovery at ten a
		// second.
		Assert.InRange(hero.CurrentMana - mana, 10, 11);
	}

	[Fact]
	public void TheseussOwnSwordMakesHisFoesBleed()
	{
		GameManager gameManager = Play.Boot();
		// D on the hero menu selects Theseus, as the next assertion checks.
		Play.Do("press Space", "wait 3", "press D", "wait 0.3", "press Space", "wait 0.5", "press Space", "wait 8");
		Player hero = Hero(gameManager);
		Assert.True(hero is Theseus);
		Enemy grunt = Grunt(hero, 4f);
		Play.Do("press Mouse0", "wait 0.3");
		Assert.True(grunt.EffectedByDOT);
		Play.Do("wait 2.5");
		Assert.Equal(200 - 45 - 10, grunt.CurrentHealth);
	}

	[Fact]
	public void AShotgunFansItsBoltsOutABurstSendsThemInTurnAndABoomerangComesBack()
	{
		GameManager gameManager = Play.StartRun("EightWayAiming", 1);
		Player hero = Hero(gameManager);
		Cast(hero, "Spells/Spell_Shotgun");
		// Rounding each bolt's y direction to hundredths and counting distinct values shows three
		// different angles.
		Assert.Equal(3, System.Array.ConvertAll(Bolts(), bolt => Mathf.RoundToInt(bolt.Direction.y * 100)).Distinct().Count());
		Play.Do("wait 2");

		Cast(hero, "Spells/Spell_Burst");
		Assert.Single(Bolts());
		Play.Do("wait 0.25");
		Assert.Equal(3, Bolts().Length);
		Play.Do("wait 2");

		Cast(hero, "Spells/Spell_Boomerang");
		Play.Do("wait 0.4");
		float outward = Bolts()[0].transform.position.x;
		// The boomerang is more than 5 beyond the hero after 0.4 s, and over 5 back toward him 0.5
		// s later.
		Assert.True(outward > hero.transform.position.x + 5f);
		Play.Do("wait 0.5");
		Assert.True(Bolts()[0].transform.position.x < outward - 5f);
	}
}
