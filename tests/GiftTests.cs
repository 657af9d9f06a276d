/*
 * Drives whole runs through the shared Play harness to check how the gods' gifts (aspects and
 * breaths) are picked up, slotted and applied. Each test starts a fresh run and takes the first
 * active player as the hero. Foes come from the Grunt helper and stand still, so health changes
 * come only from the hero's actions. Gifts are either laid on the floor and walked onto through
 * Take or LootManager.GetBreath, or equipped directly with EquipAspect. Outcomes are read from the
 * rendered screen text, from component state and from enemy health after scripted key presses and
 * waits.
 */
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
		// The 0.1 lift keeps the grunt above the floor the hero stands on, and a negative distance
		// places it to the hero's left.
		Enemy grunt = EnemyType.ENEMY_Grunt.Spawn(a_hero.transform.position + new Vector3(a_distance, 0.1f, 0f));
		// With EnemyAI switched off the grunt neither moves nor attacks, so any later health
		// change comes only from the hero.
		grunt.GetComponent<EnemyAI>().enabled = false;
		return grunt;
	}

	/// <summary>
	/// The hero walks onto a_aspect for slots of kind a_slot, laid 2 to his right, and takes it.
	/// </summary>
	static void Take(Player a_hero, Aspect a_aspect, Aspect.AspectDefinitionType a_slot)
	{
		// The slot kind is written onto the pickup that GetAspect returns, so one aspect type can
		// be tested in weapon, spell or player slots.
		LootManager.GetAspect(a_aspect, a_hero.transform.position + new Vector3(2f, 0f, 0f), false, false).m_aspectSlot = a_slot;
		// Holding D for 0.2 s walks the hero the two units onto the pickup, and Mouse0 takes it,
		// in the same way a melee press takes scrolls in ItemTests.
		Play.Do("hold D 0.2", "wait 0.1", "press Mouse0", "wait 0.1");
	}

	[Fact]
	public void KamohosBlessingShowsTheShopOnTheMapBeforeItIsSeen()
	{
		// A run whose shop is not next to the start room.
		GameManager gameManager = null;
		Module shop = null;
		// Restarts the run up to 30 times until the shop entrance is not next to any visited room;
		// if all 30 tries fail, the last run is kept anyway.
		for (int i = 0; i < 30 && (shop == null || shop.IsAdjacentToVisistedRoom); i++)
		{
			gameManager = Play.StartRun();
			foreach (Module room in gameManager.Level.Modules)
			{
				// The last room marked as a shop entrance wins, and a room that is not one leaves
				// the earlier match in place.
				shop = room.IsShopRoomEntrance ? room : shop;
			}
		}
		Player hero = gameManager.ActivePlayers[0].GetComponent<Player>();
		// The legend shows the icon once; the shop shows it again where the map draws the shop.
		Engine.SetKey(KeyCode.Tab, true);
		Play.Do("wait 0.5");
		// Splitting on the icon tag gives one more piece than there are icons, so 2 pieces means
		// exactly the legend's icon, and 3 after Kamoho means the shop's own icon is now drawn
		// too.
		Assert.Equal(2, Play.Screen().Split("[ShopIcon]").Length);
		hero.EquipAspect(new AspectOfKamoho(), Aspect.AspectDefinitionType.DEFINITION_Player);
		Play.Do("wait 0.2");
		Assert.Equal(3, Play.Screen().Split("[ShopIcon]").Length);
		Engine.SetKey(KeyCode.Tab, false);
	}

	[Fact]
	public void AnAspectGoesIntoAFreeSlotOfItsKindAndAFullOneAsksWhichItReplaces()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		// Two weapon slots, so the third weapon aspect below is the first one with no free slot.
		Assert.Equal(2, hero.WeaponAspectSlots);
		Take(hero, new AspectOfAgni(), Aspect.AspectDefinitionType.DEFINITION_Weapon);
		Assert.Contains("New discovery: Aspect Of Agni", Play.Screen());
		Assert.True(gameManager.EquippedAspectThisRun);
		Take(hero, new AspectOfHermes(), Aspect.AspectDefinitionType.DEFINITION_Weapon);
		Take(hero, new AspectOfSkadi(), Aspect.AspectDefinitionType.DEFINITION_Weapon);
		Play.Do("wait 0.3");
		Assert.Contains("No free slot: replace one?", Play.Screen());
		Assert.Contains("Replace Blessing of Agni (green)", Play.Screen());
		Assert.Contains("Replace Blessing of Hermes", Play.Screen());
		// One press of S moves the choice from Agni to Hermes, and Space confirms it, so Skadi
		// takes Hermes's place at index 1 and Agni stays at index 0.
		Play.Do("press S", "wait 0.3", "press Space", "wait 0.3");
		Assert.True(hero.Aspects(Aspect.AspectDefinitionType.DEFINITION_Weapon)[1] is AspectOfSkadi);
		Assert.True(hero.Aspects(Aspect.AspectDefinitionType.DEFINITION_Weapon)[0] is AspectOfAgni);
		// Weapon-slot aspects must never spill into the player slots.
		Assert.Empty(hero.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player));
	}

	[Fact]
	public void KalisWeaponAspectSwingsBehindTheHeroToo()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Take(hero, new AspectOfKali(), Aspect.AspectDefinitionType.DEFINITION_Weapon);
		Play.Do("wait 1");
		// Placed 3 to the left while the hero faces right, so only a swing that also reaches
		// behind him can hit it.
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
		// Shift is held across the click, presumably to fire the equipped spell with eight-way
		// aiming turned on by StartRun.
		Play.Do("wait 0.1", "down LeftShift", "press Mouse0", "up LeftShift", "wait 0.5");
		// Equal health on both grunts, 5 and 9 to the right, shows that the bolt went on through
		// the first foe and hit the second.
		Assert.Equal(140, first.CurrentHealth);
		Assert.Equal(140, second.CurrentHealth);
	}

	[Fact]
	public void ABreathIsTakenUsedOnceAndItsEffectLandsOnTheFoesInItsReachForItsTime()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		LootManager.GetBreath(hero.transform.position + new Vector3(2f, 0f, 0f), new BreathOfSkadi(), false);
		Play.Do("hold D 0.2", "wait 0.1", "press Mouse0");
		Assert.True(hero.EquippedBreath is BreathOfSkadi);
		Enemy grunt = Grunt(hero, 3f);
		// Skadi's breath reaches 50 from the hand and slows for 25 seconds.
		Enemy far = Grunt(hero, 52f);
		// R spends the breath, after which the breath slot is empty; the grunt at 3 is within
		// reach and the one at 52 is not.
		Play.Do("wait 0.1", "press R", "wait 0.1");
		Assert.Null(hero.EquippedBreath);
		Assert.True(grunt.IsSlow);
		Assert.False(far.IsSlow);
		Assert.Contains(new BreathOfSkadi().GetShortDescription(), Play.Screen());
		// After the full 25 seconds the slow has run out on its own.
		Play.Do("wait 25");
		Assert.False(grunt.IsSlow);
	}

	[Fact]
	public void FortunasAspectTurnsIntoAnotherGodsAndKalisSavesTheHeroFromOneLethalHit()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Take(hero, new AspectOfFortuna(), Aspect.AspectDefinitionType.DEFINITION_Weapon);
		// Assert.Single also checks that exactly one weapon aspect was equipped; that it is no
		// longer Fortuna's shows the swap happened when it was taken.
		Aspect gift = Assert.Single(hero.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Weapon));
		Assert.False(gift is AspectOfFortuna);

		Take(hero, new AspectOfKali(), Aspect.AspectDefinitionType.DEFINITION_Player);
		// A single 700-point hit is lethal here; the hero surviving with 300 while the Kali player
		// aspect is removed shows that the aspect is used up by the one save.
		hero.TakeDamage(null, DamageType.DAMAGE_Melee, 700, 0, Vector3.zero, 0f);
		Assert.Equal(300, hero.CurrentHealth);
		Assert.Empty(hero.EquippedAspects(Aspect.AspectDefinitionType.DEFINITION_Player));
	}

	[Fact]
	public void TheSpiritsAspectDamageBuffsAddUpInShivasAura()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Enemy plain = Grunt(hero, 3f);
		plain.DifficultyLevel = 9;
		hero.EquipAspect(new AspectOfShiva(), Aspect.AspectDefinitionType.DEFINITION_Player);
		Play.Do("wait 0.55");
		// Difficulty 9 is taken to give the grunt 600 health, so the difference is the aura damage
		// dealt in 0.55 s.
		int alone = 600 - plain.CurrentHealth;
		// The first Shiva must come off before the spirits are added, so the second reading starts
		// from a fresh aura with both buffs active.
		hero.UnequipPlayerAspect(hero.PlayerAspects[0]);
		hero.ConsumedSpirits.Add(new Spirit(new OfWrath()));
		hero.ConsumedSpirits.Add(new Spirit(new OfTheBrave()));
		hero.EquipAspect(new AspectOfShiva(), Aspect.AspectDefinitionType.DEFINITION_Player);
		int before = plain.CurrentHealth;
		Play.Do("wait 0.55");
		// 50 in 0.55 s is five ticks of 10; with the spirits each tick rounds up to 14, so five
		// ticks make the expected 70.
		Assert.Equal(50, alone);
		// 10 a tick times 1 + 0.2 + 0.1, rounded up as the aspect does: 14 in floats.
		Assert.Equal(70, before - plain.CurrentHealth);
	}

	[Fact]
	public void OsirisGivesASpiritForEveryEighthRoomCleared()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		hero.EquipAspect(new AspectOfOsiris(), Aspect.AspectDefinitionType.DEFINITION_Player);
		for (int i = 1; i <= 8; i++)
		{
			// No spirit may appear before the eighth clear; the check runs at the top of each
			// pass, so the last pass's check comes after the seventh clear.
			Assert.Empty(System.Array.FindAll(Object.FindObjectsOfType(typeof(Pickup)), found => ((Pickup)found).m_pickupType == Pickup.PickupType.PICKUP_Spirit));
			GameObject enemy = new GameObject("Enemy");
			// Registering a bare object as an enemy and then destroying it makes the room count it
			// as cleared once.
			gameManager.Level.CurrentModule.UpdateCurrentEnemyRoomCount(enemy);
			Play.Do("wait 0.1");
			// The waits on either side let the room notice the enemy before it goes and then
			// notice that it has gone.
			Object.Destroy(enemy);
			Play.Do("wait 0.1");
		}
		Assert.Single(System.Array.FindAll(Object.FindObjectsOfType(typeof(Pickup)), found => ((Pickup)found).m_pickupType == Pickup.PickupType.PICKUP_Spirit));
	}

	[Fact]
	public void ATlalocStormHitAgainAsItFadesRainsOnForAWholeLifetime()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		TlalocWeaponRain storm = (Object.Instantiate(Resources.Load("AspectObjects/TlalocWeaponRain")) as GameObject).GetComponent<TlalocWeaponRain>();
		storm.Initialize(hero, 8f, 20, new Vector3(24f, 14f, 2f));
		// The weapon's blessing resets the storm it finds, here in its last 0.2 s of fading out.
		Play.Do("wait 7.9");
		// Resetting 0.1 s before the 8-second lifetime ends must restart the timer, since the
		// grunt only appears afterwards and still takes damage during the following second.
		storm.ResetTimer();
		Enemy grunt = Grunt(hero, 3f);
		Play.Do("wait 1");
		Assert.True(grunt.CurrentHealth < grunt.MaxHealth);
	}

	[Fact]
	public void BalorsEyeCutOffByARoomChangeFiresAgainOnTheNextBreath()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Enemy grunt = Grunt(hero, -5f);
		grunt.DifficultyLevel = 100;
		LootManager.GetBreath(hero.transform.position + new Vector3(2f, 0f, 0f), new BreathOfBalor(), false);
		Play.Do("hold D 0.2", "wait 0.1", "press Mouse0", "wait 0.1", "press R", "wait 1");
		Assert.True(grunt.CurrentHealth < grunt.MaxHealth);
		Module room = gameManager.Level.CurrentModule;
		Direction side = Direction.DIRECTION_Left;
		// Tries the directions in enum order until one has an exit to an unlocked neighbour.
		while (!room.HasExit(side) || gameManager.Level.GetNeighbour(room, side).IsLocked)
		{
			++side;
		}
		// Out and back into the start room, beating the foes that came.
		gameManager.Level.ChangeModule(side);
		Play.Do("wait 3");
		// Goes back the way it came, relying on each direction's opposite sitting next to it in
		// the enum with Left and Forward first, so Left+1 and Forward+1 and Right-1 and Back-1 are
		// the reverse sides.
		gameManager.Level.ChangeModule(side == Direction.DIRECTION_Left || side == Direction.DIRECTION_Forward ? side + 1 : side - 1);
		Play.Do("wait 3");
		// Beats the foes that the room change brought in, so the eye has only the new grunt to
		// fire at.
		Play.ClearRoom(gameManager);
		// Down from a platform, from which the eye would not see the grunt.
		for (int i = 0; i < 5 && hero.transform.position.y > 2f; i++)
		{
			Play.Do("press S Space", "wait 1");
		}
		// The grunt is put 5 toward the room's middle, so it stays inside the room whichever side
		// the hero came back in by.
		grunt = Grunt(hero, hero.transform.position.x < 0f ? 5f : -5f);
		LootManager.GetBreath(hero.transform.position, new BreathOfBalor(), false);
		Play.Do("wait 0.3", "press Mouse0", "wait 0.1", "press R", "wait 1");
		Assert.True(grunt.CurrentHealth < grunt.MaxHealth);
	}
}
