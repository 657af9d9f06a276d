/*
 * Builds the weapon, spell scroll, pickup, pot and player projectile prefabs in code and registers
 * them with Engine by path. Every WEAPONS row becomes two prefabs, a plain Weapon and a
 * Weapon_TierII, both filled from the same row by position. Scrolls share one set of stats and
 * differ only in the spell class, projectile count and gravity given at registration. They load
 * the PlayerBolt and Fire prefabs by path, so both of those must be registered before a scroll is
 * first loaded.
 */
using UnityEngine;

/// <summary>
/// The weapons, the spell scrolls and the other items a run drops, with only the values the code
/// reads; damage is in hundredths of a heart, times in seconds.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Each hero's own weapon, and the kinds loot gives (tier two rolls its own stats): type,
	/// swing, damage, stagger, combo length, wind-up, swing, follow-up.
	/// </summary>
	static readonly object[][] WEAPONS =
	{
		new object[] { Weapon.WeaponType.TYPE_Razor, Weapon.WeaponSwingType.TYPE_Light, 55, 25, 3, 0.05f, 0.15f, 0.1f },
		new object[] { Weapon.WeaponType.TYPE_NotchedSword, Weapon.WeaponSwingType.TYPE_Light, 60, 25, 3, 0.05f, 0.15f, 0.1f },
		new object[] { Weapon.WeaponType.TYPE_HeavyAxe, Weapon.WeaponSwingType.TYPE_Heavy, 90, 25, 2, 0.15f, 0.1f, 0.15f },
		new object[] { Weapon.WeaponType.TYPE_Mace, Weapon.WeaponSwingType.TYPE_Heavy, 55, 35, 3, 0.15f, 0.1f, 0.15f },
		new object[] { Weapon.WeaponType.TYPE_Finger, Weapon.WeaponSwingType.TYPE_Heavy, 65, 25, 3, 0.1f, 0.1f, 0.15f },
		new object[] { Weapon.WeaponType.TYPE_CurvedBlade, Weapon.WeaponSwingType.TYPE_Light, 80, 30, 3, 0.05f, 0.15f, 0.1f },
		new object[] { Weapon.WeaponType.TYPE_Gada, Weapon.WeaponSwingType.TYPE_Heavy, 80, 20, 3, 0.15f, 0.1f, 0.15f },
		new object[] { Weapon.WeaponType.TYPE_Memnon, Weapon.WeaponSwingType.TYPE_Light, 50, 25, 3, 0.05f, 0.15f, 0.1f },
		new object[] { Weapon.WeaponType.TYPE_Theseus, Weapon.WeaponSwingType.TYPE_Light, 45, 20, 4, 0.05f, 0.15f, 0.1f },
		new object[] { Weapon.WeaponType.TYPE_Gil, Weapon.WeaponSwingType.TYPE_Heavy, 70, 35, 2, 0.15f, 0.1f, 0.15f },
		new object[] { Weapon.WeaponType.TYPE_Chulainn, Weapon.WeaponSwingType.TYPE_Light, 50, 25, 3, 0.05f, 0.15f, 0.1f },
		new object[] { Weapon.WeaponType.TYPE_Ghat, Weapon.WeaponSwingType.TYPE_Heavy, 60, 30, 2, 0.15f, 0.1f, 0.15f },
		new object[] { Weapon.WeaponType.TYPE_Midas, Weapon.WeaponSwingType.TYPE_Heavy, 55, 30, 3, 0.1f, 0.1f, 0.15f },
		new object[] { Weapon.WeaponType.TYPE_Hanuman, Weapon.WeaponSwingType.TYPE_Heavy, 65, 35, 3, 0.15f, 0.1f, 0.15f },
		new object[] { Weapon.WeaponType.TYPE_Generic, Weapon.WeaponSwingType.TYPE_Heavy, 60, 30, 3, 0.15f, 0.1f, 0.15f },
	};

	/// <summary>The heroes' weapons, in the order of HEROES.</summary>
	static readonly Weapon.WeaponType[] HERO_WEAPONS =
	{
		Weapon.WeaponType.TYPE_Memnon, Weapon.WeaponType.TYPE_Theseus, Weapon.WeaponType.TYPE_Gil, Weapon.WeaponType.TYPE_Chulainn,
		Weapon.WeaponType.TYPE_Ghat, Weapon.WeaponType.TYPE_Midas, Weapon.WeaponType.TYPE_Hanuman,
	};

	/// <summary>
	/// Each WEAPONS row is registered twice, under Weapons/ and Weapons/TierII/, with the same
	/// values; only the Weapon class differs.
	/// </summary>
	static void RegisterWeapons()
	{
		foreach (object[] weapon in WEAPONS)
		{
			// Copied on each iteration, so each pair of lambdas keeps its own row.
			object[] values = weapon;
			// Concatenating the boxed enum uses its name, so the Razor row lives at
			// Weapons/TYPE_Razor.
			Engine.RegisterPrefab("Weapons/" + values[0], () => BuildWeapon(values, false));
			Engine.RegisterPrefab("Weapons/TierII/" + values[0], () => BuildWeapon(values, true));
		}
		Engine.RegisterPrefab("Pickups/Heart", () => BuildPickup("Heart", Pickup.PickupType.PICKUP_Health));
		Engine.RegisterPrefab("Pickups/ArmorHeart", () => BuildPickup("ArmorHeart", Pickup.PickupType.PICKUP_Armor));
		Engine.RegisterPrefab("Pickups/Influence", () => BuildPickup("Influence", Pickup.PickupType.PICKUP_Influence));
		Engine.RegisterPrefab("Pickups/Key", () => BuildPickup("Key", Pickup.PickupType.PICKUP_Key));
		Engine.RegisterPrefab("Pickups/Spirit", () => BuildPickup("Spirit", Pickup.PickupType.PICKUP_Spirit));
		Engine.RegisterPrefab("Pickups/StatBoost", () => BuildPickup("StatBoost", Pickup.PickupType.PICKUP_StatBoost));
		Engine.RegisterPrefab("Pickups/Aspect", () => BuildPickup("Aspect", Pickup.PickupType.PICKUP_Aspect));
		Engine.RegisterPrefab("Pickups/Breath", () => BuildPickup("Breath", Pickup.PickupType.PICKUP_Breath));
		Engine.RegisterPrefab("Containers/Pot", BuildPot);
		// Every LevelType gets two pot looks under its name without the LEVEL_ prefix. The
		// Substring needs every member name to have at least those six characters.
		foreach (LevelManager.LevelType season in System.Enum.GetValues(typeof(LevelManager.LevelType)))
		{
			foreach (string look in new[] { "Pot1", "Pot2" })
			{
				// Copied so each lambda keeps its own look name.
				string name = look;
				Engine.RegisterPrefab("SeasonalAssets/LevelPieces/" + season.ToString().Substring("LEVEL_".Length) + "/Pot/" + name, () => BuildPotLook(name));
			}
		}
		// The number is the projectile count and the flag is gravity. Shotgun, Burst, Bursterang,
		// Shotgunerang, Totgun and Turst fire 3; only Grenade and Bomb fall.
		Engine.RegisterPrefab("Spells/Spell_Bullet", () => BuildScroll<Spell_Bullet>(1, false));
		Engine.RegisterPrefab("Spells/Spell_Shotgun", () => BuildScroll<Spell_Shotgun>(3, false));
		Engine.RegisterPrefab("Spells/Spell_Burst", () => BuildScroll<Spell_Burst>(3, false));
		Engine.RegisterPrefab("Spells/Spell_Boomerang", () => BuildScroll<Spell_Boomerang>(1, false));
		Engine.RegisterPrefab("Spells/Spell_Turret", () => BuildScroll<Spell_Turret>(1, false));
		Engine.RegisterPrefab("Spells/Spell_Stopper", () => BuildScroll<Spell_Stopper>(1, false));
		Engine.RegisterPrefab("Spells/Spell_Bursterang", () => BuildScroll<Spell_Bursterang>(3, false));
		Engine.RegisterPrefab("Spells/Spell_Shotgunerang", () => BuildScroll<Spell_Shotgunerang>(3, false));
		Engine.RegisterPrefab("Spells/Spell_Grenade", () => BuildScroll<Spell_Grenade>(1, true));
		Engine.RegisterPrefab("Spells/Spell_Bomb", () => BuildScroll<Spell_Bomb>(1, true));
		Engine.RegisterPrefab("Spells/Spell_Spawner", () => BuildScroll<Spell_Spawner>(1, false));
		Engine.RegisterPrefab("Spells/Spell_LivingSpit", () => BuildScroll<Spell_LivingSpit>(1, false));
		Engine.RegisterPrefab("Spells/Spell_Totgun", () => BuildScroll<Spell_Totgun>(3, false));
		Engine.RegisterPrefab("Spells/Spell_Turst", () => BuildScroll<Spell_Turst>(3, false));
		// The bolt every scroll loads by path.
		Engine.RegisterPrefab("Spells/Projectiles/PlayerBolt", BuildPlayerBolt);
		Engine.RegisterPrefab("Spells/AmmoOrb", BuildAmmoOrb);
	}

	/// <summary>
	/// A weapon as it lies in a room: the weapon with its blade, trail socket and charge point,
	/// beside the collider it is picked up by; a tier-two one rolls its stats and spirit.
	/// </summary>
	static GameObject BuildWeapon(object[] a_values, bool a_tierTwo)
	{
		// The root's name carries the enum name, for example Weapon_TYPE_HeavyAxe. The Weapon
		// itself sits on the child named Weapon, not on the root.
		GameObject root = new GameObject("Weapon_" + a_values[0]);
		// Picking up goes through a separate 2 by 2 by 2 child collider marked PICKUP_Weapon.
		Box(root, "PickupCollider", Vector3.zero, new Vector3(2f, 2f, 2f), true).AddComponent<Pickup>().m_pickupType = Pickup.PickupType.PICKUP_Weapon;
		GameObject body = Child(root, "Weapon", Vector3.zero);
		body.AddComponent<Renderer>();
		Child(body, "Blade", Vector3.zero).AddComponent<Renderer>();
		// Trail is a grandchild of the body: Weapon, then Trail_Socket, then Trail.
		GameObject trail = Child(Child(body, "Trail_Socket", Vector3.zero), "Trail", Vector3.zero);
		trail.AddComponent<ParticleSystem>();
		trail.AddComponent<Renderer>();
		Child(body, "ChargePoint", Vector3.zero).tag = "WeaponParticlePoint";
		// Weapon_TierII is stored in a Weapon variable, so it derives from Weapon and takes the
		// same fields below.
		Weapon weapon = a_tierTwo ? body.AddComponent<Weapon_TierII>() : body.AddComponent<Weapon>();
		weapon.m_weaponType = (Weapon.WeaponType)a_values[0];
		weapon.m_weaponSwingType = (Weapon.WeaponSwingType)a_values[1];
		// These are unboxing casts: columns 2 to 4 must be boxed int and 5 to 7 float, or the
		// first build throws InvalidCastException. The HeavyAxe row, for example, gives 90 damage,
		// 25 stagger, 2 combo swings and times of 0.15, 0.1 and 0.15 seconds.
		weapon.m_damage = (int)a_values[2];
		weapon.m_staggerDamage = (int)a_values[3];
		weapon.m_maxComboSwings = (int)a_values[4];
		weapon.m_windUpTime = (float)a_values[5];
		weapon.m_swingTime = (float)a_values[6];
		weapon.m_followUpTime = (float)a_values[7];
		// WeaponParticles is added to the same child after the stats are filled.
		body.AddComponent<WeaponParticles>();
		return root;
	}

	/// <summary>
	/// A spell scroll of a_projectiles projectiles, falling ones where a_gravity, as it lies in a
	/// room; turrets fire the player's bolt, a pillar or living spit leaves fire.
	/// </summary>
	static GameObject BuildScroll<T>(int a_projectiles, bool a_gravity) where T : Spell, new()
	{
		// The root is named after the spell class, which matches its Spells/ path, for example
		// Spell_Bullet.
		GameObject root = new GameObject(typeof(T).Name);
		// The pickup collider and the scroll's renderer are on the child SPELL_Scroll; the spell
		// component is on the root.
		GameObject scroll = Box(root, "SPELL_Scroll", Vector3.zero, new Vector3(2f, 2f, 2f), true);
		scroll.AddComponent<Renderer>();
		scroll.AddComponent<Pickup>().m_pickupType = Pickup.PickupType.PICKUP_Spell;
		T spell = root.AddComponent<T>();
		// The kinds that join two others come from the second tier on.
		spell.m_tier = spell is Spell_Bursterang || spell is Spell_Shotgunerang ? Spell.SpellTier.TIER_II : Spell.SpellTier.TIER_I;
		// All kinds share these numbers; only the tier, projectile count and gravity differ.
		spell.m_manaCost = 25;
		spell.m_spellDamage = 60;
		spell.m_staggerDamage = 20;
		spell.m_speed = 30f;
		spell.m_lifetime = 1.5f;
		spell.m_numProjectiles = a_projectiles;
		spell.m_hasGravity = a_gravity;
		spell.m_spellProjectile = Resources.Load("Spells/Projectiles/PlayerBolt") as GameObject;
		// Fire is loaded for every scroll but set only on Spell_Spawner and Spell_LivingSpit
		// below.
		GameObject fire = Resources.Load("Particle/Fire") as GameObject;
		// Totgun and Turst also use the player bolt as the projectile they spawn.
		if (spell is Spell_Totgun)
		{
			(spell as Spell_Totgun).m_spawnedProjectile = spell.m_spellProjectile;
		}
		if (spell is Spell_Turst)
		{
			(spell as Spell_Turst).m_spawnedProjectile = spell.m_spellProjectile;
		}
		if (spell is Spell_Spawner)
		{
			(spell as Spell_Spawner).SpawnObject = fire;
		}
		if (spell is Spell_LivingSpit)
		{
			(spell as Spell_LivingSpit).SpawnObject = fire;
		}
		return root;
	}

	/// <summary>An item taken as it is, of a_type.</summary>
	static GameObject BuildPickup(string a_name, Pickup.PickupType a_type)
	{
		// One builder serves all eight pickup kinds: a 1.5 unit trigger cube on the
		// InteractiveObjects layer, named after a_name.
		GameObject item = new GameObject(a_name);
		item.AddComponent<Renderer>();
		BoxCollider collider = item.AddComponent<BoxCollider>();
		collider.size = new Vector3(1.5f, 1.5f, 1.5f);
		collider.isTrigger = true;
		item.layer = Layer.InteractiveObjects;
		item.AddComponent<Pickup>().m_pickupType = a_type;
		return item;
	}

	/// <summary>A pot a blow breaks; its look is the season's.</summary>
	static GameObject BuildPot()
	{
		// The pot carries the DynamicObject tag and component, with a 1.5 by 2 by 1.5 trigger
		// collider; its renderer is on the child Look.
		GameObject pot = new GameObject("Pot");
		pot.tag = "DynamicObject";
		BoxCollider collider = pot.AddComponent<BoxCollider>();
		collider.size = new Vector3(1.5f, 2f, 1.5f);
		collider.isTrigger = true;
		pot.AddComponent<DynamicObject>();
		Child(pot, "Look", Vector3.zero).AddComponent<Renderer>();
		return pot;
	}

	static GameObject BuildPotLook(string a_name)
	{
		// A seasonal look prefab holds only a renderer, under the name it was registered with.
		GameObject look = new GameObject(a_name);
		look.AddComponent<Renderer>();
		return look;
	}

	static GameObject BuildAmmoOrb()
	{
		GameObject orb = new GameObject("AmmoOrb");
		orb.AddComponent<Renderer>();
		return orb;
	}

	static GameObject BuildPlayerBolt()
	{
		// Like the enemy bolt, a kinematic trigger moved by SpellMovement, but this one also has a
		// Renderer.
		GameObject bolt = new GameObject("PlayerBolt");
		bolt.AddComponent<BoxCollider>().isTrigger = true;
		bolt.AddComponent<Rigidbody>().isKinematic = true;
		bolt.AddComponent<Renderer>();
		bolt.AddComponent<SpellMovement>();
		return bolt;
	}
}
