using UnityEngine;
using Xunit;

public class GiftTests
{
	static Player Hero(GameManager a_gameManager)
	{
		return a_gameManager.ActivePlayers[0].GetComponent<Player>();
	}

	static Enemy Grunt(Player a_hero, float a_distance)
	{
		Enemy grunt = EnemyType.ENEMY_Grunt.Spawn(a_hero.transform.position + new Vector3(a_distance, 0.1f, 0f));
		grunt.GetComponent<EnemyAI>().enabled = false;
		return grunt;
	}

	/// <summary>
	/// The hero walks onto a_aspect for slots of kind a_slot, laid 2 to his right, and takes it.
	/// </summary>
	static void Take(Player a_hero, Aspect a_aspect, Aspect.AspectDefinitionType a_slot)
	{
		LootManager.GetAspect(a_aspect, a_hero.transform.position + new Vector3(2f, 0f, 0f), false, false).m_aspectSlot = a_slot;
		Play.Do("hold D 0.2", "wait 0.1", "press Mouse0", "wait 0.1");
	}

	[Fact]
	public void AnAspectGoesIntoTheHerosSlotsOfItsKindUntilTheyAreFull()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Assert.Equal(2, hero.WeaponAspectSlots);
		Take(hero, new AspectOfAgni(), Aspect.AspectDefinitionType.DEFINITION_Weapon);
		Assert.Contains("New discovery: Aspect Of Agni", Play.Screen());
		Assert.True(gameManager.EquippedAspectThisRun);
		Assert.True(JournalPage.PAGE_AspectOfAgni.Discovered());
		Take(hero, new AspectOfHermes(), Aspect.AspectDefinitionType.DEFINITION_Weapon);
		Take(hero, new AspectOfSkadi(), Aspect.AspectDefinitionType.DEFINITION_Weapon);
		Assert.Contains("No free slot for it", Play.Screen());
		Assert.Equal(2, hero.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Weapon).Count);
		Assert.Empty(hero.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player));
	}

	[Fact]
	public void KalisWeaponAspectSwingsBehindTheHeroToo()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Take(hero, new AspectOfKali(), Aspect.AspectDefinitionType.DEFINITION_Weapon);
		Play.Do("wait 1");
		Enemy behind = Grunt(hero, -3f);
		hero.Forward = Character.ForwardDirection.FORWARD_Right;
		Play.Do("wait 0.2", "press Mouse0", "wait 0.3");
		Assert.Equal(150, behind.CurrentHealth);
	}

	[Fact]
	public void ItzlisSpellAspectMakesABoltPierceItsFirstFoe()
	{
		GameManager gameManager = Play.StartRun("EightWayAiming", 1);
		Player hero = Hero(gameManager);
		Take(hero, new AspectOfItzli(), Aspect.AspectDefinitionType.DEFINITION_Spell);
		Enemy first = Grunt(hero, 5f);
		Enemy second = Grunt(hero, 9f);
		((GameObject)Object.Instantiate(Resources.Load("Spells/Spell_Bullet"))).GetComponent<Spell>().EquipSpell(hero);
		Play.Do("wait 0.1", "down LeftShift", "press Mouse0", "up LeftShift", "wait 0.5");
		Assert.Equal(140, first.CurrentHealth);
		Assert.Equal(140, second.CurrentHealth);
	}

	[Fact]
	public void ABreathIsTakenUsedOnceAndItsEffectLandsOnTheFoesAround()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		LootManager.GetBreath(hero.transform.position + new Vector3(2f, 0f, 0f), new BreathOfSkadi(), false);
		Play.Do("hold D 0.2", "wait 0.1", "press Mouse0");
		Assert.True(hero.EquippedBreath is BreathOfSkadi);
		Enemy grunt = Grunt(hero, 3f);
		Play.Do("wait 0.1", "press R", "wait 0.1");
		Assert.Null(hero.EquippedBreath);
		Assert.True(grunt.IsSlow);
		Assert.Contains(new BreathOfSkadi().GetShortDescription(), Play.Screen());
	}
}
