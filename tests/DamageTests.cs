/*
 * Each test starts a run through Play and hurts a hero with TakeDamage directly. It then checks
 * health, armor, invulnerability, parry and factions, and what a death leads to: GameOver when the
 * last hero falls, or remains and an altar revive while a partner still lives.
 */
using UnityEngine;
using Xunit;

public class DamageTests
{
	static Player StartRun()
	{
		return Play.StartRun().ActivePlayers[0].GetComponent<Player>();
	}

	[Fact]
	public void AHeroWithNoHealthLeftEndsTheRunInGameOverAsALoss()
	{
		Player hero = StartRun();
		// 600 empties a fresh hero's health, and the 12-second wait lets the game reach the
		// GameOver scene.
		hero.TakeDamage(null, DamageType.DAMAGE_Melee, 600, 0, Vector3.zero, 0.0f);
		Play.Do("wait 12");
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.True(Play.Achieved("ACH_DIE"));
		Assert.Equal(1, Play.IntStat("DEATHS"));
	}

	[Fact]
	public void ArmorTakesHitsFirstAHitLeavesTheHeroUntouchableAWhileAndAParryStopsWhatItCan()
	{
		Player hero = StartRun();
		hero.CurrentArmorHealth = 100;
		// Armor absorbs 100 of the 150, so it ends at 0 and only 50 reaches health: 600 becomes
		// 550.
		hero.TakeDamage(null, DamageType.DAMAGE_Melee, 150, 0, Vector3.zero, 0.0f);
		Assert.Equal(0, hero.CurrentArmorHealth);
		Assert.Equal(550, hero.CurrentHealth);
		// Struck again at once, the hero is still untouchable, so this 100 is ignored.
		hero.TakeDamage(null, DamageType.DAMAGE_Melee, 100, 0, Vector3.zero, 0.0f);
		Assert.Equal(550, hero.CurrentHealth);

		// 1.1 seconds outlasts the untouchable time, so it is the parry that stops the next melee
		// blow.
		Play.Do("wait 1.1");
		hero.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Parry);
		hero.TakeDamage(null, DamageType.DAMAGE_Melee, 100, 0, Vector3.zero, 0.0f);
		Assert.Equal(550, hero.CurrentHealth);
		// Fire damage over time goes through the parry: 550 drops to 450.
		hero.TakeDamage(null, DamageType.DAMAGE_FireDOT, 100, 0, Vector3.zero, 0.0f);
		Assert.Equal(450, hero.CurrentHealth);
	}

	[Fact]
	public void OnlyCharactersOfAnotherFactionAreEnemies()
	{
		Player hero = StartRun();
		Enemy enemy = new GameObject("Grunt").AddComponent<Enemy>();
		Assert.True(FactionManager.IsEnemy(hero, enemy));
		Assert.False(FactionManager.IsEnemy(hero, hero));
		enemy.Faction = FactionManager.Faction.FACTION_Friendly;
		Assert.False(FactionManager.IsEnemy(hero, enemy));
	}

	[Fact]
	public void AHeroWhoFallsWhileHisPartnerLivesLeavesHisRemainsTillThePartnerRevivesHimAtTheAltar()
	{
		GameManager gameManager = Play.Boot();
		// The inputs join a second hero on pad1 and start a two-hero run, as the next assertion
		// checks.
		Play.Do("press Space", "wait 3", "pad1 16", "wait 0.5", "pad1 16", "wait 0.3", "press D", "wait 0.3", "press Space", "wait 0.5", "press Space", "wait 8");
		Assert.Equal(2, gameManager.ActivePlayers.Length);
		Player fallen = gameManager.ActivePlayers[1].GetComponent<Player>();
		fallen.TakeDamage(null, DamageType.DAMAGE_Melee, 600, 0, Vector3.zero, 0.0f);
		Play.Do("wait 12");
		Assert.Equal("GameLevel", Application.loadedLevelName);
		Assert.Equal(1, gameManager.LivingPlayers());
		// The fallen hero's remains are a GameManager child named "Dead " plus his name, and the
		// level goes on.
		Assert.NotNull(gameManager.transform.FindChild("Dead " + fallen.CharacterName));

		// The living hero walks to the start room's altar and brings his partner back beside it.
		Play.Do("hold A 0.6", "wait 0.5");
		Assert.Equal(2, gameManager.LivingPlayers());
		Assert.Null(gameManager.transform.FindChild("Dead " + fallen.CharacterName));
		Assert.Empty(Object.FindObjectsOfType(typeof(ResurrectionAltar)));
	}
}
