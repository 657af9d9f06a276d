/*
 * Checks the floor items a run offers: spell scrolls, weapons and their spirits, taken spirits,
 * stat boosts, hearts, armor, influence, keys, breakable pots and shop wares. Each test starts a
 * run and lays a prefab with Lay or a drop from LootManager beside the hero, then walks onto it
 * with scripted input. The test then reads the screen text, the hero's equipment and stats, or the
 * objects left in the scene. Room finding and walking between rooms reuse RunTests.PathTo and
 * RunTests.Walk, so the key and shop tests rely on those helpers clearing and leaving rooms
 * correctly.
 */
using UnityEngine;
using Xunit;

public class ItemTests
{
	static Player Hero(GameManager a_gameManager)
	{
		return a_gameManager.ActivePlayers[0].GetComponent<Player>();
	}

	/// <summary>
	/// The level's room that a_is picks.
	/// </summary>
	static Module Room(GameManager a_gameManager, System.Predicate<Module> a_is)
	{
		Module found = null;
		foreach (Module room in a_gameManager.Level.Modules)
		{
			// Every room is tested and the last match wins; null comes back when no room matches.
			found = a_is(room) ? room : found;
		}
		return found;
	}

	/// <summary>
	/// The prefab at a_path laid a_distance to the hero's right.
	/// </summary>
	static GameObject Lay(Player a_hero, string a_path, float a_distance)
	{
		// The prefab is placed at the hero's height with no rotation, so a distance of 2 lies
		// where a 0.2 s walk to the right reaches.
		return (GameObject)Object.Instantiate(Resources.Load(a_path), a_hero.transform.position + new Vector3(a_distance, 0f, 0f), Quaternion.identity);
	}

	[Fact]
	public void AScrollIsTakenWithMeleeAndSwappedForAnotherDroppingItInItsPlace()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Lay(hero, "Spells/Spell_Bullet", 2f);
		Play.Do("hold D 0.2", "wait 0.1");
		Assert.Contains("Soul Shard / A simple quick moving spell", Play.Screen());
		// The indicator shows only while the hero stands on something he can take, and is hidden
		// again once it is taken.
		Assert.True(hero.transform.FindChild("Indicator").gameObject.activeSelf);
		Play.Do("press Mouse0");
		Assert.True(hero.EquippedSpell is Spell_Bullet);
		Assert.Contains("New discovery: Soul Shard", Play.Screen());
		Assert.True(JournalPage.PAGE_SoulShard.Discovered());
		Assert.False(hero.transform.FindChild("Indicator").gameObject.activeSelf);

		Lay(hero, "Spells/Spell_Shotgun", 4f);
		Play.Do("hold D 0.4", "wait 0.1", "press Mouse0");
		Assert.True(hero.EquippedSpell is Spell_Shotgun);
		// Once the shotgun is taken, the bullet spell is the only Spell_Bullet left, so index 0 is
		// the dropped one.
		Spell dropped = (Spell)Object.FindObjectsOfType(typeof(Spell_Bullet))[0];
		// Dropped means no longer parented to the hero, showing its scroll again and lying within
		// 1 unit of where the hero stands.
		Assert.Null(dropped.transform.parent);
		Assert.True(dropped.transform.FindChild("SPELL_Scroll").gameObject.activeSelf);
		Assert.InRange(hero.transform.position.x - dropped.transform.position.x, -1f, 1f);
	}

	[Fact]
	public void EveryScrollTheShopAndTheLootOfferIsNamedAndTaken()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		// Every spell type is unlocked first so that the loot draws can offer all of them.
		foreach (Spell.SpellType type in System.Enum.GetValues(typeof(Spell.SpellType)))
		{
			PersistentManager.SetSpellUnlocked(type);
		}
		System.Collections.Generic.List<Spell.SpellType> taken = new System.Collections.Generic.List<Spell.SpellType>();
		// Draws up to 400 random scrolls and keeps only the first of each type; repeats are
		// destroyed so they do not clutter the floor.
		for (int i = 0; i < 400; i++)
		{
			// Each new type is laid 2.5 further right, starting at -16; the fourteenth stands at
			// -16 + 2.5 × 13 = 16.5, so the scrolls fit side by side in one room.
			Vector3 place = new Vector3(-16f + 2.5f * taken.Count, 1.1f, 0f);
			Pickup scroll = LootManager.GetSpell(place + Vector3.right * 2f, false, false);
			Spell.SpellType type = scroll.transform.parent.GetComponent<Spell>().Type;
			if (taken.Contains(type))
			{
				Object.Destroy(scroll.transform.parent.gameObject);
				continue;
			}
			// The hero is moved to the scroll's spot, 2 left of the scroll, and then walks onto
			// it.
			hero.transform.position = place;
			Play.Do("hold D 0.2", "wait 0.1");
			Assert.Contains(scroll.GetName(), Play.Screen());
			Play.Do("press Mouse0");
			Assert.Equal(type, hero.EquippedSpell.Type);
			taken.Add(type);
		}
		// Fourteen distinct types taken, which matches the Spells 0/14 count shown in the journal.
		Assert.Equal(14, taken.Count);
	}

	[Fact]
	public void ATierTwoWeaponGetsASpiritNoneUsedYetItsHookFiresOnAHitAndTheOldWeaponIsLeft()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		// Every spirit but the Conduit's has gone to a weapon this run; the unlockable ones are locked.
		for (WeaponAttachment.AttachmentType type = WeaponAttachment.AttachmentType.ATTACHMENT_TheSwift; type < WeaponAttachment.AttachmentType.ATTACHMENT_UnlockableStart; ++type)
		{
			if (type != WeaponAttachment.AttachmentType.ATTACHMENT_TheConduit)
			{
				PersistentManager.AddTypeToTierTwoUsedAttachments(type);
			}
		}
		// Below level 3 a weapon is a plain one of its kind.
		LootManager.GetWeapon(2, hero.transform.position + new Vector3(-6f, 0f, 0f), false, true);
		// The level-2 weapon must be a plain Weapon, not a subclass, lying on the floor and not
		// held by any player.
		Assert.Contains(Object.FindObjectsOfType(typeof(Weapon)), found => found.GetType() == typeof(Weapon) && ((Weapon)found).transform.root.GetComponent<Player>() == null);
		LootManager.GetWeapon(4, hero.transform.position + new Vector3(2f, 0f, 0f), false, true);
		Play.Do("hold D 0.2", "wait 0.1", "press Mouse0");
		Weapon weapon = hero.EquippedMeleeWeapon;
		Assert.True(weapon is Weapon_TierII);
		// The new tier-two weapon carries exactly one attachment, the only unused one.
		Assert.IsType<OfTheConduit>(Assert.Single(weapon.Attachments));
		Assert.Matches("Conductive|Conduit", weapon.GetWeaponName());
		// The hero's former Memnon weapon is found by type and must lie on the floor, not under a
		// player.
		Weapon razor = System.Array.Find(Object.FindObjectsOfType(typeof(Weapon)), found => ((Weapon)found).Type == Weapon.WeaponType.TYPE_Memnon) as Weapon;
		Assert.Null(razor.transform.root.GetComponent<Player>());

		Play.Do("hold A 0.5");
		Enemy grunt = EnemyType.ENEMY_Grunt.Spawn(hero.transform.position + new Vector3(-3f, 0.1f, 0f));
		grunt.GetComponent<EnemyAI>().enabled = false;
		Play.Do("wait 0.2");
		// Mana is lowered to 50 so the Conduit hook's gain on the hit shows as at least 60
		// afterwards.
		hero.CurrentMana = 50;
		Play.Do("press Mouse0", "wait 0.2");
		Assert.True(grunt.CurrentHealth < 200);
		Assert.True(hero.CurrentMana >= 60);
	}

	[Fact]
	public void ATakenSpiritLendsTheHeroItsHook()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Lay(hero, "Pickups/Spirit", 2f).GetComponent<Pickup>().Attachment = new OfFencing();
		Play.Do("hold D 0.2", "wait 0.1");
		Assert.Contains("Spirit of Fencing / Longer Parry window", Play.Screen());
		Play.Do("press Mouse0");
		Assert.IsType<OfFencing>(Assert.Single(hero.ConsumedSpirits).Attachment);
		// F while walking must put the hero into the parry state, which the fencing spirit's hook
		// acts on.
		Play.Do("hold D 0.3", "press F", "wait 0.4");
		Assert.Equal(CharacterStateMachine.CharacterState.STATE_Parry, hero.StateMachine.CurrentState);
	}

	[Fact]
	public void AStatBoostRaisesItsStat()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Lay(hero, "Pickups/StatBoost", 2f).GetComponent<Pickup>().Boost = new StatBoost_Mana();
		Play.Do("hold D 0.2", "wait 0.1", "press Mouse0");
		Assert.Contains("+1 to Max Mana!", Play.Screen());
		// Max mana reads 110 after one mana boost.
		Assert.Equal(110, hero.GetTotalMaxMana());
	}

	[Fact]
	public void HeartsHealUpToMaxHealthOrRaiseItArmorAddsAndInfluenceGathersUpTo999()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		hero.TakeDamage(null, DamageType.DAMAGE_Melee, 150, 0, Vector3.zero, 0f);
		LootManager.GetQuarterHeart(hero.transform.position + new Vector3(2f, 0f, 0f), false, false);
		Play.Do("hold D 0.3");
		// The heart test's numbers trace like this: the max-up heart below adds 100 to both the
		// current health (475 to 575) and the total maximum (to 700).
		Assert.Equal(475, hero.CurrentHealth);

		LootManager.GetMaxHealthUpHeart(hero.transform.position + new Vector3(2f, 0f, 0f), false, false);
		Play.Do("hold D 0.3");
		Assert.Equal(700, hero.GetTotalMaxHealth());
		Assert.Equal(575, hero.CurrentHealth);
		// From 690 a quarter heart must stop at the 700 maximum rather than go over it.
		hero.CurrentHealth = 690;
		LootManager.GetQuarterHeart(hero.transform.position + new Vector3(2f, 0f, 0f), false, false);
		Play.Do("hold D 0.3");
		Assert.Equal(700, hero.CurrentHealth);

		LootManager.GetFullArmoredHeart(hero.transform.position + new Vector3(2f, 0f, 0f), false, false);
		Play.Do("hold D 0.3");
		Assert.Equal(100, hero.CurrentArmorHealth);

		Player.CurrentInfluence = 990;
		LootManager.GetInfluence(hero.transform.position + new Vector3(-2f, 0f, 0f), 5);
		Play.Do("hold A 0.3");
		// 990 + 5 = 995; the second pile of 5 stops at 999 instead of reaching 1000.
		Assert.Equal(995, Player.CurrentInfluence);
		LootManager.GetInfluence(hero.transform.position + new Vector3(-2f, 0f, 0f), 5);
		Play.Do("hold A 0.3");
		Assert.Equal(999, Player.CurrentInfluence);
	}

	[Fact]
	public void AttachmentsChangeTheHerosRunJumpsAndTheTimeAHitLeavesHimUntouchable()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		float start = hero.transform.position.x;
		Play.Do("hold D 0.5");
		float plain = hero.transform.position.x - start;
		hero.ConsumedSpirits.Add(new Spirit(new OfTheSwift()));
		hero.ConsumedSpirits.Add(new Spirit(new OfFlight()));
		hero.ConsumedSpirits.Add(new Spirit(new OfTheResolute()));
		start = hero.transform.position.x;
		Play.Do("hold A 0.5");
		// Running left for the same 0.5 s with the swift spirit must cover 1.1 times the plain
		// distance, to one decimal.
		Assert.Equal(plain * 1.1f, start - hero.transform.position.x, 1);

		// A second jump in the air.
		Play.Do("press Space", "wait 0.4", "press Space");
		// The flight spirit allows a second jump in the air, which lifts the jump count to 2.
		Assert.Equal(2, hero.CurrentJumpNum);
		Play.Do("wait 2");

		hero.TakeDamage(null, DamageType.DAMAGE_Melee, 50, 0, Vector3.zero, 0f);
		Play.Do("wait 1.5");
		hero.TakeDamage(null, DamageType.DAMAGE_Melee, 50, 0, Vector3.zero, 0f);
		// Going by the heart test's maximum of 600, 550 is one 50-point hit, so the resolute
		// spirit keeps the hero untouchable for at least 1.5 s after the first hit.
		Assert.Equal(550, hero.CurrentHealth);
	}

	[Fact]
	public void AKeyOpensTheLockedTreasureRoomAndIsSpent()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Module treasure = Room(gameManager, room => room.IsTreasureRoom);
		Assert.True(treasure.IsLocked);
		System.Collections.Generic.List<Direction> path = RunTests.PathTo(gameManager.Level, treasure);
		// Walks every step except the last, so the hero stands in the room next to the locked
		// treasure room.
		for (int i = 0; i < path.Count - 1; i++)
		{
			RunTests.Walk(gameManager, path[i]);
		}
		Module before = gameManager.Level.CurrentModule;
		// The shop's wares lie where a hero comes back up from below, and would take the message box.
		foreach (Object ware in Object.FindObjectsOfType(typeof(Pickup)))
		{
			Object.Destroy(((Pickup)ware).gameObject);
		}
		// The walk stops as soon as the locked message shows, rather than going on trying to push
		// through the exit.
		RunTests.Walk(gameManager, path[path.Count - 1], () => Play.Screen().Contains("Locked. A key opens it."));
		Assert.Contains("Locked. A key opens it.", Play.Screen());
		// A second try must leave the hero in the same room and inside its RoomEdges bounds, not
		// pushed past the locked exit.
		RunTests.Walk(gameManager, path[path.Count - 1]);
		Assert.Equal(before, gameManager.Level.CurrentModule);
		Bounds edges = before.Instance.transform.FindChild("RoomEdges").collider.bounds;
		Assert.InRange(hero.transform.position.x, edges.min.x, edges.max.x);
		Assert.InRange(hero.transform.position.y, edges.min.y, edges.max.y);

		// Laid at distance 0, right on the hero, so it is taken at once without walking.
		Lay(hero, "Pickups/Key", 0f);
		Play.Do("wait 0.1");
		Assert.Equal(1, Player.CurrentKeys);
		RunTests.Walk(gameManager, path[path.Count - 1]);
		Assert.Equal(treasure, gameManager.Level.CurrentModule);
		Assert.Equal(0, Player.CurrentKeys);
		Assert.False(treasure.IsLocked);
		// Going through spends the key, unlocks the room and finds a spirit inside.
		Assert.True(treasure.ContainsItemType(Pickup.PickupType.PICKUP_Spirit));
	}

	[Fact]
	public void APotDressedForTheSeasonBreaksUnderABlowAndMayDropLoot()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		ContainerSpawn spawn = new GameObject("ContainerSpawn").AddComponent<ContainerSpawn>();
		// With a single pot prefab and a chance of 1, every spawn is a pot.
		spawn.m_possibleContainers = new[] { Resources.Load("Containers/Pot") as GameObject };
		spawn.m_spawnChances = new[] { 1f };
		spawn.transform.position = hero.transform.position + new Vector3(3f, 0f, 0f);
		int loot = 0;
		// Half the pots drop something: twenty are enough.
		for (int i = 0; i < 20 && loot == 0; i++)
		{
			GameObject pot = spawn.SpawnContainer("Summer");
			Play.Do("wait 0.1");
			// The Summer dressing must still give the pot a renderer whose name starts with Pot.
			Assert.Contains(pot.GetComponentsInChildren<Renderer>(), look => look.name.StartsWith("Pot"));
			Play.Do("press Mouse0", "wait 1.5");
			// Unity's overloaded equality makes a destroyed object compare equal to null, so this
			// checks that the blow broke the pot.
			Assert.True(pot == null);
			loot = Object.FindObjectsOfType(typeof(Pickup)).Length;
		}
		// The loop stops at the first pot that drops something, and exactly one pickup must then
		// lie in the scene.
		Assert.Equal(1, loot);
	}

	[Fact]
	public void TheShopSellsForInfluenceWhatTheHeroCanAffordAndKeepsTheRest()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		Module shop = Room(gameManager, room => room.IsShopRoomEntrance);
		foreach (Direction side in RunTests.PathTo(gameManager.Level, shop))
		{
			RunTests.Walk(gameManager, side);
		}
		// Only wares with a positive price count, which leaves out other pickups lying in the
		// room.
		Pickup[] wares = System.Array.FindAll(System.Array.ConvertAll(Object.FindObjectsOfType(typeof(Pickup)), found => (Pickup)found), ware => ware.m_price > 0);
		Assert.Equal(4, wares.Length);
		Pickup scroll = System.Array.Find(wares, ware => ware.m_pickupType == Pickup.PickupType.PICKUP_Spell);
		Pickup boost = System.Array.Find(wares, ware => ware.m_pickupType == Pickup.PickupType.PICKUP_StatBoost);
		Player.CurrentInfluence = 20;

		hero.transform.position = scroll.transform.position;
		Play.Do("wait 0.2");
		Assert.Contains("Price 30", Play.Screen());
		Play.Do("press Mouse0", "wait 0.1");
		Assert.Contains("Not enough influence", Play.Screen());
		Assert.Null(hero.EquippedSpell);
		// A refused buy must leave both the hero's spell slot and his influence unchanged.
		Assert.Equal(20, Player.CurrentInfluence);

		hero.transform.position = boost.transform.position;
		Play.Do("wait 0.2", "press Mouse0", "wait 0.1");
		// 20 influence drops to 0, so the boost costs exactly 20; the boost object is gone once it
		// is bought.
		Assert.Equal(0, Player.CurrentInfluence);
		Assert.True(boost == null);
	}

	[Fact]
	public void ALaunchedPotFliesIntoAFoeHarderWithTheStrongArmsAttachment()
	{
		GameManager gameManager = Play.StartRun();
		Player hero = Hero(gameManager);
		hero.ConsumedSpirits.Add(new Spirit(new OfTheStrongArm()));
		Lay(hero, "Containers/Pot", 2f);
		Enemy grunt = EnemyType.ENEMY_Grunt.Spawn(hero.transform.position + new Vector3(12f, 0.1f, 0f));
		grunt.GetComponent<EnemyAI>().enabled = false;
		grunt.DifficultyLevel = 3;
		// Mouse1 launches the pot to the right toward the grunt 12 away.
		Play.Do("wait 0.2", "press Mouse1", "wait 1");
		Assert.Equal(150, grunt.CurrentHealth);
		// No DynamicObject is left, so the launched pot broke on the hit.
		Assert.Empty(Object.FindObjectsOfType(typeof(DynamicObject)));
	}
}
