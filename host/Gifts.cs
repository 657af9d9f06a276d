using UnityEngine;

/// <summary>
/// The things the gods' aspects and breaths make: rains, chains, patches, the laser and the
/// custom spells, with only the values the code reads.
/// </summary>
public static partial class Scenes
{
	static void RegisterGifts()
	{
		Engine.RegisterPrefab("AspectObjects/GranBwaSpell", () => Effect<GranBwaSpell>("GranBwaSpell"));
		Engine.RegisterPrefab("AspectObjects/GranBwaWeapon", () => Effect<GranBwaWeapon>("GranBwaWeapon"));
		Engine.RegisterPrefab("AspectObjects/RaijinChain", () => Effect<RaijinChain>("RaijinChain"));
		Engine.RegisterPrefab("AspectObjects/BalorShockwave", () => Effect<BalorShockwave>("BalorShockwave"));
		Engine.RegisterPrefab("AspectObjects/BalorManaLeach", BuildManaLeach);
		Engine.RegisterPrefab("AspectObjects/EyeOfBalor", BuildEye);
		Engine.RegisterPrefab("CustomSpells/Spell_Astral", () => CustomSpell<Spell_Astral>(80));
		Engine.RegisterPrefab("CustomSpells/DancingSlimeball", BuildSlimeball);
		Engine.RegisterPrefab("CustomSpells/SisterEgg", () => BuildEgg("SisterEgg", Resources.Load("Characters/Enemies/FlySmall") as GameObject));
		Engine.RegisterPrefab("CustomSpells/SisterEggPoison", () => BuildEgg("SisterEggPoison", null));
		Engine.RegisterPrefab("AspectObjects/TlalocPlayerRain", () => Rain<TlalocPlayerRain>("TlalocPlayerRain"));
		Engine.RegisterPrefab("AspectObjects/TlalocSpellRain", () => Rain<TlalocSpellRain>("TlalocSpellRain"));
		Engine.RegisterPrefab("AspectObjects/TlalocWeaponRain", () => Rain<TlalocWeaponRain>("TlalocWeaponRain"));
		Engine.RegisterPrefab("Particle/BreathEffects/Shiva/Laser/ShivaLaser", () => Effect<Renderer>("ShivaLaser"));
		Engine.RegisterPrefab("CustomSpells/Spell_LughSpear", () => CustomSpell<Spell_LughSpear>(150));
		Engine.RegisterPrefab("CustomSpells/Spell_Tiamat", () => CustomSpell<Spell_Tiamat>(100));
		Engine.RegisterPrefab("CustomSpells/Spell_Shiva", () => CustomSpell<Spell_Shiva>(400));
	}

	/// <summary>An object that does its work through a_T.</summary>
	static GameObject Effect<T>(string a_name) where T : Component, new()
	{
		GameObject effect = new GameObject(a_name);
		effect.AddComponent<T>();
		return effect;
	}

	/// <summary>The Maw's slimeball, its damage zone a trigger below it.</summary>
	static GameObject BuildSlimeball()
	{
		GameObject ball = new GameObject("DancingSlimeball");
		ball.tag = "CleanUp";
		ball.AddComponent<Renderer>();
		ball.AddComponent<DancingSlimeball>();
		Box(ball, "DamageZone", Vector3.zero, new Vector3(2f, 2f, 2f), true).AddComponent<DamageZone>();
		return ball;
	}

	static GameObject BuildEgg(string a_name, GameObject a_hatchling)
	{
		GameObject egg = new GameObject(a_name);
		egg.AddComponent<Renderer>();
		egg.AddComponent<Egg>().m_hatchling = a_hatchling;
		return egg;
	}

	/// <summary>Balor's mana leach: a trigger with its particles.</summary>
	static GameObject BuildManaLeach()
	{
		GameObject leach = Rain<BalorSpellLeach>("BalorManaLeach");
		leach.AddComponent<ParticleSystem>();
		return leach;
	}

	/// <summary>Balor's eye, with the spell it looses.</summary>
	static GameObject BuildEye()
	{
		GameObject eye = new GameObject("EyeOfBalor");
		eye.AddComponent<Renderer>();
		eye.AddComponent<EyeOfBalor>().m_balorSpell = Resources.Load("CustomSpells/Spell_Astral") as GameObject;
		return eye;
	}

	/// <summary>A rain: its cloud and hail over the trigger box it falls on.</summary>
	static GameObject Rain<T>(string a_name) where T : Component, new()
	{
		GameObject rain = new GameObject(a_name);
		BoxCollider collider = rain.AddComponent<BoxCollider>();
		collider.size = new Vector3(8f, 14f, 4f);
		collider.isTrigger = true;
		rain.layer = Layer.InteractiveObjects;
		Child(rain, "Tlaloc_Hail", Vector3.zero).AddComponent<ParticleSystem>();
		Child(rain, "TlalocWeaponCloud", new Vector3(0f, 6f, 0f)).AddComponent<Renderer>();
		rain.AddComponent<T>();
		return rain;
	}

	/// <summary>A god's own spell of a_damage, with the player's bolt.</summary>
	static GameObject CustomSpell<T>(int a_damage) where T : Spell, new()
	{
		GameObject root = new GameObject(typeof(T).Name);
		T spell = root.AddComponent<T>();
		spell.m_spellDamage = a_damage;
		spell.m_staggerDamage = 30;
		spell.m_speed = 40f;
		spell.m_lifetime = 1.5f;
		spell.m_spellProjectile = Resources.Load("Spells/Projectiles/PlayerBolt") as GameObject;
		return root;
	}
}
