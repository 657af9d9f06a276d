using UnityEngine;

/// <summary>
/// Boss damage spirit used as a suffix.
/// </summary>
public class OfTheSlayer : WeaponAttachment
{
    /// <summary>
    /// Read as a fraction: 0.15 means 15% more damage against bosses.
    /// </summary>
    private const float DAMAGE_BOOST        = 0.15f;
    private static Texture2D s_spiritIcon;

    //Constructor that sets values to default
    public OfTheSlayer() : base()
    {
        m_type          = AttachmentType.ATTACHMENT_TheSlayer;
        m_fix           = AttachmentFix.FIX_Suf;

        m_innerColor    = new Color(0.5f, 1.0f, 0.0f, 1.0f);
        m_outerColor    = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        // Static cache: the first instance loads the texture and later instances reuse it.
        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "slayer" );
        }

        m_spiritIcon    = s_spiritIcon;
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a prefix
    /// </summary>
    /// <returns>A string for the prefix of the weapon</returns>
    public override string GetPrefix()
    {
        return Localize.String( "Slayer's " );
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a suffix
    /// </summary>
    /// <returns>A string for the suffix of the weapon</returns>
    public override string GetSuffix()
    {
        return Localize.String( " of the Slayer" );
    }

    /// <summary>
    /// Gets the description of the spirit
    /// </summary>
    /// <returns>A string containing the description of the spirit</returns>
    public override string GetDescription()
    {
        return Localize.String( "Bonus damage against bosses" );
    }

    /// <summary>
    /// Gets the string for a short description of what the spirit will be doing
    /// </summary>
    /// <returns>A string containing the short description</returns>
    public override string GetShortDescription()
    {
        return Localize.String( "Damage vs bosses up" );
    }

    /// <summary>
    /// How much does this increase the damage dealt against a boss character
    /// </summary>
    /// <returns>The percentage boost to damage dealt against bosses</returns>
    public override float BossDamageBoost()
    {
        return DAMAGE_BOOST;
    }
}
