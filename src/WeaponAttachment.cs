using UnityEngine;

/// <summary>
/// Base for weapon spirits. Each subclass sets type, fix, colours and icon in its constructor and
/// overrides only the hooks it changes; every other hook keeps the neutral default shown here.
/// </summary>
public abstract class WeaponAttachment
{
    public enum AttachmentFix
    {
        FIX_None = 0,

        /// <summary>
        /// FIX_Pre and FIX_Suf pick which of GetPrefix or GetSuffix names the weapon; FIX_Max sits
        /// after the real values as an end marker.
        /// </summary>
        FIX_Pre,
        FIX_Suf,
        FIX_Max,
    }

    public enum AttachmentType
    {
        ATTACHMENT_None = 0,

        ATTACHMENT_TheSwift,
        ATTACHMENT_TheDragoon,
        ATTACHMENT_Flight,
        ATTACHMENT_Feathers,
        ATTACHMENT_Fencing,
        ATTACHMENT_Focus,
        ATTACHMENT_Luck,
        ATTACHMENT_Magnetism,

        ATTACHMENT_TheDwarf,
        ATTACHMENT_TheHaggler,
        ATTACHMENT_TheHarpy,
        ATTACHMENT_TheNimble,
        ATTACHMENT_TheResolute,
        ATTACHMENT_TheSadist,
        ATTACHMENT_TheThief,

        ATTACHMENT_TheConduit,
        ATTACHMENT_TheBlessed,
        ATTACHMENT_TheUnwavering,
        ATTACHMENT_Evasion,
        ATTACHMENT_TheHoarder,
        ATTACHMENT_TheSlayer,
        ATTACHMENT_TheHare,
        ATTACHMENT_TheCartographer,
        ATTACHMENT_Disruption,
        ATTACHMENT_TheStrongArm,
        ATTACHMENT_TheOcean,
        ATTACHMENT_TheMartyr,
        ATTACHMENT_TheSeeker,
        ATTACHMENT_TheTaskmaster,
        ATTACHMENT_TheWolf,
        ATTACHMENT_TheLeopard,
        ATTACHMENT_Wrath,

        ATTACHMENT_TheBlacksmith,
        ATTACHMENT_TheHealer,
        ATTACHMENT_TheScavenger,
        ATTACHMENT_TheSavior,
        ATTACHMENT_TheMaster,
        ATTACHMENT_TheNinja,
        ATTACHMENT_TheAssassin,
        ATTACHMENT_ThePupil,
        ATTACHMENT_TheJailor,
        ATTACHMENT_ThePackrat,
        /// <summary>
        /// UnlockableStart and UnlockableEnd are markers, not spirits: entries between them form a
        /// range, so adding a spirit inside or outside them changes which range it falls in.
        /// </summary>
        ATTACHMENT_UnlockableStart,

        ATTACHMENT_TheBrave,
        ATTACHMENT_TheHeadstrong,
        ATTACHMENT_TheIrreverent,
        ATTACHMENT_TheManiac,

        ATTACHMENT_Brilliance,

        ATTACHMENT_TheGreedy,
        ATTACHMENT_TheDivine,
        ATTACHMENT_Grunty,
        ATTACHMENT_TheMaw,
        ATTACHMENT_TheBurrower,
        ATTACHMENT_TheSisters,
        ATTACHMENT_TheAutomaton,
        ATTACHMENT_TheAlchemist,
        ATTACHMENT_TheHermit,

        ATTACHMENT_Humbaba,

        ATTACHMENT_UnlockableEnd,
        /// <summary>
        /// ATTACHMENT_Max must stay last so it equals the count of entries before it.
        /// </summary>
        ATTACHMENT_Max,
    }

    /// <summary>
    /// Subclasses append their own name, so "swift" loads from "SpiritIcons/spirit_swift".
    /// </summary>
    protected const string ICON_PATH = "SpiritIcons/spirit_";

    protected AttachmentType    m_type;
    protected AttachmentFix     m_fix;

    protected Color             m_innerColor;
    protected Color             m_outerColor;

    protected Texture2D         m_spiritIcon;

    //Constructor that sets values to default
    public WeaponAttachment()
    {
        // Subclasses overwrite these after base() runs; a subclass that forgets stays
        // ATTACHMENT_None with white colours.
        m_type  = AttachmentType.ATTACHMENT_None;
        m_fix   = AttachmentFix.FIX_None;

        m_innerColor    = Color.white;
        m_outerColor    = Color.white;
    }

    public virtual Texture2D GetSpiritIcon()
    {
        // Subclasses that never set an icon fall back to the default on first call; Resources.Load
        // returns null if the asset is missing, so this can still return null.
        if (m_spiritIcon == null)
        {
            m_spiritIcon = Resources.Load("SpiritIcons/spirit_default") as Texture2D;
        }

        return m_spiritIcon;
    }

    //Gets the prefix
    public virtual string       GetPrefix()
    {
        // Placeholder text built from the enum name, so a spirit missing an override shows up
        // visibly in its weapon name.
        return m_type.ToString() + " NEEDS PREFIX ";
    }

    //Gets the suffix
    public virtual string       GetSuffix()
    {
        return " " + m_type.ToString() + " NEEDS SUFFIX";
    }

    //Gets a detailed description of the effect of the attachment
    public virtual string       GetDescription()
    {
        return m_type.ToString() + " has no description";
    }

    //Gets a short description of what the attachment actually does
    public virtual string       GetShortDescription()
    {
        return m_type.ToString() + " has no short description";
    }

    //How much does this increase the movement speed of the player
    public virtual float        MovementModifier()
    {
        // Additive hooks return 0 by default so summing several attachments leaves the stat
        // unchanged.
        return 0.0f;
    }

    //How much does this increase the jump height of the player
    public virtual float        JumpModifier()
    {
        return 0.0f;
    }

    //How many additional jumps is the player allowed (besides the normal jump + feather)
    public virtual int          AdditionalJumps()
    {
        return 0;
    }

    //How much does this lower the gravity of the player
    public virtual float        GravityModifier()
    {
        return 0.0f;
    }

    //How much is the parry window increased by
    public virtual float        ParryWindowModifier()
    {
        return 0.0f;
    }

    public virtual void         OnWeaponHit( Character a_source, Character a_hitCharacter )
    {

    }

    public virtual float        PurchaseDiscount()
    {
        // Multiplicative hooks such as this one return 1.0 by default, since 0 would zero out the
        // value they scale.
        return 1.0f;
    }

    public virtual float        DashSpeedModifier()
    {
        return 1.0f;
    }

    public virtual float        DashTimeModifier()
    {
        return 1.0f;
    }

    public virtual bool         InfiniteKeys()
    {
        return false;
    }

    public virtual bool         ShrinkPlayer()
    {
        return false;
    }

    public virtual int          MagnetModifier()
    {
        return 0;
    }

    public virtual float        InvulnerableTimeModifier()
    {
        return 0.0f;
    }

    public virtual float        ManaRegenModifier()
    {
        return 1.0f;
    }

    //Increases the number of times the player can use their dash
    public virtual int          AdditionalDashes()
    {
        return 0;
    }

    //Increases the players luck
    public virtual int          LuckIncrease()
    {
        return 0;
    }

    public virtual int          ManaRestoration()
    {
        return 0;
    }

    public virtual float        OnHitIncrease()
    {
        return 0.0f;
    }

    public virtual bool         RemoveInvulnerableFlinch()
    {
        return false;
    }

    public virtual bool         EvadeProjectiles()
    {
        return false;
    }

    public virtual float        HoardingBoost()
    {
        return 0.0f;
    }

    public virtual float        BossDamageBoost()
    {
        return 0.0f;
    }

    public virtual bool         RevealMap()
    {
        return false;
    }

    public virtual bool         PiercesShields()
    {
        return false;
    }

    public virtual float        PotDamageBoost()
    {
        return 0.0f;
    }

    public virtual float        SpellMagnetAngle()
    {
        return 0.0f;
    }

    public virtual int          GetManaDamageBoost( int a_currentMana )
    {
        return 0;
    }

    public virtual void         OnDamaged( Character a_character, int a_damageAmount, Vector3 a_position )
    {

    }

    public virtual void         OnSpellHit( Character a_source, Character a_hitCharacter )
    {

    }

    public virtual float        AspectDamageBuff()
    {
        return 0.0f;
    }

    public virtual float        ChanceToTurnArmored()
    {
        return 0.0f;
    }

    public virtual float        HeartRateBuff()
    {
        return 0.0f;
    }

    public virtual float        PotDropRateBuff()
    {
        return 0.0f;
    }

    public virtual bool         GrantsArmoredHeart()
    {
        return false;
    }

    public virtual float        ProficiencyBonus()
    {
        return 0.0f;
    }

    public virtual float        MeleeSpeedBuff()
    {
        return 0.0f;
    }

    public virtual float        DamageBoostFromBehind()
    {
        return 0.0f;
    }

    public virtual void         OnPickupStatBoost( Character a_character )
    {

    }

    public virtual void         OnPickupKey( Character a_character )
    {

    }

    public virtual void         OnUnlock( Character a_character )
    {

    }

    public virtual void         OnBossClear( Character a_character )
    {

    }

    public virtual float        StaggerBonusDamage()
    {
        return 0.0f;
    }

    public virtual int          GetDamageBoost( Character a_source )
    {
        return 0;
    }

    public virtual int          GetSpellDamageBoost( Character a_source )
    {
        return 0;
    }

    /// <summary>
    /// Passed by ref so an override can change the amount picked up before the caller uses it.
    /// </summary>
    public virtual void         OnInfluencePickup( ref int a_amount )
    {

    }

    public virtual bool         GiveWeaponProficiency()
    {
        return false;
    }

    public virtual void         OnDashHit( Character a_source, Character a_target )
    {

    }

    public virtual bool         ArmorUp()
    {
        return false;
    }

    /// <summary>
    /// Accessor for the type of weapon attachment
    /// </summary>
    /// GET: Returns the type of weapon attachment this object is of
    public AttachmentType       Type
    {
        get { return m_type; }
    }

    /// <summary>
    /// Accessor for the fix of the weapon attachment
    /// </summary>
    /// GET: Returns the fix of the weapon attachment
    /// SET: Sets the fix of the weapon attachment
    public AttachmentFix        Fix
    {
        get { return m_fix; }
        // Fix is the only settable accessor, so a caller can switch a spirit between prefix and
        // suffix naming after construction.
        set { m_fix = value; }
    }

    /// <summary>
    /// Accessor for the inner color of the weapon attachment
    /// </summary>
    /// GET: Returns the inner color of the weapon attachment
    public Color                InnerColor
    {
        get { return m_innerColor; }
    }

    /// <summary>
    /// Accessor for the outer color of the weapon attachment
    /// </summary>
    /// GET: Returns the outer color of the weapon attachment
    public Color                OuterColor
    {
        get { return m_outerColor; }
    }
}
