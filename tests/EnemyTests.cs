/*
 * Checks enemies in a running game: a fight room's waves and lock, spell bolts and what they hit,
 * the buried spit worm, difficulty scaling, shields, stagger, poison, the health and stagger bars,
 * and the archetype spawner. Enemies and Meter look objects up with FindObjectsOfType, so they see
 * only what exists at that moment.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	static Enemy[] Enemies()
	{
		return System.Array.ConvertAll(Object.FindObjectsOfType(typeof(Enemy)), found => (Enemy)found);
	}

	static GUITexture Meter(string a_name)
	{
		// Array.Find returns null when no texture has the name, and the as-cast keeps that null,
		// so a removed bar reads as null.
		return System.Array.Find(Object.FindObjectsOfType(typeof(GUITexture)), found => found.name == a_name) as GUITexture;
	}

	[Fact]
	public void AFightRoomLocksItsWavesHurtTheHeroAndItOpensWhenTheLastIsBeaten()
	{
		GameManager gameManager = EventTests.StartRunWith("FightRoom");
		Module fightRoom = RunTests.WalkToFightRoom(gameManager);
		Assert.Equal(fightRoom, gameManager.Level.CurrentModule);
		Play.Do("wait 0.5");
		Assert.Contains("Prove your strength to Hachiman", Play.Screen());
		Assert.Contains("open: none", Scenes.Look()[0]);

		Play.Do("wait 3");
		// The first wave is three enemies; beating it brings a second wave of three while the room
		// stays force-locked.
		Assert.Equal(3, Enemies().Length);
		Player hero = gameManager.ActivePlayers[0].GetComponent<Player>();
		Play.Do("wait 8");
		Assert.True(hero.CurrentHealth < 600);

		Play.BeatEnemies();
		Play.Do("wait 0.5");
		Assert.Equal(3, Enemies().Length);
		Assert.True(fightRoom.ForceLock);
		Play.BeatEnemies();
		Play.Do("wait 0.5");
		Assert.Empty(Enemies());
		Assert.True(fightRoom.RoomChangeAllowed());
		Assert.Contains("Hachiman is pleased.", Play.Screen());
		// Counts every event room marked visited, and GameStats must report that same count as a
		// string.
		int eventRooms = 0;
		foreach (Module room in gameManager.Level.Modules)
		{
			eventRooms += room.IsEventRoom && room.PreviouslyVisitedRoom ? 1 : 0;
		}
		Assert.Equal(eventRooms.ToString(), GameStats.GetEventRoomsVisited());
	}

	[Fact]
	public void ASpellFliesPastTheCastersFriendsIntoTheFirstFoe()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = gameManager.ActivePlayers[0].GetComponent<Player>();
		Enemy mage = EnemyType.ENEMY_GruntMage.Spawn(new Vector3(4f, 1.1f, 0f));
		Enemy friend = EnemyType.ENEMY_Grunt.Spawn(new Vector3(-3f, 1.1f, 0f));
		// Both AIs are off, so the only attack is the explicit Attack call.
		mage.GetComponent<EnemyAI>().enabled = false;
		friend.GetComponent<EnemyAI>().enabled = false;
		Play.Do("wait 0.1");
		mage.Attack(hero);
		Play.Do("wait 1");
		// The friend keeps its full 200, the hero loses 50, and no SpellMovement remains, so the
		// bolt ended on its first foe.
		Assert.Equal(200, friend.CurrentHealth);
		Assert.Equal(550, hero.CurrentHealth);
		Assert.Empty(Object.FindObjectsOfType(typeof(SpellMovement)));
	}

	[Fact]
	public void AWormStaysBuriedUntilAHeroComesIntoItsGroundThenSpitsAtHim()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = gameManager.ActivePlayers[0].GetComponent<Player>();
		Enemy worm = EnemyType.ENEMY_SpitWorm.Spawn(new Vector3(14f, 1.1f, 0f));
		Play.Do("wait 2");
		// The hidden mesh marks the worm as buried, and the hero's full 600 shows it has not spat
		// yet.
		Assert.False(worm.GetComponentInChildren<SkinnedMeshRenderer>().enabled);
		Assert.Equal(600, hero.CurrentHealth);

		Play.Do("hold D 1.6", "wait 3");
		Assert.True(worm.GetComponentInChildren<SkinnedMeshRenderer>().enabled);
		Assert.True(hero.CurrentHealth < 600);
	}

	[Fact]
	public void DifficultyStaggerShieldsAndPoisonFollowTheirRules()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = gameManager.ActivePlayers[0].GetComponent<Player>();
		Enemy grunt = EnemyType.ENEMY_ShieldGrunt.Spawn(new Vector3(10f, 1.1f, 0f));
		grunt.GetComponent<EnemyAI>().enabled = false;
		grunt.DifficultyLevel = 3;
		Play.Do("wait 0.1");
		// Difficulty 3 scales the grunt to 300 health and 75 attack.
		Assert.Equal(300, grunt.MaxHealth);
		Assert.Equal(300, grunt.CurrentHealth);
		Assert.Equal(75, grunt.AttackDamage);

		// The shield faces the hero: a blow from the front is stopped, a DOT is not.
		grunt.Forward = Character.ForwardDirection.FORWARD_Left;
		grunt.TakeDamage(hero, DamageType.DAMAGE_Melee, 50, 0, Vector3.zero, 0f);
		Assert.Equal(300, grunt.CurrentHealth);
		grunt.Forward = Character.ForwardDirection.FORWARD_Right;
		grunt.TakeDamage(hero, DamageType.DAMAGE_Melee, 50, 60, Vector3.zero, 0f);
		Assert.Equal(250, grunt.CurrentHealth);
		// The first blow's 60 stagger is not enough, but the second 60 staggers the grunt into
		// STATE_Disabled. After a second it recovers with stagger back at 0.
		Assert.False(grunt.IsStaggered);
		grunt.TakeDamage(hero, DamageType.DAMAGE_Melee, 50, 60, Vector3.zero, 0f);
		Play.Do("wait 0.1");
		Assert.True(grunt.IsStaggered);
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_Disabled, grunt.StateMachine.CurrentState);
		Play.Do("wait 1");
		Assert.False(grunt.IsStaggered);
		Assert.Equal(0, grunt.CurrentStagger);

		// Poison ticks every half second for two seconds, then wears off.
		grunt.GivePoisonDOTEffect(0.5f, 10, 2f);
		Assert.True(grunt.EffectedByDOT);
		Play.Do("wait 3");
		// The second blow left 200, and four ticks of 10, one every 0.5 s over 2 s, take it to
		// 160.
		Assert.Equal(160, grunt.CurrentHealth);
		Assert.False(grunt.EffectedByDOT);

		grunt.TakeDamage(hero, DamageType.DAMAGE_Melee, 500, 0, Vector3.zero, 0f);
		Play.Do("wait 0.1");
		// The 500 blow kills, and the kill is counted under index 0.
		Assert.Equal("1", GameStats.GetKills(0));
	}

	[Fact]
	public void AnEnemysBarsShowItsHealthAndStaggerAndGoWithIt()
	{
		Play.StartRun();
		Enemy grunt = EnemyType.ENEMY_Grunt.Spawn(new Vector3(10f, 1.1f, 0f));
		grunt.GetComponent<EnemyAI>().enabled = false;
		Play.Do("wait 0.1");
		grunt.TakeDamage(null, DamageType.DAMAGE_Melee, 50, 50, Vector3.zero, 0f);
		Play.Do("wait 0.1");
		Assert.Equal(96f, Meter("MeterForegroundHealth").pixelInset.width);
		Assert.Equal(64f, Meter("MeterForegroundStagger").pixelInset.width);

		grunt.TakeDamage(null, DamageType.DAMAGE_Melee, 500, 0, Vector3.zero, 0f);
		Play.Do("wait 0.1");
		Assert.Null(Meter("MeterForegroundHealth"));
	}

	[Fact]
	public void ASpawnersWeightedPickDrawsAnotherKindWhileTheDrawnOneCantComeYet()
	{
		GameManager gameManager = Play.StartRun();
		ArchetypeSpawner spawner = new GameObject("Spawner").AddComponent<ArchetypeSpawner>();
		spawner.SpawnTypes = new ArchetypeSpawner.Archetype[] { ArchetypeSpawner.Archetype.FlyingEnemy };
		// At level 1 spit flies, alchemists and mama flies cost nothing and can't come: every pick is a small fly.
		for (int i = 0; i < 20; ++i)
		{
			// Each call spawns one enemy, so twenty calls leave twenty.
			Assert.Equal(6, spawner.SpawnEnemy(gameManager.Level.CurrentModule, 1, 1f));
		}
		Assert.Equal(20, Enemies().Length);
		spawner.SpawnTypes = new ArchetypeSpawner.Archetype[0];
		// With no archetypes the spawner spawns nothing and returns 0.
		Assert.Equal(0, spawner.SpawnEnemy(gameManager.Level.CurrentModule, 1, 1f));
	}
}
