/*
 * Defines the abstract base for aspects. Each aspect carries a type, an element and an icon, and
 * offers virtual hooks that spell, weapon, player and mechanic code call at set moments. Every
 * hook has an inert default (do nothing, false, zero, null or placeholder text), so a subclass
 * overrides only the events it reacts to. Hooks with ref parameters let an override change damage,
 * stagger, launch direction, heal total or particle type in place. Two protected helpers sum buffs
 * from the character's weapon attachments and consumed spirits, which subclasses use to scale
 * chances and damage.
 */
using System;
using UnityEngine;

public abstract class Aspect
{
    //---- Enums ----//
    public enum AspectElementType
    {
        ELEMENT_None,
        ELEMENT_Fire,
        ELEMENT_Wind,
        ELEMENT_Ice,
        ELEMENT_Earth,
        ELEMENT_Chaos,
        ELEMENT_Max
    }

    /// <summary>
    /// Every value between ASPECT_Invalid and ASPECT_Max has a case in ConvertToJournalPage, so a
    /// member added here without a matching case makes that conversion throw.
    /// </summary>
    public enum AspectType
    {
        ASPECT_Invalid,
        ASPECT_Agni,
        ASPECT_Zephyrus,
        ASPECT_Skadi,
        ASPECT_Itzli,
        ASPECT_Loki,
        ASPECT_Serket,
        ASPECT_Hermes,
        ASPECT_Kamoho,
        ASPECT_Kali,
        ASPECT_Fortuna,
        ASPECT_Tiamat,
        ASPECT_Lyssa,
        ASPECT_GranBwa,
        ASPECT_Raijin,
        ASPECT_Hachiman,
        ASPECT_Shamash,
        ASPECT_Shiva,
        ASPECT_Osiris,
        ASPECT_Tlaloc,
        ASPECT_Balor,
        ASPECT_Lugh,
        ASPECT_Max
    }

    public enum AspectDefinitionType
    {
        DEFINITION_Invalid,
        DEFINITION_Weapon,
        DEFINITION_Player,
        DEFINITION_Spell,
        DEFINITION_Max,
    }

    protected const string ASPECT_ICON_PATH = "AspectIcons/aspect_";
    //---- Properties ----//
    public AspectType Type { get { return m_type; } }
    public AspectElementType Element { get { return m_elementType; } }
    public Texture2D Icon { get { return m_icon; } }
    //---- Protected Variables ----//
    protected AspectType m_type;
    protected AspectElementType m_elementType;
    protected Texture2D m_icon;

    /// <summary>
    /// Subclass constructors run after this one and overwrite these values. A subclass that sets no
    /// element keeps ELEMENT_None, and the default icon is loaded even when a subclass then
    /// replaces it.
    /// </summary>
    public Aspect()
    {
        m_type = AspectType.ASPECT_Invalid;
        m_elementType = AspectElementType.ELEMENT_None;
        m_icon = Resources.Load(ASPECT_ICON_PATH + "default") as Texture2D;
    }

    //---- Protected Methods ----//
    protected float GetHitChanceIncrease(Character a_character)
    {
        // Sums additive hit-chance bonuses. For a null character the result is 0. Callers add it
        // to a base chance, so 0.25 plus a bonus of 0.05 rolls against 0.30.
        float _total = 0f;

        if (a_character != null)
        {
            // Attachment and spirit bonuses count only while spirit buffs are enabled.
            if (a_character.SpiritBuffsEnabled)
            {
                foreach (WeaponAttachment _attach in a_character.EquippedMeleeWeapon.Attachments)
                {
                    _total += _attach.OnHitIncrease();
                }

                foreach (Spirit _spirit in a_character.ConsumedSpirits)
                {
                    _total += _spirit.Attachment.OnHitIncrease();
                }
            }

            // The weapon's own boost sits outside the SpiritBuffsEnabled check, so it is added for
            // any non-null character.
            _total += a_character.EquippedMeleeWeapon.GetOnHitBoost(a_character);
        }

        return _total;
    }

    /// <summary>
    /// Returns a damage multiplier that starts at 1 and adds each attachment's and consumed
    /// spirit's AspectDamageBuff. With a null character or buffs disabled, the result is exactly 1.
    /// Two buffs of 0.1 give 1.2, so a base of 25 becomes 30.
    /// </summary>
    protected float GetDamageIncrease(Character a_character)
    {
        float _total = 1f;

        if ((a_character != null) && (a_character.SpiritBuffsEnabled))
        {
            foreach (WeaponAttachment _attach in a_character.EquippedMeleeWeapon.Attachments)
            {
                _total += _attach.AspectDamageBuff();
            }

            foreach(Spirit _spirit in a_character.ConsumedSpirits)
            {
                _total += _spirit.Attachment.AspectDamageBuff();
            }
        }

        return _total;
    }

    //---- Public Spell Callbacks ----//
    public virtual void SpellCast(SpellMovement a_spellProjectle) { }
    /// <summary>
    /// The ref parameters let an override rewrite the damage, stagger damage and launch direction
    /// that the caller passed in.
    /// </summary>
    public virtual void SpellHit(SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection) { }
    public virtual void SpellDestroyed(SpellMovement a_spell, Character a_character) { }
    //---- Public Spell ----//
    public virtual bool MirrorSpell() { return false; }
    public virtual bool Pierces() { return false; }
    public virtual bool Bounces() { return false; }
    public virtual float IncreasedLifetime() { return 0f; }
    public virtual bool Launches() { return false; }
    public virtual bool PiercesTerrain() { return false; }
    public virtual Spell GetCustomSpell() { return null; }
    public virtual float MagnetAngle() { return 0f; }

    //---- Public Weapon Callbacks ----//
    public virtual void WeaponSwung(Character a_character) { }
    /// <summary>
    /// a_baseDamage carries the unmodified value, while a_damage is the running total an override
    /// may change. WeaponHitAfterDamage has the same shape.
    /// </summary>
    public virtual void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage) { }
    public virtual void WeaponHitOnLaunch(Character a_hitCharacter) { }
    public virtual void WeaponHitOnComboFinish(Character a_hitCharacter, Character a_owner) { }
    public virtual void WeaponHitDuringLaunch(Character a_launchedCharacter, Character a_hitCharacter) { }
    /// <summary>
    /// Returns true only when an override wrote a replacement particle type into a_type. The
    /// default leaves a_type untouched.
    /// </summary>
    public virtual bool WeaponReplaceHitParticle(ref Aspect.AspectType a_type) { return false; }
    public virtual void WeaponHitAfterDamage(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage) { }

    //---- Public Player Callbacks ----//
    public virtual void ResetPlayer() { }
    public virtual void OnPlayerEquip(Character a_character) { }
    public virtual void OnPlayerUnEquip(Character a_character) { }
    public virtual void PlayerHit(Character a_hitCharacter) { }
    public virtual void OnDash(Character a_dashingCharacter, Character.ForwardDirection a_dashDirection) { }
    public virtual void OnDashHit(Character a_dashingCharacter, Character a_hitCharacter) { }

    //---- Mechanic Callbacks ----//
    public virtual int IncreasedJumps() { return 0; }
    public virtual bool SlowedSpellStanceDescent() { return false; }
    public virtual bool ImmuneToSpikes() { return false; }
    public virtual bool IncreasedDashLength() { return false; }
    public virtual bool IncreasedDashSpeed() { return false; }
    public virtual int IncreaseDashes() { return 0; }
    public virtual bool ShowLocationOfSpecialRooms() { return false; }
    /// <summary>
    /// An override may set a_total from a_baseAmount and report through the return value. The
    /// default does neither.
    /// </summary>
    public virtual bool OnHealthPickup(Vector3 a_position, int a_baseAmount, ref int a_total) { return false; }
    public virtual void DamageBuff(Character a_character, int a_baseDamage, ref int a_damage) { }
    public virtual bool DodgeAttack() { return false; }
    public virtual void UpdateRoomCompletionCount(Character a_character) { }
    public virtual bool ReplaceDashWithComboFive() { return false; }
    public virtual void OnEnemyDeath(Character a_source, Character a_deadCharacter) { }

    //---- Info Callbacks ----//
    public virtual string GetAspectNameInfo() { return "No Name Info"; }
    public virtual string GetAspectWeaponInfo() { return "No Weapon Info"; }
    public virtual string GetAspectSpellInfo() { return "No Spell Info"; }
    public virtual string GetAspectPlayerInfo() { return "No Player Info"; }
    public virtual string GetAspectFlavorInfo() { return "No Flavor Info"; }
}

public static class AspectTypeExtension
{
    /// <summary>
    /// Maps each of the 21 named aspect types to its journal page. ASPECT_Invalid and ASPECT_Max
    /// fall to the default and throw, so callers must pass a real aspect type.
    /// </summary>
    public static JournalPage ConvertToJournalPage(this Aspect.AspectType a_type)
    {
        switch (a_type)
        {
            case Aspect.AspectType.ASPECT_Agni:
                return JournalPage.PAGE_AspectOfAgni;
            case Aspect.AspectType.ASPECT_Balor:
                return JournalPage.PAGE_AspectOfBalor;
            case Aspect.AspectType.ASPECT_Fortuna:
                return JournalPage.PAGE_AspectOfFortuna;
            case Aspect.AspectType.ASPECT_GranBwa:
                return JournalPage.PAGE_AspectOfGranBwa;
            case Aspect.AspectType.ASPECT_Hachiman:
                return JournalPage.PAGE_AspectOfHachiman;
            case Aspect.AspectType.ASPECT_Hermes:
                return JournalPage.PAGE_AspectOfHermes;
            case Aspect.AspectType.ASPECT_Itzli:
                return JournalPage.PAGE_AspectOfItzli;
            case Aspect.AspectType.ASPECT_Kali:
                return JournalPage.PAGE_AspectOfKali;
            case Aspect.AspectType.ASPECT_Kamoho:
                return JournalPage.PAGE_AspectOfKamoho;
            case Aspect.AspectType.ASPECT_Loki:
                return JournalPage.PAGE_AspectOfLoki;
            case Aspect.AspectType.ASPECT_Lugh:
                return JournalPage.PAGE_AspectOfLugh;
            case Aspect.AspectType.ASPECT_Lyssa:
                return JournalPage.PAGE_AspectOfLyssa;
            case Aspect.AspectType.ASPECT_Osiris:
                return JournalPage.PAGE_AspectOfOsiris;
            case Aspect.AspectType.ASPECT_Raijin:
                return JournalPage.PAGE_AspectOfRaijin;
            case Aspect.AspectType.ASPECT_Serket:
                return JournalPage.PAGE_AspectOfSerket;
            case Aspect.AspectType.ASPECT_Shamash:
                return JournalPage.PAGE_AspectOfShamash;
            case Aspect.AspectType.ASPECT_Shiva:
                return JournalPage.PAGE_AspectOfShiva;
            case Aspect.AspectType.ASPECT_Skadi:
                return JournalPage.PAGE_AspectOfSkadi;
            case Aspect.AspectType.ASPECT_Tiamat:
                return JournalPage.PAGE_AspectOfTiamat;
            case Aspect.AspectType.ASPECT_Tlaloc:
                return JournalPage.PAGE_AspectOfTlaloc;
            case Aspect.AspectType.ASPECT_Zephyrus:
                return JournalPage.PAGE_AspectOfZephyrus;
            default: throw new Exception("No Conversion To Journal Page Defined For: " + a_type);
        }
    }
}
