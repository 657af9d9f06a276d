using UnityEngine;

/// <summary>
/// Widens spell homing; names with a suffix.
/// </summary>
public class OfTheSeeker : WeaponAttachment
{
    /// <summary>
    /// In degrees, added to the angle within which spells home; 30 widens it by that many degrees.
    /// </summary>
    private const float HOMING_ANGLE_BUFF = 30.0f;
    private static Texture2D s_spiritIcon;

    public OfTheSeeker() : base()
    {
        m_type          = AttachmentType.ATTACHMENT_TheSeeker;
        m_fix           = AttachmentFix.FIX_Suf;

        m_innerColor    = new Color( 0.0f, 0.0f, 0.0f, 1.0f );
        // Both colours black, so inner and outer glow match.
        m_outerColor    = new Color( 0.0f, 0.0f, 0.0f, 1.0f );

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "seeker" );
        }

        m_spiritIcon    = s_spiritIcon;
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a prefix
    /// </summary>
    /// <returns>A string for the prefix of the weapon</returns>
    public override string GetPrefix()
    {
        return Localize.String( "Seeker's " );
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a suffix
    /// </summary>
    /// <returns>A string for the suffix of the weapon</returns>
    public override string GetSuffix()
    {
        return Localize.String( " of The Seeker" );
    }

    /// <summary>
    /// Gets the description of the spirit
    /// </summary>
    /// <returns>A string containing the description of the spirit</returns>
    public override string GetDescription()
    {
        return Localize.String( "Increased Spell Homing" );
    }

    /// <summary>
    /// Gets the string for a short description of what the spirit will be doing
    /// </summary>
    /// <returns>A string containing the short description</returns>
    public override string GetShortDescription()
    {
        return Localize.String( "Spell homing" );
    }

    /// <summary>
    /// How many increased degrees of spell homing
    /// </summary>
    /// <returns>The amount of increased degrees to spell homing</returns>
    public override float SpellMagnetAngle()
    {
        return HOMING_ANGLE_BUFF;
    }
}
