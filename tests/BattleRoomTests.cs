using UnityEngine;
using Xunit;

public class BattleRoomTests
{
	static GameManager Open()
	{
		Fresh.Start();
		Scenes.Boot("BattleRoom");
		Play.Do("wait 0.5");
		return GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	[Fact]
	public void TheBattleRoomSpawnsTheChosenEnemyAtTheChosenLevelAndChangesTheSeason()
	{
		GameManager gameManager = Open();
		Assert.Equal("BattleRoom", Application.loadedLevelName);
		Assert.NotNull(gameManager.Level.CurrentModule);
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
	public void ThePanelsChoicesWrapAndItsLevelsStayBetweenOneAndNine()
	{
		Open();
		Play.Do("click 1 <", "click 3 <", "click 3 <");
		for (int i = 0; i < 10; i++)
		{
			Play.Do("click 2 >", "click 7 >");
		}
		Play.Do("click 2 <");
		Assert.Contains("Spawn New Player / Hanuman", Play.Screen());
		Assert.Contains("Spawn New Enemy / Alchemist / Count: 0 / Level: 9", Play.Screen());
		Assert.Contains("Level: 9 / Spawn: False", Play.Screen());
	}
}
