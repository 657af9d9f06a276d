/*
 * Drives the BattleRoom scene through clicks on its on-screen panel, then checks the spawned
 * enemy, the pickups taken and the theme change against the game state. Each test starts with
 * Open, which boots a fresh BattleRoom and returns its GameManager. Every later step is a scripted
 * input or wait passed to Play.Do. The results are read back from the screen text or from the live
 * objects.
 */
using UnityEngine;
using Xunit;

public class BattleRoomTests
{
	static GameManager Open()
	{
		Fresh.Start();
		Scenes.Boot("BattleRoom");
		Play.Do("wait 0.5");
		// GameObject.FindGameObjectWithTag returns null when no live object carries the tag, so
		// GetComponent would then throw here rather than the test failing on an assertion.
		return GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	[Fact]
	public void TheBattleRoomSpawnsTheChosenEnemyAtTheChosenLevelAndChangesTheSeason()
	{
		GameManager gameManager = Open();
		Assert.Equal("BattleRoom", Application.loadedLevelName);
		Assert.NotNull(gameManager.Level.CurrentModule);
		// The arrow clicks set the panel's choices before each spawn; the checks below expect
		// Memnon as the player and a level 3 ShieldGrunt with 300 health.
		Play.Do("click Spawn New Player", "click 4 >", "click 2 >", "click 2 >", "click Spawn New Enemy", "wait 0.5");
		Assert.Contains("Name: Memnon", Play.Screen());
		Enemy enemy = (Enemy)Assert.Single(Object.FindObjectsOfType(typeof(Enemy)));
		Assert.Equal(EnemyType.ENEMY_ShieldGrunt, enemy.m_enemyType);
		Assert.Equal(3, enemy.DifficultyLevel);
		Assert.Equal(300, enemy.CurrentHealth);
		Assert.Contains(enemy.gameObject, gameManager.Level.CurrentModule.EnemyList);

		Play.Do("click 8 >", "click 8 >", "click 8 >", "click Change Theme", "wait 0.2");
		Assert.Equal(LevelManager.LevelType.LEVEL_Fall, gameManager.Level.LevelTheme);
		Assert.True(Camera.main.transform.FindChild("FallEffects").gameObject.activeSelf);
		Assert.False(Camera.main.transform.FindChild("SpringEffects").gameObject.activeSelf);
	}

	[Fact]
	public void EachPickupThePanelOffersIsTakenWhole()
	{
		Open();
		Play.Do("click Spawn New Player", "wait 0.5");
		Player hero = (Player)Object.FindObjectsOfType(typeof(Player))[0];
		// The hero is hurt first, so the health the heart pickups add shows in the 475 checked at
		// the end.
		hero.TakeDamage(null, DamageType.DAMAGE_Melee, 150, 0, Vector3.zero, 0f);
		for (int i = 0; i < 7; i++)
		{
			Play.Do("click Spawn New Pickup", "wait 0.2");
			// Each pass puts the hero back at the same spot, then walks right and presses Mouse0
			// to take the pickup just spawned.
			hero.transform.position = new Vector3(-2f, 1.1f, 0f);
			Play.Do("hold D 0.2", "press Mouse0", "wait 0.2");
			// A Pickup whose root carries no Player is still lying in the room, so this checks
			// that each one was taken in a single pass.
			Assert.DoesNotContain(Object.FindObjectsOfType(typeof(Pickup)), found => ((Pickup)found).transform.root.GetComponent<Player>() == null);
			// Moves the pickup choice on for the next pass; seven passes cover the seven kinds
			// listed below.
			Play.Do("click 5 >");
		}
		// A quarter heart, an armored heart, an influence, a key, a spirit, a stat boost, a scroll.
		Assert.Equal(475, hero.CurrentHealth);
		Assert.Equal(100, hero.CurrentArmorHealth);
		Assert.Equal(1, Player.CurrentKeys);
		Assert.Single(hero.ConsumedSpirits);
		Assert.True(hero.EquippedSpell is Spell_Bullet);
	}

	[Fact]
	public void ThePanelsChoicesWrapAndItsLevelsStayBetweenOneAndNine()
	{
		Open();
		Play.Do("click 1 <", "click 3 <", "click 3 <");
		for (int i = 0; i < 10; i++)
		{
			// Ten presses on each level arrow would pass 9 if levels did not stop there; the
			// screen checks below expect 9.
			Play.Do("click 2 >", "click 7 >");
		}
		Play.Do("click 2 <");
		Assert.Contains("Spawn New Player / Hanuman", Play.Screen());
		Assert.Contains("Spawn New Enemy / Alchemist / Count: 0 / Level: 9", Play.Screen());
		Assert.Contains("Level: 9 / Spawn: False", Play.Screen());
	}
}
