using UnityEngine;

/// <summary>
/// Makes the loot that rooms and events give: weapons, hearts, spirits, influence and the gods'
/// aspects. An item that is persistent stays in its room when the heroes leave; the rest goes with
/// the room.
/// </summary>
public static class LootManager
{
	/// <summary>
	/// From this level on a weapon is a tier-two one, with rolled stats and a spirit.
	/// </summary>
	private const int TIER_TWO_LEVEL = 3;

	private static readonly Weapon.WeaponType[] s_lootWeapons =
	{
		Weapon.WeaponType.TYPE_Razor, Weapon.WeaponType.TYPE_NotchedSword, Weapon.WeaponType.TYPE_HeavyAxe, Weapon.WeaponType.TYPE_Mace,
		Weapon.WeaponType.TYPE_Finger, Weapon.WeaponType.TYPE_CurvedBlade, Weapon.WeaponType.TYPE_Gada,
	};

	/// <summary>
	/// The scrolls of the spell kinds the game names (Spell.GetName).
	/// </summary>
	private static readonly string[] s_lootSpells =
	{
		"Spell_Bullet", "Spell_Shotgun", "Spell_Burst", "Spell_Boomerang", "Spell_Turret", "Spell_Stopper", "Spell_Bursterang",
		"Spell_Shotgunerang", "Spell_Grenade", "Spell_Bomb", "Spell_Spawner", "Spell_LivingSpit", "Spell_Totgun", "Spell_Turst",
	};

	/// <summary>
	/// A weapon of a kind the heroes' proficiencies know, fit for level a_level.
	/// </summary>
	public static void GetWeapon(int a_level, Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		Place((a_level >= TIER_TWO_LEVEL ? "Weapons/TierII/" : "Weapons/") + s_lootWeapons[Random.Range(0, s_lootWeapons.Length)], a_position, a_dissolveIn, a_persistent);
	}

	public static Pickup GetQuarterHeart(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		Pickup heart = Place("Pickups/Heart", a_position, a_dissolveIn, a_persistent);
		heart.m_amount = HeartPiece.MAX_PLAYER_HEART / 4;
		return heart;
	}

	/// <summary>
	/// A heart that raises max health by a heart and fills it.
	/// </summary>
	public static Pickup GetMaxHealthUpHeart(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		Pickup heart = Place("Pickups/Heart", a_position, a_dissolveIn, a_persistent);
		heart.m_amount = HeartPiece.MAX_PLAYER_HEART;
		heart.m_raisesMaxHealth = true;
		return heart;
	}

	public static void GetFullArmoredHeart(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		Place("Pickups/ArmorHeart", a_position, a_dissolveIn, a_persistent).m_amount = ArmorHeartPiece.ARMORED_HEART_AMOUNT;
	}

	public static void GetInfluence(Vector3 a_position, int a_amount)
	{
		Place("Pickups/Influence", a_position, false, false).m_amount = a_amount;
	}

	public static void GetKey(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		Place("Pickups/Key", a_position, a_dissolveIn, a_persistent);
	}

	public static void GetSpirit(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		Place("Pickups/Spirit", a_position, a_dissolveIn, a_persistent).Attachment = RandomSpirit();
	}

	/// <summary>
	/// A spirit's attachment, of a kind that can turn up, as a tier-two weapon's is chosen.
	/// </summary>
	public static WeaponAttachment RandomSpirit()
	{
		WeaponAttachment.AttachmentType type;
		do
		{
			type = (WeaponAttachment.AttachmentType)Random.Range((int)WeaponAttachment.AttachmentType.ATTACHMENT_None + 1, (int)WeaponAttachment.AttachmentType.ATTACHMENT_UnlockableEnd);
		}
		while (type == WeaponAttachment.AttachmentType.ATTACHMENT_UnlockableStart || !PersistentManager.GetSpiritUnlocked(type));
		return (WeaponAttachment)System.Activator.CreateInstance(System.Type.GetType("Of" + type.ToString().Substring("ATTACHMENT_".Length)));
	}

	public static Pickup GetStatBoost(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		Pickup boost = Place("Pickups/StatBoost", a_position, a_dissolveIn, a_persistent);
		boost.Boost = RandomStatBoost();
		return boost;
	}

	/// <summary>
	/// A boost to a stat, of a kind chosen at random.
	/// </summary>
	public static StatBoost RandomStatBoost()
	{
		StatBoost[] boosts =
		{
			new StatBoost_Mana(), new StatBoost_ManaRegen(), new StatBoost_MeleePower(), new StatBoost_MeleeSpeed(), new StatBoost_Milk(),
			new StatBoost_SpellLifetime(), new StatBoost_SpellPower(), new StatBoost_SpellSpeed(), new StatBoost_StaggerDamage(),
		};
		return boosts[Random.Range(0, boosts.Length)];
	}

	/// <summary>
	/// A spell scroll of one of the heroes' spell kinds, of those unlocked.
	/// </summary>
	public static Pickup GetSpell(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		string spell;
		do
		{
			spell = s_lootSpells[Random.Range(0, s_lootSpells.Length)];
		}
		while (!PersistentManager.GetSpellUnlocked((Spell.SpellType)System.Enum.Parse(typeof(Spell.SpellType), "SPELL_" + spell.Substring("Spell_".Length))));
		return Place("Spells/" + spell, a_position, a_dissolveIn, a_persistent);
	}

	public static void GetAgni(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		GetAspect(new AspectOfAgni(), a_position, a_dissolveIn, a_persistent);
	}

	public static void GetHachiman(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		GetAspect(new AspectOfHachiman(), a_position, a_dissolveIn, a_persistent);
	}

	public static void GetHermes(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		GetAspect(new AspectOfHermes(), a_position, a_dissolveIn, a_persistent);
	}

	public static void GetLoki(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		GetAspect(new AspectOfLoki(), a_position, a_dissolveIn, a_persistent);
	}

	public static void GetZephyrus(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		GetAspect(new AspectOfZephyrus(), a_position, a_dissolveIn, a_persistent);
	}

	public static void GetBalor(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		GetAspect(new AspectOfBalor(), a_position, a_dissolveIn, a_persistent);
	}

	public static void GetSkadi(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		GetAspect(new AspectOfSkadi(), a_position, a_dissolveIn, a_persistent);
	}

	/// <summary>
	/// a_aspect, for the slots of a kind chosen at random.
	/// </summary>
	public static Pickup GetAspect(Aspect a_aspect, Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		Pickup pickup = Place("Pickups/Aspect", a_position, a_dissolveIn, a_persistent);
		pickup.Aspect = a_aspect;
		pickup.m_aspectSlot = (Aspect.AspectDefinitionType)Random.Range((int)Aspect.AspectDefinitionType.DEFINITION_Weapon, (int)Aspect.AspectDefinitionType.DEFINITION_Max);
		return pickup;
	}

	/// <summary>
	/// A god's breath, of a kind chosen at random as Fortuna's breath chooses one.
	/// </summary>
	public static Pickup GetBreath(Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		System.Type type = null;
		while (type == null)
		{
			type = System.Type.GetType("BreathOf" + ((Breath.BreathType)Random.Range((int)Breath.BreathType.BREATH_None + 1, (int)Breath.BreathType.BREATH_Max)).ToString().Substring("BREATH_".Length));
		}
		return GetBreath(a_position, (Breath)System.Activator.CreateInstance(type), a_persistent);
	}

	public static Pickup GetBreath(Vector3 a_position, Breath a_breath, bool a_persistent)
	{
		Pickup pickup = Place("Pickups/Breath", a_position, false, a_persistent);
		pickup.Breath = a_breath;
		return pickup;
	}

	/// <summary>
	/// The item at a_path, at a_position in the current room.
	/// </summary>
	private static Pickup Place(string a_path, Vector3 a_position, bool a_dissolveIn, bool a_persistent)
	{
		GameObject item = Object.Instantiate(Resources.Load(a_path), a_position, Quaternion.identity) as GameObject;
		Pickup pickup = item.GetComponentInChildren<Pickup>();
		pickup.DissolveIn = a_dissolveIn;
		Module room = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule;
		if (a_persistent)
		{
			room.UpdatePersistentObjectList(item, true);
		}
		else
		{
			item.transform.parent = room.Instance.transform;
		}
		return pickup;
	}
}
