/*
 * Defines the base MonoBehaviour for melee weapons: it holds swing and damage tuning, and moves
 * the weapon's root object between the world, as a pickup, and a character's equip point. Awake
 * collects the trail particle systems under Trail_Socket and every other renderer, finds the
 * sibling PickupCollider, and then lets subclasses add attachments through GiveAttachment.
 * EquipWeapon and UnequipWeapon swap layers, toggle the pickup, hand the weapon's renderers to or
 * from the Player, and update the current module's persistent object list. Each proficiency getter
 * returns a bonus when the wielder fits the weapon type, or when an attachment forces proficiency,
 * plus a step for every OfTheMaster attachment found. A static region maps weapon types to cached
 * icons, names, descriptions and flavor text, and throws for types it does not list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The script sits on a child of the weapon's root object: Awake looks up PickupCollider under
/// transform.parent and stores transform.root as m_parent, which is the object that equip and
/// unequip reparent.
/// </summary>
public class Weapon : MonoBehaviour {
    /// <summary>
    /// Members take implicit integers counting up from TYPE_Invalid = 0, and Unity stores the
    /// public m_weaponType field by that integer. Inserting a member in the middle therefore
    /// changes what every later value in existing scenes and prefabs refers to.
    /// </summary>
    public enum WeaponType {
		TYPE_Invalid = 0,
		TYPE_Generic,
		TYPE_Axe,
		TYPE_Dagger,
		TYPE_Maul,
		TYPE_Spear,
		TYPE_Staff,
		TYPE_Sword,
		TYPE_StarterSword,
		TYPE_StarterSpear,
		TYPE_StarterAxe,
		TYPE_StarterGreatsword,
		TYPE_StarterDagger,
		TYPE_Ghat,
		TYPE_Gil,
		TYPE_Memnon,
		TYPE_Chulainn,
		TYPE_Midas,
		TYPE_Razor,
		TYPE_Mace,
		TYPE_CurvedBlade,
		TYPE_Finger,
		TYPE_HeavyAxe,
		TYPE_Theseus,
		TYPE_NotchedSword,
		TYPE_Hanuman,
		TYPE_Gada,
		TYPE_UniqueStart,
		TYPE_UniqueKey,
		TYPE_UniqueFortuna,
		TYPE_UniqueItzli,
		TYPE_UnlockStart,
		TYPE_UniqueLinkblade,
		TYPE_UniqueTwig,
		TYPE_UniqueHand,
		TYPE_UniqueCrystalMace,
		TYPE_UniqueAxeOfMightyHeroes,
		TYPE_UniqueMasher,
		TYPE_UnlockEnd,
		TYPE_UniqueEnd,
		TYPE_Max,
	}
	
	/// <summary>
	/// GetBaseSwingTime only tests for TYPE_Light, so TYPE_Heavy, TYPE_Invalid and TYPE_Max all get
	/// the heavy timing.
	/// </summary>
	public enum WeaponSwingType {
		TYPE_Invalid = 0,
		TYPE_Heavy,
		TYPE_Light,
		
		TYPE_Max
	}
	
	/// <summary>
	/// Base swing times added to m_mandatoryRecoveryTime in GetBaseSwingTime. With the default
	/// recovery of 0.2, a light weapon gives 0.15 + 0.2 = 0.35 and a heavy one gives 0.1 + 0.2 =
	/// 0.3.
	/// </summary>
	public const float HEAVY_WEAPON_SWING_TIME = 0.1f;
	public const float LIGHT_WEAPON_SWING_TIME = 0.15f;

    public const float HEAVY_WEAPON_POWER_SWING_TIME = 0.15f;
    public const float LIGHT_WEAPON_POWER_SWING_TIME = 0.15f;

    public const float BASE_CHARGE_RATE = 0.5f;
    public const float BASE_CHARGE_AMOUNT = 0.5f;

    public const int MIN_COMBO_FINISH_KNOCKBACK_FORCE = 25;

	
	/// <summary>
	/// Static, so one name is picked the first time any Fortuna text is asked for and is then
	/// shared by every instance and by both GetWeaponDecription and GetFlavor for the rest of the
	/// run. Null means no pick has happened yet.
	/// </summary>
	private static string s_fortunaName;

    /// <summary>
    /// Pool for that pick. The int overload of Random.Range excludes its upper bound, so the index
    /// runs from 0 to Length - 1.
    /// </summary>
    private static readonly string[] s_fortunaNames = new string[]
    {
        "Orlan",
        "Brisk",
        "Tamberlin",
        "Fennick",
        "QWXZR",
        "Dellaway",
        "Ostroven",
        "Pippa",
        "Rue Alder",
        "Kobbet"
    };

	/// <summary>
	/// Drives every type switch in this class: names, descriptions, icons, range override and which
	/// proficiency getter applies.
	/// </summary>
	public WeaponType m_weaponType;
	public WeaponSwingType m_weaponSwingType;
	
	public int m_damage = 1;
	public int m_staggerDamage = 1;
	/// <summary>
	/// The inspector value is kept only for TYPE_Generic and TYPE_Staff; Awake overwrites it with
	/// WEAPON_RANGE for every other type.
	/// </summary>
	public float m_range = 1.0f;
	public int m_launchFactor = 1;
	public float m_windUpTime = 1.0f;
	public float m_swingTime = 1.0f;
	public float m_followUpTime = 1.0f;
	public float m_mandatoryRecoveryTime = 0.2f; //every weapon swing should spend this amount of time recovering after follow up time
	public float m_interuptRecoveryTime = 0.2f;
	public float m_comboFinishRecoverTime = 1.0f;
	public int m_maxComboSwings = 1;
	
	/// <summary>
	/// Range forced in Awake onto all types except TYPE_Generic and TYPE_Staff.
	/// </summary>
	protected const float WEAPON_RANGE = 7.5f;
	
	/// <summary>
	/// Per-instance cache for GetWeaponIcon. It stays null for types that switch does not cover, so
	/// those types run the switch again on every call.
	/// </summary>
	protected Texture2D m_weaponIcon;
	
	/// <summary>
	/// Trail particle systems taken from the children of Trail_Socket. Their emission is off after
	/// Awake, EnableParticleTrailEmission toggles it, and EquipWeapon retextures them for a Player.
	/// </summary>
	protected List<ParticleSystem> m_weaponParticles;
    /// <summary>
    /// Created empty in Awake just before GiveAttachment, so subclasses can add to it there.
    /// ForceProficency and GetSpiritProficiencyBuff both scan it.
    /// </summary>
    protected List<WeaponAttachment> m_attachments;
    /// <summary>
    /// Every renderer under this object except the trail particles. They are added to
    /// Player.PlayerRenderers on equip, and removed and re-enabled on unequip.
    /// </summary>
    protected List<Renderer> m_weaponRenderers;

    /// <summary>
    /// Bleed settings for MakeEnemyBleed and GetTotalBleedingDamage: a 2 second bleed ticking every
    /// 0.2 seconds gives round(2 / 0.2) = 10 ticks.
    /// </summary>
    protected const float TOTAL_NOTCHED_SWORD_DOT_TIME = 2;
    protected const float NOTCHED_SWORD_DOT_RATE = 0.2f;
	
    /// <summary>
    /// Set in Awake only when a PickupCollider sibling exists. EquipWeapon and UnequipWeapon use
    /// all three without a null check, so the weapon has to be built with that collider.
    /// </summary>
    protected GameObject m_pickup;
    protected Quaternion m_pickupRotation;
	protected Transform m_parent;

	/// <summary>
	/// Order matters: the range override and list creation come first, then pickup lookup, then
	/// GiveAttachment, then trail collection, and last the renderer filter, which needs the
	/// finished trail list.
	/// </summary>
	protected virtual void Awake() {
		// Generic and staff weapons keep their own m_range; every other type is set to 7.5.
		if (m_weaponType != WeaponType.TYPE_Generic && m_weaponType != WeaponType.TYPE_Staff) {
			m_range = WEAPON_RANGE;
		}

        // The lists must exist before GiveAttachment runs, or an override adding to m_attachments
        // would have nothing to add to.
        m_weaponParticles = new List<ParticleSystem>();
        m_attachments = new List<WeaponAttachment>();

	    // m_pickupRotation records the world rotation at spawn. UnequipWeapon later writes it back
	    // as localRotation after clearing the parent, which makes it a world rotation again.
	    if (transform.parent.FindChild("PickupCollider") != null) {
		    m_pickup = transform.parent.FindChild("PickupCollider").gameObject;
            m_pickupRotation = transform.rotation;
		    m_parent = transform.root;
	    }

        // Hook for subclasses to add their own WeaponAttachment entries; the base version adds
        // nothing.
        GiveAttachment();

        // Each child of Trail_Socket adds one entry, and the list starts empty, so index i in
        // m_weaponParticles matches child index i and the emission can be switched off right after
        // each add.
        if(transform.FindChild("Trail_Socket") != null)
        {
            for(int i = 0; i < transform.FindChild("Trail_Socket").childCount; i++)
            {
                m_weaponParticles.Add(transform.FindChild("Trail_Socket").GetChild(i).particleSystem);
                m_weaponParticles[i].enableEmission = false;
            }

        }

        // Filled after the trail list so the filter below can leave out the trail particles' own
        // renderers. A renderer whose object has no ParticleSystem is never in the trail list, so
        // it is kept.
        m_weaponRenderers = new List<Renderer>();
        foreach (var rend in transform.GetComponentsInChildren<Renderer>())
        {
            if (!m_weaponParticles.Contains(rend.transform.particleSystem))
            {
                m_weaponRenderers.Add(rend);
            }
        }
	}

    /// <summary>
    /// Empty extension point, called once from Awake after m_attachments exists. Overrides add
    /// attachments that feed ForceProficency and GetSpiritProficiencyBuff.
    /// </summary>
    protected virtual void GiveAttachment() {

    }

	/// <summary>
	/// Attaches the whole root (m_parent) to the character. A caller can pass false for
	/// a_updatePersistentList to leave the module's persistent list untouched, for example when
	/// re-equipping without a real pickup.
	/// </summary>
	public virtual void EquipWeapon(Character a_character, bool a_updatePersistentList = true) {
	    // Passes false, the counterpart of the true that UnequipWeapon passes to add the weapon
	    // back, so a held weapon is taken out of the module's persistent objects. With no
	    // CurrentModule the step is skipped.
	    if (a_updatePersistentList && GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule != null) {
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule.UpdatePersistentObjectList(m_parent.gameObject, false);
	    }

        // Only a Player gets its particle texture applied to the trails and takes ownership of the
        // weapon's renderers; other characters skip this block.
        if (m_weaponParticles != null && a_character is Player)
        {
            for (int i = 0; i < m_weaponParticles.Count; i++)
            {
                m_weaponParticles[i].gameObject.renderer.material.SetTexture("_MainTex", (a_character as Player).ParticleTexture);
            }
            (a_character as Player).PlayerRenderers.AddRange(m_weaponRenderers);
        }

        // GetComponentsInChildren includes m_parent itself, so the root and every descendant get
        // the new layer. A non-Player wielder leaves the layers as they were.
        foreach (Transform child in m_parent.GetComponentsInChildren<Transform>()) 
		{
            if (a_character is Player)
            {
                if ((a_character as Player).PlayerNum == PlayerNumber.PLAYER_ONE)
                {
                    child.gameObject.layer = Layer.PlayerOne;
                }
                else
                {
                    child.gameObject.layer = Layer.PlayerTwo;
                }
            }

			// A Midas wielder gets a gold tint. (255, 215, 0) / 255 gives roughly (1, 0.84, 0) for
			// the main colors, and the outline is about (0.56, 0.49, 0.11). Reading
			// renderer.material gives this renderer its own material instance, so the shared asset
			// is not recolored.
			if (a_character != null && a_character is Midas && child.renderer != null) 
			{
				child.renderer.material.SetColor("_Color", new Color(255.0f/255.0f, 215.0f/255.0f, 0.0f));
				child.renderer.material.SetColor("_PrimaryColor", new Color(255.0f/255.0f, 215.0f/255.0f, 0.0f));
				child.renderer.material.SetColor("_SecondColor", new Color(255.0f/255.0f, 215.0f/255.0f, 0.0f));
				child.renderer.material.SetColor("_OutlineColor", new Color(142.0f/255.0f, 125.0f/255.0f, 28.0f/255.0f));
			}
		}
		
		// Turns off the world pickup so a held weapon can't be picked up again.
		m_pickup.SetActive(false);
		
		// Reparents the root under the equip point and zeroes its local pose, so the weapon takes
		// the equip point's position and orientation.
		m_parent.parent = a_character.m_weaponEquipPoint;
		
		m_parent.localPosition = Vector3.zero;
		m_parent.localRotation = Quaternion.identity;
		
		// Registering on the character comes last, after the weapon is already in place.
		a_character.EquippedMeleeWeapon = this;
	}
	
	/// <summary>
	/// Reverses EquipWeapon: it releases renderers, detaches the root, restores the pickup, moves
	/// everything to the Loot layer, re-adds the weapon to persistent objects and stops the trails.
	/// </summary>
	public virtual void UnequipWeapon() {
        // This must run before m_parent.parent is cleared, because after the detach transform.root
        // is the weapon's own root rather than the player.
        Player player = transform.root.GetComponent<Player>();
        if (player != null)
        {
            for (int i = 0; i < m_weaponRenderers.Count; i++)
            {
                player.PlayerRenderers.Remove(m_weaponRenderers[i]);
                // Forces each renderer on again, whatever state it was left in while held.
                m_weaponRenderers[i].enabled = true;
            }
        }

        // With no parent, the restored localRotation equals the world rotation captured in Awake,
        // so the dropped weapon lies as it did at spawn. The position is left where it was.
        m_parent.parent = null;
        m_parent.localRotation = m_pickupRotation;
	    
		// The pickup is reactivated before AwakeFromContainer is called on its Pickup component.
		m_pickup.SetActive(true);

		m_pickup.GetComponent<Pickup>().AwakeFromContainer();

		// Every transform under the root, the root included, goes to the Loot layer, undoing the
		// player layer set in EquipWeapon.
		foreach (Transform child in m_parent.GetComponentsInChildren<Transform>()) 
		{
			child.gameObject.layer = Layer.Loot;
		}
		
		// true adds the weapon back to the current module's persistent objects so the drop is
		// remembered. As in EquipWeapon, this is skipped when there is no CurrentModule.
		if (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule != null) {
			GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule.UpdatePersistentObjectList(m_parent.gameObject, true);
		}

	    // Leaves the trails off on a dropped weapon.
	    EnableParticleTrailEmission(false);
	}

    /// <summary>
    /// Sets emission on every entry; an empty list does nothing. The loop runs backwards, but each
    /// entry is independent, so the order has no effect.
    /// </summary>
    public void EnableParticleTrailEmission(bool a_enable)
    {
        for (int i = m_weaponParticles.Count - 1; i >= 0; i--)
        {
            m_weaponParticles[i].enableEmission = a_enable;
        }
    }
	
	/// <summary>
	/// Virtual, so a subclass can name itself. Types without a case here, which include the starter
	/// and unique types, get the localized "Generic". TYPE_Razor reads "Razor" here but "Memnon's
	/// Razor" from the static GetName.
	/// </summary>
	public virtual string GetWeaponName() {
        switch(m_weaponType) {
		    case WeaponType.TYPE_HeavyAxe: return Localize.String("Heavy Axe");
		    case WeaponType.TYPE_Hanuman: return Localize.String("Hanuman's Gada");
		    case WeaponType.TYPE_Gada: return Localize.String("Gada");
		    case WeaponType.TYPE_Theseus: return Localize.String("Theseus's Notched Sword");
            case WeaponType.TYPE_NotchedSword: return Localize.String("Notched Sword");
			case WeaponType.TYPE_Ghat: return Localize.String("Ghat's Ceremonial Mace");
			case WeaponType.TYPE_Gil: return Localize.String("Gilgamesh's Axe");
			case WeaponType.TYPE_Memnon: return Localize.String("Memnon's Razor");
			case WeaponType.TYPE_Chulainn: return Localize.String("Chulainn's Blade");
			case WeaponType.TYPE_Midas: return Localize.String("Hand of Midas");

			
			case WeaponType.TYPE_Razor: return Localize.String("Razor");
			case WeaponType.TYPE_CurvedBlade: return Localize.String("Curved Blade");
			case WeaponType.TYPE_Mace: return Localize.String("Mace");
			case WeaponType.TYPE_Finger: return Localize.String("Hand");
			case WeaponType.TYPE_Staff: return Localize.String("Staff");
			case WeaponType.TYPE_Sword: return Localize.String("Longsword");
			case WeaponType.TYPE_UniqueMasher: return Localize.String("The Masher");
		}
		
        return Localize.String("Generic");
	}

    /// <summary>
    /// Not virtual; every type without a case gets the same fallback text.
    /// </summary>
    public string GetWeaponDecription()
    {
        switch (m_weaponType)
        {
            case WeaponType.TYPE_Hanuman: return Localize.String("'Rama' is inscribed on the handle.");
            case WeaponType.TYPE_Gada: return Localize.String("This mace seems to lead you into battle...");
            case WeaponType.TYPE_HeavyAxe: return Localize.String("This axe looks like it could do considerable damage in the right hands.");
            case WeaponType.TYPE_NotchedSword: return Localize.String("The blade is notched which makes it seem like it would be hard to remove from...things.");
            case WeaponType.TYPE_Theseus: return Localize.String("The sword that killed the beast.");
            case WeaponType.TYPE_Gil: return Localize.String("Looks like it has cut down more than its fair share of trees.");
            case WeaponType.TYPE_Memnon: return Localize.String("Always close by Memnon's side.");
            case WeaponType.TYPE_Chulainn: return Localize.String("The only thing more frightening than the blade is its wielder.");
            case WeaponType.TYPE_Ghat: return Localize.String("Ghat's mace helps to focus his power and can be swung at enemies to relieve stress.");
            case WeaponType.TYPE_Midas: return Localize.String("This isn't actually Midas's hand but was probably attached to someone at some point.");
            case WeaponType.TYPE_CurvedBlade: return Localize.String("A curved blade like this is difficult to wield but can be powerful for both offense and defense.");
            case WeaponType.TYPE_Mace: return Localize.String("While it appears to be decorative, this mace is still quite heavy.");
            case WeaponType.TYPE_Razor: return Localize.String("A simple blade can do wonders in talented hands.");
            case WeaponType.TYPE_Finger: return Localize.String("People pay attention when you use a weapon like this.");
            case WeaponType.TYPE_Staff: return Localize.String("This be a staff.");
            case WeaponType.TYPE_UniqueMasher: return Localize.String("The pinnacle of Brutality.");
            case WeaponType.TYPE_UniqueItzli: return Localize.String("Blood seems to absorb directly into the blade of this archaic weapon.");
            case WeaponType.TYPE_UniqueFortuna:
                {
                    // The first call picks the name, and GetFlavor checks the same field, so both
                    // methods always show the same name.
                    if (s_fortunaName == null)
                    {
                        s_fortunaName = s_fortunaNames[Random.Range(0, s_fortunaNames.Length)];
                    }
                    return string.Format(Localize.String("The blade is inscribed with the name {0}"), s_fortunaName);
                }
            case WeaponType.TYPE_UniqueHand: return Localize.String("This colossal mace seems to draw all the warmth from your body.");
            case WeaponType.TYPE_UniqueKey: return Localize.String("Perfect for unlocking your inner beast.");
            case WeaponType.TYPE_UniqueLinkblade: return Localize.String("It's dangerous to go alone...");
            case WeaponType.TYPE_UniqueTwig: return Localize.String("While it seems to radiate eldritch energies it is probably a pretty poor means of self-defense.");
            case WeaponType.TYPE_UniqueAxeOfMightyHeroes: return Localize.String("This axe, once gifted to gilgamesh by shamash, was used to pry the head from the loathsome humbaba.");
            case WeaponType.TYPE_UniqueCrystalMace: return Localize.String("Upon picking up this mace, crystals form around your skin like armor.");
        }

        return Localize.String("Da Generic");
    }

	/// <summary>
	/// Types come in pairs that share one getter, and the text appears only when that getter
	/// returns more than zero; otherwise break leads to string.Empty. For example, a TYPE_Memnon
	/// weapon held by Memnon with no OfTheMaster gives 0.02 * 100 for "+ 2% Chance for Blessing On
	/// Hit Effects". Types outside these pairs reach the default text.
	/// </summary>
	public virtual string GetWeaponProficiency(Character a_character) {
		switch (m_weaponType)
		{
		        // GetOnHitBoost tests for TYPE_Memnon, not TYPE_Razor, so a Razor shows text only
		        // when ForceProficency holds.
		        case WeaponType.TYPE_Memnon:
		        case WeaponType.TYPE_Razor:
		        {
		                if (GetOnHitBoost(a_character) > 0f) 
						{
							return "+ " + (GetOnHitBoost(a_character) * 100.0f) + Localize.String("% Chance for Blessing On Hit Effects");
		                }
		                break;
		        }
		        // GetCritChance returns -0.01 when not proficient, which fails the > 0 test and
		        // yields an empty string.
		        case WeaponType.TYPE_Gil:
		        case WeaponType.TYPE_HeavyAxe:
		        {
		                if (GetCritChance(a_character) > 0f) 
						{
							return "+ " + (GetCritChance(a_character) * 100.0f) + Localize.String("% Chance To Deal Critical Damage");
		                }
		                break;
		        }
		        case WeaponType.TYPE_Ghat:
		        case WeaponType.TYPE_Mace:
		        {
		                if (GetSpellCostReduction(a_character) > 0f) 
						{
							return "+ " + (GetSpellCostReduction(a_character) * 100.0f) + Localize.String("% Reduction To Spell Costs");
		                }
		                break;
		        }
		        case WeaponType.TYPE_Chulainn:
		        case WeaponType.TYPE_CurvedBlade:
		        {
		                if (GetChanceToAutoParry(a_character) > 0f) 
						{
							return "+ " + (GetChanceToAutoParry(a_character) * 100.0f) + Localize.String("% Chance To Auto Parry When Hit");
		                }
		                break;
		        }
		        case WeaponType.TYPE_Midas:
		        case WeaponType.TYPE_Finger:
		        {
		                if (GetChanceToDropLoot(a_character) > 0f) 
						{
							return "+ " + (GetChanceToDropLoot(a_character) * 100.0f) + Localize.String("% Chance For Enemies To Drop Influence On Death");
		                }
		                break;
		        }
		        // An integer getter, so the value is shown as is, with no percent scaling.
		        case WeaponType.TYPE_Hanuman:
		        case WeaponType.TYPE_Gada:
		        {
		                if (GetMagnetRangeBoost(a_character) > 0) 
						{
							return "+ " + GetMagnetRangeBoost(a_character) + Localize.String(" To Weapon Blink Range");
		                }
		                break;
		        }
		        // The test uses the per-tick value, but the text shows the full bleed. One point
		        // per tick gives 1 * 10 = "+ 10 Bleeding Damage On Weapon Hits".
		        case WeaponType.TYPE_Theseus:
		        case WeaponType.TYPE_NotchedSword:
		        {
		                if (GetDOTDamage(a_character) > 0) 
						{
							return "+ " + GetTotalBleedingDamage(a_character) + Localize.String(" Bleeding Damage On Weapon Hits");
		                }
		                break;
		        }

		    default:
			    return "Proficiency Description Needed";
		}				
		
		return string.Empty;
	}
	
	/// <summary>
	/// Ignores m_swingTime and adds the mandatory recovery to the class constant. With recovery 0.3
	/// on a light weapon: 0.15 + 0.3 = 0.45.
	/// </summary>
	public float GetBaseSwingTime() {
		if (m_weaponSwingType == WeaponSwingType.TYPE_Light) {
			return LIGHT_WEAPON_SWING_TIME + m_mandatoryRecoveryTime;
		}
		
		return HEAVY_WEAPON_SWING_TIME + m_mandatoryRecoveryTime;
	}
	
	/// <summary>
	/// Loaded lazily, only for the seven hero weapon types. Any other type, or a failed load
	/// (Resources.Load returns null and the as cast keeps it null), returns null.
	/// </summary>
	public virtual Texture2D GetWeaponIcon() {
		if (m_weaponIcon == null) {
			switch (m_weaponType) {
				case WeaponType.TYPE_Chulainn:
					m_weaponIcon = Resources.Load("WeaponIcons/Chulainn_Portrait_T1") as Texture2D;
					break;
				case WeaponType.TYPE_Ghat:
					m_weaponIcon = Resources.Load("WeaponIcons/Ghat_Portrait_T1") as Texture2D;
					break;
				case WeaponType.TYPE_Hanuman:
					m_weaponIcon = Resources.Load("WeaponIcons/Hanuman_Portrait_T1") as Texture2D;
					break;
				case WeaponType.TYPE_Memnon:
					m_weaponIcon = Resources.Load("WeaponIcons/Memnon_Portrait_T1") as Texture2D;
					break;
				case WeaponType.TYPE_Midas:
					m_weaponIcon = Resources.Load("WeaponIcons/Midas_Portrait_T1") as Texture2D;
					break;
				case WeaponType.TYPE_Theseus:
					m_weaponIcon = Resources.Load("WeaponIcons/Theseus_Portrait_T1") as Texture2D;
					break;
				case WeaponType.TYPE_Gil:
					m_weaponIcon = Resources.Load("WeaponIcons/Gilgamesh_Portrait_T1") as Texture2D;
					break;
			}
		}
		
		return m_weaponIcon;
	}
	
	/// <summary>
	/// Default color; subclasses may override it.
	/// </summary>
	public virtual Color GetWeaponColor() 
	{
		return new Color(0.173f, 0.451f, 0.075f);
	}
	
	/// <summary>
	/// Base weapons add no flat damage; subclasses may override this.
	/// </summary>
	public virtual int GetWeaponDamageBoost() 
	{
		return 0;
	}

    /// <summary>
    /// Proficiency comes either from ForceProficency, which applies to any weapon type, or from a
    /// TYPE_Memnon weapon held by Memnon or Hanuman. The result is 0.02 plus 0.02 for each
    /// OfTheMaster; with one OfTheMaster it is 0.04.
    /// </summary>
    public virtual float GetOnHitBoost(Character a_character)
	{
	    if (ForceProficency(a_character) ||
	        (m_weaponType == WeaponType.TYPE_Memnon && a_character != null && (a_character is Memnon || a_character is Hanuman)))
	        {
	            return 0.02f + GetSpiritProficiencyBuff(a_character, WeaponType.TYPE_Memnon);
		}

        return 0;
	}

    /// <summary>
    /// Proficient result is 0.03 + 0.02 per OfTheMaster, so two give 0.07. Otherwise it returns
    /// -0.01, not 0.
    /// </summary>
    public virtual float GetCritChance(Character a_character)
	{
	    if (ForceProficency(a_character) || 
            (m_weaponType == WeaponType.TYPE_Gil && a_character != null && (a_character is Gilgamesh || a_character is Hanuman)))
	    {
	        return 0.03f + GetSpiritProficiencyBuff(a_character, WeaponType.TYPE_Gil);
		}

        return -0.01f;
	}

    /// <summary>
    /// Proficient result is 0.1 + 0.05 per OfTheMaster; one OfTheMaster gives 0.15.
    /// </summary>
    public virtual float GetSpellCostReduction(Character a_character)
	{
	    if (ForceProficency(a_character) || 
            (m_weaponType == WeaponType.TYPE_Ghat && a_character != null && (a_character is Ghat || a_character is Hanuman)))
	    {
	        return 0.1f + GetSpiritProficiencyBuff(a_character, WeaponType.TYPE_Ghat);
		}

        return 0;
	}

    /// <summary>
    /// Proficient result is 0.05 + 0.02 per OfTheMaster; otherwise -0.01. GetWeaponProficiency
    /// hides values that are not above zero.
    /// </summary>
    public virtual float GetChanceToAutoParry(Character a_character)
	{
	    if (ForceProficency(a_character) || 
            (m_weaponType == WeaponType.TYPE_Chulainn && a_character != null && (a_character is Chulainn || a_character is Hanuman)))
	    {
	        return 0.05f + GetSpiritProficiencyBuff(a_character, WeaponType.TYPE_Chulainn);
		}

        return -0.01f;
	}

    /// <summary>
    /// Proficient result is 0.2 + 0.05 per OfTheMaster; two give 0.3.
    /// </summary>
    public virtual float GetChanceToDropLoot(Character a_character)
	{
	    if (ForceProficency(a_character) || 
            (m_weaponType == WeaponType.TYPE_Midas && a_character != null && (a_character is Midas || a_character is Hanuman)))
	    {
	        return 0.2f + GetSpiritProficiencyBuff(a_character, WeaponType.TYPE_Midas);
		}

        return 0;
	}
	
	/// <summary>
	/// Unlike the others, only a Hanuman wielder qualifies without forcing. The result is ceil(5 +
	/// 5 * n), so one OfTheMaster gives 10.
	/// </summary>
	public virtual int GetMagnetRangeBoost(Character a_character)
	{
	    if (ForceProficency(a_character) ||
            (m_weaponType == WeaponType.TYPE_Hanuman && a_character != null && a_character is Hanuman))
	    {
	        return Mathf.CeilToInt(5.0f + GetSpiritProficiencyBuff(a_character, WeaponType.TYPE_Hanuman));
		}

        return 0;
	}

    /// <summary>
    /// Bleed per tick, ceil(1 + n) for n OfTheMaster attachments, so two give 3. A non-proficient
    /// wielder gets 0, which turns off MakeEnemyBleed.
    /// </summary>
    protected virtual int GetDOTDamage(Character a_character)
    {
        if (ForceProficency(a_character) ||
            (m_weaponType == WeaponType.TYPE_Theseus && a_character != null && (a_character is Theseus || a_character is Hanuman)))
        {
            return Mathf.CeilToInt(1.0f + GetSpiritProficiencyBuff(a_character, WeaponType.TYPE_Theseus));
        }

        return 0;
    }

    /// <summary>
    /// Per-tick damage times the tick count; 3 per tick gives 3 * 10 = 30.
    /// </summary>
    private int GetTotalBleedingDamage(Character a_character)
    {
        return GetDOTDamage(a_character) * Mathf.RoundToInt(TOTAL_NOTCHED_SWORD_DOT_TIME / NOTCHED_SWORD_DOT_RATE);
    }

    /// <summary>
    /// Each qualifying call adds a new PoisonDOT component to the target, so repeated hits stack
    /// separate bleeds rather than refreshing one. Only faction enemies of the owner are affected.
    /// </summary>
    public void MakeEnemyBleed(Character a_owner, Character a_targetCharacater)
    {
        if (GetDOTDamage(a_owner) > 0 && FactionManager.IsEnemy(a_owner, a_targetCharacater))
        {
            PoisonDOT poisonDOT = a_targetCharacater.gameObject.AddComponent<PoisonDOT>();
            poisonDOT.Initialize(a_targetCharacater, NOTCHED_SWORD_DOT_RATE, GetDOTDamage(a_owner),
                                TOTAL_NOTCHED_SWORD_DOT_TIME);
        }
    }
	
	/// <summary>
	/// Counts OfTheMaster entries in both the weapon's own attachments and the character's consumed
	/// spirits, then multiplies by a per-type step. A null character or an unlisted type yields 0.
	/// SpiritBuffsEnabled is not checked here, unlike in ForceProficency.
	/// </summary>
	protected float GetSpiritProficiencyBuff(Character a_character, WeaponType a_type)
	{
	    int spiritBoostCount = 0;

        if (a_character != null)
        {
            foreach (var attachment in m_attachments)
            {
                if (attachment is OfTheMaster)
                {
                    ++spiritBoostCount;
                }
            }

            foreach (var spirit in a_character.ConsumedSpirits)
            {
                if (spirit.Attachment is OfTheMaster)
                {
                    ++spiritBoostCount;
                }
            }
        }

        float boostVal = 0;

        // Steps match the units of the getters: fractions for the chance and cost getters, 5 range
        // points for the Gada pair and 1 bleed point for the notched pair. One weapon OfTheMaster
        // plus one spirit OfTheMaster on TYPE_Mace gives 0.05 * 2 = 0.1.
        switch (a_type)
        {
            case WeaponType.TYPE_Razor:
            case WeaponType.TYPE_Memnon:
                {
                    boostVal = 0.02f;
                    break;
                }
            case WeaponType.TYPE_Gil:
            case WeaponType.TYPE_HeavyAxe:
                {
                    boostVal = 0.02f;
                    break;
                }
            case WeaponType.TYPE_Ghat:
            case WeaponType.TYPE_Mace:
                {
                    boostVal = 0.05f;
                    break;
                }
            case WeaponType.TYPE_Chulainn:
            case WeaponType.TYPE_CurvedBlade:
                {
                    boostVal = 0.02f;
                    break;
                }
            case WeaponType.TYPE_Midas:
            case WeaponType.TYPE_Finger:
                {
                    boostVal = 0.05f;
                    break;
                }
            case WeaponType.TYPE_Hanuman:
            case WeaponType.TYPE_Gada:
                {
                    boostVal = 5;
                    break;
                }
            case WeaponType.TYPE_Theseus:
            case WeaponType.TYPE_NotchedSword:
                {
                    boostVal = 1;
                    break;
                }
        }

        return (boostVal*spiritBoostCount);
	}
	
	/// <summary>
	/// Base hooks do nothing and return zero, so a weapon without an override has no effect through
	/// them. Subclasses override only the ones they need.
	/// </summary>
	public virtual void WeaponSwung(Character a_character) {}
	
	public virtual void WeaponHit(Character a_owner, Character a_hitCharacter) {}
	
	public virtual void PotBroken() {}
	
	public virtual int GetSpellDamageModifier(int a_baseDamage) { return 0; }

    public virtual int GetLuckBoost() { return 0; }
	
	public virtual float EventRoomChanceModifier() { return 0.0f; }
	
	public virtual void AdjustHealth(Character a_character) {}
	
	/// <summary>
	/// True only when spirit buffs are enabled and some attachment's GiveWeaponProficiency returns
	/// true. The weapon's attachments are checked first and the consumed spirits only if none
	/// matched, and the first match stops the scan. A null character always gives false.
	/// </summary>
	protected bool ForceProficency(Character a_character)
	{
	    bool retVal = false;

        if (a_character != null && a_character.SpiritBuffsEnabled)
        {
            foreach (var attachment in m_attachments)
            {
                if (attachment.GiveWeaponProficiency())
                {
                    retVal = true;
                    break;
                }
            }

            if (!retVal)
            {
                foreach (var spirit in a_character.ConsumedSpirits)
                {
                    if (spirit.Attachment.GiveWeaponProficiency())
                    {
                        retVal = true;
                        break;
                    }
                }
            }
        }

        return retVal;
	}

    /// <summary>
    /// Passed by ref so an override can change the incoming damage before the caller applies it;
    /// the base leaves it unchanged.
    /// </summary>
    public virtual void OnDamaged(ref int a_damageAmount) { }

    /// <summary>
    /// Read-only views of the inspector-tuned fields; Range reflects any override made in Awake.
    /// </summary>
    public Weapon.WeaponType Type { get { return m_weaponType; } }
    public Weapon.WeaponSwingType Swing { get { return m_weaponSwingType; } }
    public int Damage { get { return m_damage; } }
    public int StaggerDamage { get { return m_staggerDamage; } }
    public float Range { get { return m_range; } }
    public int LaunchFactor { get { return m_launchFactor; } }
    public float WindUpTime { get { return m_windUpTime; } }
    public float SwingTime { get { return m_swingTime; } }
    public float FollowUpTime { get { return m_followUpTime; } }
    public float MandatoryRecoveryTime { get { return m_mandatoryRecoveryTime; } }
    public float InteruptRecoveryTime { get { return m_interuptRecoveryTime; } }
    public float ComboFinishRecoverTime { get { return m_comboFinishRecoverTime; } }
    public int MaxComboSwings { get { return m_maxComboSwings; } }
    /// <summary>
    /// Returns the live list rather than a copy, so changes made through it alter what
    /// ForceProficency and GetSpiritProficiencyBuff see.
    /// </summary>
    public List<WeaponAttachment> Attachments { get { return m_attachments; } }
    /// <summary>
    /// Also the live list that EnableParticleTrailEmission works on.
    /// </summary>
    public List<ParticleSystem> ParticleTrail { get { return m_weaponParticles; } }

    #region Static Weapon Stuff

    /// <summary>
    /// Static caches shared by all instances, filled on first request for each type by GetIcon. A
    /// failed load leaves the field null, so the next call tries again.
    /// </summary>
    private static Texture2D s_razorIcon;
    private static Texture2D s_notchedSwordIcon;
    private static Texture2D s_heavyAxeIcon;
    private static Texture2D s_curvedBladeIcon;
    private static Texture2D s_maceIcon;
    private static Texture2D s_fingerIcon;
    private static Texture2D s_gadaIcon;
    private static Texture2D s_keySwordIcon;
    private static Texture2D s_swordOfFortunaIcon;
    private static Texture2D s_itzlisHandbladeIcon;
    private static Texture2D s_linkbladeIcon;
    private static Texture2D s_theTwigIcon;
    private static Texture2D s_handOfHumbabaIcon;
    private static Texture2D s_crystalMaceIcon;
    private static Texture2D s_axeOfMightyHeroesIcon;
    private static Texture2D s_theMasherIcon;

    /// <summary>
    /// The seven basic types reuse their paired hero portraits (TYPE_Razor loads the same path
    /// GetWeaponIcon uses for TYPE_Memnon), and the unique types each have their own portrait.
    /// </summary>
    public static Texture2D GetIcon(WeaponType a_type)
    {
        switch (a_type)
        {
            case WeaponType.TYPE_Razor:
                {
                    if (s_razorIcon == null)
                    {
                        s_razorIcon = Resources.Load<Texture2D>("WeaponIcons/Memnon_Portrait_T1");
                    }
                    return s_razorIcon;
                }
            case WeaponType.TYPE_NotchedSword:
                {
                    if (s_notchedSwordIcon == null)
                    {
                        s_notchedSwordIcon = Resources.Load<Texture2D>("WeaponIcons/Theseus_Portrait_T1");
                    }
                    return s_notchedSwordIcon;
                }
            case WeaponType.TYPE_HeavyAxe:
                {
                    if (s_heavyAxeIcon == null)
                    {
                        s_heavyAxeIcon = Resources.Load<Texture2D>("WeaponIcons/Gilgamesh_Portrait_T1");
                    }
                    return s_heavyAxeIcon;
                }
            case WeaponType.TYPE_CurvedBlade:
                {
                    if (s_curvedBladeIcon == null)
                    {
                        s_curvedBladeIcon = Resources.Load<Texture2D>("WeaponIcons/Chulainn_Portrait_T1");
                    }
                    return s_curvedBladeIcon;
                }
            case WeaponType.TYPE_Mace:
                {
                    if (s_maceIcon == null)
                    {
                        s_maceIcon = Resources.Load<Texture2D>("WeaponIcons/Ghat_Portrait_T1");
                    }
                    return s_maceIcon;
                }
            case WeaponType.TYPE_Finger:
                {
                    if (s_fingerIcon == null)
                    {
                        s_fingerIcon = Resources.Load<Texture2D>("WeaponIcons/Midas_Portrait_T1");
                    }
                    return s_fingerIcon;
                }
            case WeaponType.TYPE_Gada:
                {
                    if (s_gadaIcon == null)
                    {
                        s_gadaIcon = Resources.Load<Texture2D>("WeaponIcons/Hanuman_Portrait_T1");
                    }
                    return s_gadaIcon;
                }
            case WeaponType.TYPE_UniqueKey:
                {
                    if (s_keySwordIcon == null)
                    {
                        s_keySwordIcon = Resources.Load<Texture2D>("WeaponIcons/TheKey_Portrait_T4");
                    }
                    return s_keySwordIcon;
                }
            case WeaponType.TYPE_UniqueFortuna:
                {
                    if (s_swordOfFortunaIcon == null)
                    {
                        s_swordOfFortunaIcon = Resources.Load<Texture2D>("WeaponIcons/SwordOfFortuna_Portrait_T4");
                    }
                    return s_swordOfFortunaIcon;
                }
            case WeaponType.TYPE_UniqueItzli:
                {
                    if (s_itzlisHandbladeIcon == null)
                    {
                        s_itzlisHandbladeIcon = Resources.Load<Texture2D>("WeaponIcons/AztecDagger_Portrait_T4");
                    }
                    return s_itzlisHandbladeIcon;
                }
            case WeaponType.TYPE_UniqueLinkblade:
                {
                    if (s_linkbladeIcon == null)
                    {
                        s_linkbladeIcon = Resources.Load<Texture2D>("WeaponIcons/LaserSword_Portrait_T4");
                    }
                    return s_linkbladeIcon;
                }
            case WeaponType.TYPE_UniqueTwig:
                {
                    if (s_theTwigIcon == null)
                    {
                        s_theTwigIcon = Resources.Load<Texture2D>("WeaponIcons/TheTwig_Portrait_T4");
                    }
                    return s_theTwigIcon;
                }
            case WeaponType.TYPE_UniqueHand:
                {
                    if (s_handOfHumbabaIcon == null)
                    {
                        s_handOfHumbabaIcon = Resources.Load<Texture2D>("WeaponIcons/AscendantsHand_Portrait_T4");
                    }
                    return s_handOfHumbabaIcon;
                }
            case WeaponType.TYPE_UniqueCrystalMace:
                {
                    if (s_crystalMaceIcon == null)
                    {
                        s_crystalMaceIcon = Resources.Load<Texture2D>("WeaponIcons/CrystalMace_Portrait_T4");
                    }
                    return s_crystalMaceIcon;
                }
            case WeaponType.TYPE_UniqueAxeOfMightyHeroes:
                {
                    if (s_axeOfMightyHeroesIcon == null)
                    {
                        s_axeOfMightyHeroesIcon = Resources.Load<Texture2D>("WeaponIcons/CrescentMoon_Portrait_T4");
                    }
                    return s_axeOfMightyHeroesIcon;
                }
            case WeaponType.TYPE_UniqueMasher:
                {
                    if (s_theMasherIcon == null)
                    {
                        s_theMasherIcon = Resources.Load<Texture2D>("WeaponIcons/TheMasher_Portrait_T4");
                    }
                    return s_theMasherIcon;
                }
            // Any type without a case, including TYPE_Invalid and hero types such as TYPE_Memnon,
            // throws rather than returning null, so callers must pass one of the listed types.
            default:
                {
                    throw new System.Exception("No Static Weapon Icon Defined For: " + a_type);
                }
        }
    }

    /// <summary>
    /// For the basic types this returns the paired hero weapon name, so TYPE_Razor gives "Memnon's
    /// Razor", unlike the instance GetWeaponName. Unlisted types throw.
    /// </summary>
    public static string GetName(WeaponType a_type)
    {
        switch (a_type)
        {
            case WeaponType.TYPE_Razor:
                {
                    return Localize.String("Memnon's Razor");
                }
            case WeaponType.TYPE_NotchedSword:
                {
                    return Localize.String("Theseus's Notched Sword");
                }
            case WeaponType.TYPE_HeavyAxe:
                {
                    return Localize.String("Gilgamesh's Axe");
                }
            case WeaponType.TYPE_CurvedBlade:
                {
                    return Localize.String("Chulainn's Blade");
                }
            case WeaponType.TYPE_Mace:
                {
                    return Localize.String("Ghat's Ceremonial Mace");
                }
            case WeaponType.TYPE_Finger:
                {
                    return Localize.String("Hand of Midas");
                }
            case WeaponType.TYPE_Gada:
                {
                    return Localize.String("Hanuman's Gada");
                }
            case WeaponType.TYPE_UniqueKey:
                {
                    return Localize.String("The Key Sword");
                }
            case WeaponType.TYPE_UniqueFortuna:
                {
                    return Localize.String("The Sword Of Fortuna");
                }
            case WeaponType.TYPE_UniqueItzli:
                {
                    return Localize.String("Itzli's Handblade");
                }
            case WeaponType.TYPE_UniqueLinkblade:
                {
                    return Localize.String("The Linkblade");
                }
            case WeaponType.TYPE_UniqueTwig:
                {
                    return Localize.String("The Twig");
                }
            case WeaponType.TYPE_UniqueHand:
                {
                    return Localize.String("The Hand Of Humbaba");
                }
            case WeaponType.TYPE_UniqueCrystalMace:
                {
                    return Localize.String("The Crystal Mace");
                }
            case WeaponType.TYPE_UniqueAxeOfMightyHeroes:
                {
                    return Localize.String("The Axe Of Mighty Heroes");
                }
            case WeaponType.TYPE_UniqueMasher:
                {
                    return Localize.String("The Masher");
                }
            default:
                {
                    throw new System.Exception("No Static Weapon Icon Defined For: " + a_type);
                }
        }
    }

    /// <summary>
    /// Describes each type's effect for display. The text is fixed and does not change with the
    /// wielder, and unlisted types throw.
    /// </summary>
    public static string GetDescription(WeaponType a_type)
    {
        switch (a_type)
        {
            case WeaponType.TYPE_Razor:
                {
                    return Localize.String("Wielding A Razor Increases The Chance For Blessing Effects To Happen. This Effect Is Greater When Equipped By Memnon Or Hanuman");
                }
            case WeaponType.TYPE_NotchedSword:
                {
                    return Localize.String("Enemies Hit By A Notched Sword Are Inflicted With Bleeding Damage. This Effect Is Greater When Equipped By Theseus Or Hanuman");
                }
            case WeaponType.TYPE_HeavyAxe:
                {
                    return Localize.String("Swinging A Heavy Axe Has A Chance To Deal Critical Damage. This Effect Is Greater When Equipped By Gilgamesh Or Hanuman");
                }
            case WeaponType.TYPE_CurvedBlade:
                {
                    return Localize.String("Wielding A Curved Blade Gives A Chance To Automatically Parry When Taking Damage. This Effect Is Greater When Equipped By Chulainn Or Hanuman");
                }
            case WeaponType.TYPE_Mace:
                {
                    return Localize.String("Wielding A Mace Causes Spell Costs To Be Reduced. This Effect Is Greater When Equipped By Ghat Or Hanuman");
                }
            case WeaponType.TYPE_Finger:
                {
                    return Localize.String("Defeating An Enemy With The Finger Gives A Chance For Influence Drops. This Effect Is Greater When Equipped By Midas Or Hanuman");
                }
            case WeaponType.TYPE_Gada:
                {
                    return Localize.String("Wielding A Gada Causes Melee Blink Range To Increase. This Effect Is Greater When Equipped By Hanuman");
                }
            case WeaponType.TYPE_UniqueKey:
                {
                    return Localize.String("No Longer Need Keys To Unlock Doors And Chests And Increased Damage Based On The Number Of Keys Owned");
                }
            case WeaponType.TYPE_UniqueFortuna:
                {
                    return Localize.String("Increases Luck And Increases Chance For Event Rooms To Appear");
                }
            case WeaponType.TYPE_UniqueItzli:
                {
                    return Localize.String("Gain A Quarter Armored Heart After Clearing A Room");
                }
            case WeaponType.TYPE_UniqueLinkblade:
                {
                    return Localize.String("Shoots A Projectile When Swung And Increases Damage For Every Pot Broken");
                }
            case WeaponType.TYPE_UniqueTwig:
                {
                    return Localize.String("Doubles Spell Damage And Reduces Spell Cost To 0");
                }
            case WeaponType.TYPE_UniqueHand:
                {
                    return Localize.String("Slows All Enemies That Come Near It And Has A Chance To Cause An Ice Explosion On Hit");
                }
            case WeaponType.TYPE_UniqueCrystalMace:
                {
                    return Localize.String("Reduces Damage Taken By A Quarter Heart, To A Minimum Of A Quarter Heart");
                }
            case WeaponType.TYPE_UniqueAxeOfMightyHeroes:
                {
                    return Localize.String("Summons Enkidu To Fight By Your Side At The Start Of Every Room");
                }
            case WeaponType.TYPE_UniqueMasher:
                {
                    return Localize.String("Impales Corpses And Increases In Damage As More Corpses Are Impaled");
                }
            default:
                {
                    throw new System.Exception("No Static Weapon Icon Defined For: " + a_type);
                }
        }
    }

    /// <summary>
    /// Basic types reuse the hero-type lines from GetWeaponDecription; TYPE_Razor here gives the
    /// text GetWeaponDecription gives for TYPE_Memnon. Unlisted types throw.
    /// </summary>
    public static string GetFlavor(WeaponType a_type)
    {
        switch (a_type)
        {
            case WeaponType.TYPE_Razor:
                {
                    return Localize.String("Always close by Memnon's side.");
                }
            case WeaponType.TYPE_NotchedSword:
                {
                    return Localize.String("The sword that killed the beast.");
                }
            case WeaponType.TYPE_HeavyAxe:
                {
                    return Localize.String("Looks like it has cut down more than its fair share of trees.");
                }
            case WeaponType.TYPE_CurvedBlade:
                {
                    return Localize.String("The only thing more frightening than the blade is its wielder.");
                }
            case WeaponType.TYPE_Mace:
                {
                    return Localize.String("Ghat's mace helps to focus his power and can be swung at enemies to relieve stress.");
                }
            case WeaponType.TYPE_Finger:
                {
                    return Localize.String("This isn't actually Midas's hand but was probably attached to someone at some point.");
                }
            case WeaponType.TYPE_Gada:
                {
                    return Localize.String("'Rama' is inscribed on the handle.");
                }
            case WeaponType.TYPE_UniqueKey:
                {
                    return Localize.String("Perfect for unlocking your inner beast.");
                }
            case WeaponType.TYPE_UniqueFortuna:
                {
                    // Uses the same static pick as GetWeaponDecription, so whichever method runs
                    // first chooses the name for both.
                    if (s_fortunaName == null)
                    {
                        s_fortunaName = s_fortunaNames[Random.Range(0, s_fortunaNames.Length)];
                    }
                    return string.Format(Localize.String("The blade is inscribed with the name {0}"), s_fortunaName);
                }
            case WeaponType.TYPE_UniqueItzli:
                {
                    return Localize.String("Blood seems to absorb directly into the blade of this archaic weapon.");
                }
            case WeaponType.TYPE_UniqueLinkblade:
                {
                    return Localize.String("It's dangerous to go alone...");
                }
            case WeaponType.TYPE_UniqueTwig:
                {
                    return Localize.String("While it seems to radiate eldritch energies it is probably a pretty poor means of self-defense.");
                }
            case WeaponType.TYPE_UniqueHand:
                {
                    return Localize.String("This colossal mace seems to draw all the warmth from your body.");
                }
            case WeaponType.TYPE_UniqueCrystalMace:
                {
                    return Localize.String("Upon picking up this mace, crystals form around your skin like armor.");
                }
            case WeaponType.TYPE_UniqueAxeOfMightyHeroes:
                {
                    return Localize.String("This axe, once gifted to gilgamesh by shamash, was used to pry the head from the loathsome humbaba.");
                }
            case WeaponType.TYPE_UniqueMasher:
                {
                    return Localize.String("The pinnacle of Brutality.");
                }
            default:
                {
                    throw new System.Exception("No Static Weapon Icon Defined For: " + a_type);
                }
        }
    }

    #endregion
}
