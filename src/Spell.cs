/*
 * Holds the shared base for spell components: tuning values such as tier, mana, damage, speed,
 * lifetime, projectile count and prefab, plus the pickup behaviour that moves a spell between a
 * scroll in the world and a character. Awake finds the scroll child and records the root object to
 * move. EquipSpell hides the scroll and parents that root under the character, and UnequipSpell
 * detaches it and shows the scroll again; each also reports the root to the current level module's
 * persistent object list. Virtual instance methods supply hit effects, tier colours and fallback
 * text that derived spells can override. Static lookups map fourteen spell types to localized
 * names, descriptions, flavor text and lazily cached icons.
 */
using UnityEngine;
/// <summary>
/// Abstract MonoBehaviour, so only derived spell components are attached to GameObjects; all of
/// them share the pickup, equip and lookup logic below.
/// </summary>
public abstract class Spell : MonoBehaviour
{
    #region Types
    //enums
    public enum SpellType
    {
        /// <summary>
        /// Members take consecutive integer values in declaration order starting at zero, so
        /// SPELL_None is 0 and every Start and End marker also takes up a value; inserting or
        /// reordering members shifts the number of each member after that point.
        /// </summary>
        SPELL_None,

        SPELL_Bullet,
        SPELL_Shotgun,
        SPELL_Burst,
        SPELL_Boomerang,
        SPELL_Turret,

        SPELL_Shotgunerang,
        SPELL_Bursterang,
        SPELL_Turreterang,
        SPELL_SpawnedBoomerang,

        SPELL_Bounce,
        SPELL_BruteRock,
        SPELL_GruntMage,

        SPELL_NinjaStar,
        SPELL_Astral,
        SPELL_Explode,
        SPELL_HumbabaShard,
        SPELL_SpawnBounce,
        SPELL_Stopper,
        SPELL_FlySpitNormal,
        SPELL_FlySpitSine,
        SPELL_SpawnedBullet,

        SPELL_FinalBossSkadi,
        SPELL_SonOfGruntyFly,
        SPELL_FinalBossAgni,
        SPELL_IceAlchemistPot,

        //Unique spell starting point
        SPELL_UniqueStart,

        /// <summary>
        /// Grenade sits after the unique start marker but before the unlockable start marker, so it
        /// lies only in the unique range; the unlockable range, Bomb through Turst, is nested
        /// inside the unique range.
        /// </summary>
        SPELL_Grenade,

        //Unlockable spells starting point
        SPELL_UnlockStart,

        SPELL_Bomb,
        SPELL_Spawner,
        SPELL_LivingSpit,
        SPELL_Totgun,
        SPELL_Turst,

        //Unlockable spells end point
        SPELL_UnlockEnd,

        //Unique spells end point
        SPELL_UniqueEnd,

        //Custom spells starting point
        SPELL_CustomStart,

        /// <summary>
        /// The custom range, Shiva through LughSpear, begins after the unique end marker and so
        /// does not overlap the unique or unlockable ranges.
        /// </summary>
        SPELL_Shiva,
        Spell_Tiamat,
        Spell_Linkblade,
        Spell_LughSpear,

        //Custom spells end point
        SPELL_CustomEnd,

        /// <summary>
        /// Last member, so its value is one more than every other member's.
        /// </summary>
        SPELL_Max
    };
    /// <summary>
    /// GetSpellColor gives a colour for TIER_I through TIER_Unique; TIER_None and TIER_Max fall
    /// through to white.
    /// </summary>
    public enum SpellTier
    {
        TIER_None,

        TIER_I,
        TIER_II,
        TIER_III,
        TIER_Unique,

        TIER_Max
    };
    #endregion
    /// <summary>
    /// Combined with the spell type to build the localization keys in GetSpellName and
    /// GetSpellDescription, and picks the colour in GetSpellColor.
    /// </summary>
    public SpellTier m_tier;
    /// <summary>
    /// These public fields are serialized by Unity, so values set on a prefab or in the inspector
    /// replace the initializers written here.
    /// </summary>
    public int m_manaCost = 1;
    public int m_spellDamage = 1;
    public int m_staggerDamage;
    public float m_speed = 50.0f;
    public float m_lifetime = 5.0f;
    public int m_numProjectiles = 1;
    public bool m_hasGravity = false;
    public GameObject m_spellProjectile;

    /// <summary>
    /// Awake resets this to SPELL_None, so a concrete type only exists if something sets it
    /// afterward, for example through the Type property.
    /// </summary>
    protected SpellType m_spellType;

    protected Texture2D m_spellIcon;
    protected Material m_material;
    /// <summary>
    /// The SPELL_Scroll child found in Awake; it stays null when there is no such child, and
    /// EquipSpell and UnequipSpell dereference it, so both need that child to exist.
    /// </summary>
    GameObject m_pickup;
    /// <summary>
    /// Rotation recorded in Awake and reapplied by UnequipSpell when the spell goes back into the
    /// world.
    /// </summary>
    Quaternion m_pickupRotation;
    /// <summary>
    /// Root of the whole hierarchy, which is the object moved between the world and a character; it
    /// is this object itself when it has no parent.
    /// </summary>
    Transform m_parent;

    #region Functions
    /// <summary>
    /// A derived override that calls base.Awake should set its spell type after that call, because
    /// this body writes SPELL_None.
    /// </summary>
    protected virtual void Awake()
    {
        m_spellType = Spell.SpellType.SPELL_None;
        // FindChild matches a direct child by name, so a scroll nested deeper is not found and the
        // pickup fields stay unset.
        if (transform.FindChild("SPELL_Scroll") != null)
        {
            m_pickup = transform.FindChild("SPELL_Scroll").gameObject;
            // Records this transform's world rotation, not the scroll's or the root's.
            m_pickupRotation = transform.rotation;
            m_parent = transform.root;
            // Reading renderer.material gives this renderer its own material instance, so changes
            // to m_material affect only this scroll.
            m_material = m_pickup.renderer.material;
        }
    }

    /// <summary>
    /// With a_updatePersistentList false, the module list is left alone and only the scroll,
    /// parenting and character assignment change.
    /// </summary>
    public virtual void EquipSpell(Character a_character, bool a_updatePersistentList = true)
    {
        // Requires an object tagged GameManager; the list call runs only when the level has a
        // current module, and on equip it passes false, where UnequipSpell passes true.
        if(a_updatePersistentList && GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule != null)
            GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule.UpdatePersistentObjectList(m_parent.gameObject, false);

        // Hides the world scroll so the equipped spell no longer shows or acts as a pickup.
        m_pickup.SetActive(false);
        // Parents the root, not this component's own object, so the whole spell hierarchy moves
        // with the character.
        m_parent.parent = a_character.transform;
        // Zeroing the local position and rotation places the spell at the character's origin,
        // facing the character's way.
        m_parent.localPosition = Vector3.zero;
        m_parent.localRotation = Quaternion.identity;
        // Hands this component to the character, which then treats it as its current spell.
        a_character.EquippedSpell = this;
    }
    /// <summary>
    /// Unlike EquipSpell this has no flag; as there, the persistent list is skipped when there is
    /// no current module.
    /// </summary>
    public virtual void UnequipSpell()
    {
        // Clearing the parent keeps the world position, so the dropped spell stays where the
        // character was.
        m_parent.parent = null;
        // With no parent, local rotation equals world rotation, so this puts back the orientation
        // recorded in Awake.
        m_parent.localRotation = m_pickupRotation;
        m_pickup.SetActive(true);
        // Needs a Pickup component on the scroll; it is reactivated only after the object is
        // unparented and visible again.
        m_pickup.GetComponent<Pickup>().AwakeFromContainer();
        if (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule != null)
            GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule.UpdatePersistentObjectList(m_parent.gameObject, true);
    }
    /// <summary>
    /// The effect depends on m_spellType: a_hitDir is used only for HumbabaShard, and a_player only
    /// in the default case.
    /// </summary>
    public virtual void SpawnHitParticle(Vector3 a_position, Player a_player, Vector3 a_hitDir)
    {

        switch (m_spellType)
        {
            // Only this case aims its particles, using the hit direction.
            case SpellType.SPELL_HumbabaShard:
                {
                    ParticleManager.SpawnHumbabaShardHitParticle(a_position, a_hitDir);
                    break;
                }
            // All four spit-like types share one particle and the worm spit hit sound.
            case SpellType.SPELL_FlySpitNormal:
            case SpellType.SPELL_FlySpitSine:
            case SpellType.SPELL_SonOfGruntyFly:
            case SpellType.SPELL_LivingSpit:
                {
                    ParticleManager.SpawnSpitHitParticle(a_position);
                    SoundManager.PlayOneShotAudioClip(SoundType.SOUND_WormSpitHit);
                    break;
                }
            // Grenade hits use the explosion particle and the barrel explosion sound rather than
            // the normal spell hit.
            case SpellType.SPELL_Grenade:
                {
                    ParticleManager.SpawnExplosionParticle(a_position);
                    SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BarrelExplode);
                    break;
                }
            // Skadi and IceAlchemistPot both use the unfreeze particle and pass null as its second
            // argument.
            case SpellType.SPELL_FinalBossSkadi:
            case SpellType.SPELL_IceAlchemistPot:
                {
                    ParticleManager.SpawnSkadiUnfreezeParticle(a_position, null);
                    break;
                }

            // Every other type, including SPELL_None from an unset spell, gets the generic hit
            // particle with false as its third argument.
            default:
                {
                    ParticleManager.SpawnSpellHitParticle(a_position, a_player, false);
                    break;
                }
        }
    }

    /// <summary>
    /// Builds the key from the enum member names; for example, type SPELL_Bullet with tier TIER_I
    /// gives "SPELL_Bullet TIER_I dont got no namez", which is passed to Localize.String.
    /// </summary>
    public virtual string GetSpellName()
    {
        return Localize.String(m_spellType + " " + m_tier + " dont got no namez");
    }

    /// <summary>
    /// Returns a fixed string that is not passed through Localize.String, unlike the name and
    /// description.
    /// </summary>
    public virtual string GetSpellFlavorText()
    {
        return "Sweet, sweet, flavor text";
    }

    /// <summary>
    /// Uses the same type and tier key scheme as GetSpellName, with its own suffix.
    /// </summary>
    public virtual string GetSpellDescription()
    {
        return Localize.String(m_spellType + " " + m_tier + " dont got no descripun");
    }

    /// <summary>
    /// Loads the portrait once per instance and reuses it; if the load returns null or the asset is
    /// not a Texture2D, the cast gives null and the next call tries again.
    /// </summary>
    public virtual Texture2D GetSpellIcon()
    {
        if (m_spellIcon == null)
            m_spellIcon = Resources.Load("CharacterPortraits/Portrait_Ghat") as Texture2D;

        return m_spellIcon;
    }

    /// <summary>
    /// Each tier maps to one fixed RGB colour with alpha 1; any tier with no case returns white.
    /// </summary>
    public Color GetSpellColor()
    {
        switch (m_tier)
        {
            case SpellTier.TIER_I:
                {
                    return new Color(0.173f, 0.451f, 0.075f); // Desaturated Green
                }
            case SpellTier.TIER_II:
                {
                    return new Color(0.224f, 0.714f, 0.898f); // Desaturated Blue
                }
            case SpellTier.TIER_III:
                {
                    return new Color(0.584f, 0.11f, 0.655f); // Desaturated Purple
                }
            case SpellTier.TIER_Unique:
                {
                    return new Color(1.0f, 0.541f, 0.0f); // Desaturated Orange
                }
            default:
                {
                    return Color.white;
                }
        }
    }

    //static
    #region Static
    public static Texture2D GetIcon(SpellType a_type)
    {
        // Each case loads its texture on first request into a static field shared by every Spell,
        // then returns the cached copy; a missing resource leaves the field null, so later calls
        // load again.
        switch (a_type)
        {
            // The same fourteen types are handled in GetIcon, GetName, GetDescription and
            // GetFlavor, so adding a spell type means adding a case to all four.
            case SpellType.SPELL_Bullet:
                {
                    if (s_soulShardIcon == null)
                        s_soulShardIcon = Resources.Load<Texture2D>("SpellIcons/Bullet_Portrait");

                    return s_soulShardIcon;
                }
            case SpellType.SPELL_Turret:
                {
                    if (s_genesisIcon == null)
                        s_genesisIcon = Resources.Load<Texture2D>("SpellIcons/Turret_Portrait");

                    return s_genesisIcon;
                }
            case SpellType.SPELL_Boomerang:
                {
                    if (s_magicChakramIcon == null)
                        s_magicChakramIcon = Resources.Load<Texture2D>("SpellIcons/Boomerang_Portrait");

                    return s_magicChakramIcon;
                }
            case SpellType.SPELL_Burst:
                {
                    if (s_arcaneVolleyIcon == null)
                        s_arcaneVolleyIcon = Resources.Load<Texture2D>("SpellIcons/Burst_Portrait");

                    return s_arcaneVolleyIcon;
                }
            case SpellType.SPELL_Shotgun:
                {
                    if (s_barrageIcon == null)
                        s_barrageIcon = Resources.Load<Texture2D>("SpellIcons/Shotgun_Portrait");

                    return s_barrageIcon;
                }
            case SpellType.SPELL_Stopper:
                {
                    if (s_astralMineIcon == null)
                        s_astralMineIcon = Resources.Load<Texture2D>("SpellIcons/Mine1_Portrait");

                    return s_astralMineIcon;
                }
            case SpellType.SPELL_Bursterang:
                {
                    if (s_chakramVolleyIcon == null)
                        s_chakramVolleyIcon = Resources.Load<Texture2D>("SpellIcons/Bursterang_Portrait");

                    return s_chakramVolleyIcon;
                }
            case SpellType.SPELL_Shotgunerang:
                {
                    if (s_chakramBarrageIcon == null)
                        s_chakramBarrageIcon = Resources.Load<Texture2D>("SpellIcons/Shotgunerang_Portrait");

                    return s_chakramBarrageIcon;
                }
            case SpellType.SPELL_Grenade:
                {
                    if (s_grenadeIcon == null)
                        s_grenadeIcon = Resources.Load<Texture2D>("SpellIcons/Grenade_Portrait");

                    return s_grenadeIcon;
                }
            case SpellType.SPELL_Bomb:
                {
                    if (s_powderKegsIcon == null)
                        s_powderKegsIcon = Resources.Load<Texture2D>("SpellIcons/Bomb_Portrait");

                    return s_powderKegsIcon;
                }
            case SpellType.SPELL_Spawner:
                {
                    if (s_pillarOfFlamesIcon == null)
                        s_pillarOfFlamesIcon = Resources.Load<Texture2D>("SpellIcons/FirePillar_Portrait");

                    return s_pillarOfFlamesIcon;
                }
            case SpellType.SPELL_LivingSpit:
                {
                    if (s_livingSpitIcon == null)
                        s_livingSpitIcon = Resources.Load<Texture2D>("SpellIcons/LivingSpit_Portrait");

                    return s_livingSpitIcon;
                }
            case SpellType.SPELL_Totgun:
                {
                    if (s_shaktiBarrageIcon == null)
                        s_shaktiBarrageIcon = Resources.Load<Texture2D>("SpellIcons/TotgunT4_Portrait");

                    return s_shaktiBarrageIcon;
                }
            case SpellType.SPELL_Turst:
                {
                    if (s_shaktiVolleyIcon == null)
                        s_shaktiVolleyIcon = Resources.Load<Texture2D>("SpellIcons/TurstT4_Portrait");

                    return s_shaktiVolleyIcon;
                }
            default:
                {
                    // Types without an entry, such as SPELL_None, the range markers and enemy
                    // spells, throw instead of returning null.
                    throw new System.Exception("No Static Spell Icon Defined For: " + a_type);
                }
        }
    }


    /// <summary>
    /// Maps a type to a fixed display name passed through Localize.String, unlike the instance
    /// GetSpellName, which builds a key from type and tier.
    /// </summary>
    public static string GetName(SpellType a_type)
    {
        switch (a_type)
        {
            case SpellType.SPELL_Bullet:
                {
                    return Localize.String("Soul Shard");
                }
            case SpellType.SPELL_Turret:
                {
                    return Localize.String("Genesis");
                }
            case SpellType.SPELL_Boomerang:
                {
                    return Localize.String("Magic Chakram");
                }
            case SpellType.SPELL_Burst:
                {
                    return Localize.String("Arcane Volley");
                }
            case SpellType.SPELL_Shotgun:
                {
                    return Localize.String("Barrage");
                }
            case SpellType.SPELL_Stopper:
                {
                    return Localize.String("Astral Mine");
                }
            case SpellType.SPELL_Bursterang:
                {
                    return Localize.String("Chakram Volley");
                }
            case SpellType.SPELL_Shotgunerang:
                {
                    return Localize.String("Chakram Barrage");
                }
            case SpellType.SPELL_Grenade:
                {
                    return Localize.String("Astral Grenade");
                }
            case SpellType.SPELL_Bomb:
                {
                    return Localize.String("Powder Kegs");
                }
            case SpellType.SPELL_Spawner:
                {
                    return Localize.String("Pillar Of Flames");
                }
            case SpellType.SPELL_LivingSpit:
                {
                    return Localize.String("Living Spit");
                }
            case SpellType.SPELL_Totgun:
                {
                    return Localize.String("Shakti Barrage");
                }
            case SpellType.SPELL_Turst:
                {
                    return Localize.String("Shakti Volley");
                }
            default:
                {
                    // Throws for any type outside the fourteen listed, so callers must check the
                    // type first.
                    throw new System.Exception("No Static Spell Name Defined For: " + a_type);
                }
        }
    }

    /// <summary>
    /// Same fourteen types as GetName; each description text is passed straight to Localize.String
    /// as its key.
    /// </summary>
    public static string GetDescription(SpellType a_type)
    {
        switch (a_type)
        {
            case SpellType.SPELL_Bullet:
                {
                    return Localize.String("A Simple, Quick Moving Spell");
                }
            case SpellType.SPELL_Turret:
                {
                    return Localize.String("Has A Chance To Randomly Fire Projectiles");
                }
            case SpellType.SPELL_Boomerang:
                {
                    return Localize.String("Fires A Projectile That Boomerangs Back Toward The Caster");
                }
            case SpellType.SPELL_Burst:
                {
                    return Localize.String("Fires A Quick Volley Of Projectiles");
                }
            case SpellType.SPELL_Shotgun:
                {
                    return Localize.String("Fires A Cone Of Projectiles");
                }
            case SpellType.SPELL_Stopper:
                {
                    return Localize.String("Fires a spell that stops in place and damages enemies on contact");
                }
            case SpellType.SPELL_Bursterang:
                {
                    return Localize.String("Fires A Quick Volley Of Projectiles That Boomerang Back Toward The Caster");
                }
            case SpellType.SPELL_Shotgunerang:
                {
                    return Localize.String("Fires A Cone Of Projectiles That Boomerang Back Toward The Caster");
                }
            case SpellType.SPELL_Grenade:
                {
                    return Localize.String("Fires a projectile that explodes in an area on contact");
                }
            case SpellType.SPELL_Bomb:
                {
                    return Localize.String("Summons a powerful bomb to use as you see fit...just be careful");
                }
            case SpellType.SPELL_Spawner:
                {
                    return Localize.String("Summons a column of flame from the impact point that damages enemies as they pass through");
                }
            case SpellType.SPELL_LivingSpit:
                {
                    return Localize.String("Summons an animate spitball to damage enemies");
                }
            case SpellType.SPELL_Totgun:
                {
                    return Localize.String("Fires A Shakti That Has A Chance To Spawn A Cone Of Projectiles");
                }
            case SpellType.SPELL_Turst:
                {
                    return Localize.String("Fires A Shakti That Has A Chance To Spawn A Burst Of Projectiles");
                }
            default:
                {
                    // Any other type throws, as in GetName.
                    throw new System.Exception("No Static Spell Name Defined For: " + a_type);
                }
        }
    }

    /// <summary>
    /// Flavor text for the same fourteen types, localized, in contrast to the fixed unlocalized
    /// instance GetSpellFlavorText.
    /// </summary>
    public static string GetFlavor(SpellType a_type)
    {
        switch (a_type)
        {
            case SpellType.SPELL_Bullet:
                {
                    return Localize.String("One of the first spells the magically inclined learn. Simple, elegant, deadly.");
                }
            case SpellType.SPELL_Turret:
                {
                    return Localize.String("Magic users must be careful when they dabble in spells that can invoke spells of their own, the results could put them out of a job.");
                }
            case SpellType.SPELL_Boomerang:
                {
                    // The inner quotation marks are escaped so they become part of the
                    // localization key text.
                    return Localize.String("\"Hah! It missed me!\" -Famous Last Words");
                }
            case SpellType.SPELL_Burst:
                {
                    return Localize.String("Many a grunt has met its end by this spell, suspended helplessly in the air by a seemingly neverending stream of projectiles.");
                }
            case SpellType.SPELL_Shotgun:
                {
                    return Localize.String("The best course of action for those who can't aim is to not even bother.");
                }
            case SpellType.SPELL_Stopper:
                {
                    return Localize.String("Watch your step.");
                }
            case SpellType.SPELL_Bursterang:
                {
                    return Localize.String("It is hard to tell where they start, where they end, where they are going, or where they came from. Most don't get the chance to ponder these questions for long.");
                }
            case SpellType.SPELL_Shotgunerang:
                {
                    return Localize.String("Being a mage is quite similar to being a juggler. Nowhere is this more apparent than in the casting of a chakram barrage.");
                }
            case SpellType.SPELL_Grenade:
                {
                    return Localize.String("A wise man may argue against grenades but only a fool argues with them.");
                }
            case SpellType.SPELL_Bomb:
                {
                    return Localize.String("When magic meets more traditional means of destruction you end up with something like this.");
                }
            case SpellType.SPELL_Spawner:
                {
                    return Localize.String(" \"A bit of alchemy never hurt anyone\" isn't that something people generally say.");
                }
            case SpellType.SPELL_LivingSpit:
                {
                    return Localize.String("For a giant, acid-dripping, flesh-eating worm, The Maw wasn't that bad of a guy.");
                }
            case SpellType.SPELL_Totgun:
                {
                    return Localize.String("...the Shakti was released and in an instant the sky was alight with magic and death.");
                }
            case SpellType.SPELL_Turst:
                {
                    return Localize.String("The only spell Ghatotkacha ever feared...");
                }
            default:
                {
                    // Any other type throws, as in GetName.
                    throw new System.Exception("No Static Spell Name Defined For: " + a_type);
                }
        }
    }


    //Textures
    static Texture2D s_soulShardIcon;
    /// <summary>
    /// Each static field holds one type's icon for GetIcon; it stays null until that type is first
    /// requested and is then shared by all instances for as long as the class is loaded.
    /// </summary>
    static Texture2D s_genesisIcon;
    static Texture2D s_magicChakramIcon;
    static Texture2D s_arcaneVolleyIcon;
    static Texture2D s_barrageIcon;
    static Texture2D s_astralMineIcon;
    static Texture2D s_chakramVolleyIcon;
    static Texture2D s_chakramBarrageIcon;
    static Texture2D s_grenadeIcon;
    static Texture2D s_powderKegsIcon;
    static Texture2D s_pillarOfFlamesIcon;
    static Texture2D s_livingSpitIcon;
    static Texture2D s_shaktiBarrageIcon;
    static Texture2D s_shaktiVolleyIcon;
    #endregion

    //acessors & mutators
    public SpellType Type
    {
        // The setter is how a concrete type replaces the SPELL_None written by Awake;
        // SpawnHitParticle and the name and description keys read this value.
        get { return m_spellType; }
        set { m_spellType = value; }
    }
    public int ManaCost
    {
        // Read-only here, but m_manaCost is public, so other code and the inspector can still
        // change it directly.
        get { return m_manaCost; }
    }
    public int SpellDamage
    {
        get { return m_spellDamage; }
        // Writable, so damage can change at run time after the serialized value is loaded.
        set { m_spellDamage = value; }
    }
    public int StaggerDamage
    {
        // No initializer, so stagger damage is 0 unless set on the prefab or in the inspector.
        get { return m_staggerDamage; }
    }
    public float Speed
    {
        // Speed and NumProjectiles expose their public fields read-only, with defaults of 50 and
        // 1.
        get { return m_speed; }
    }
    public float Lifetime
    {
        get { return m_lifetime; }
        // Writable at run time; the serialized default is 5.
        set { m_lifetime = value; }
    }
    public int NumProjectiles
    {
        get { return m_numProjectiles; }
    }
    public GameObject Projectile
    {
        get { return m_spellProjectile; }
        // Swaps the projectile prefab reference itself; the m_spellProjectile field is also
        // public.
        set { m_spellProjectile = value; }
    }
    #endregion
}
