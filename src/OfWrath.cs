using UnityEngine;

/// <summary>
/// Raises damage from blessing sources through AspectDamageBuff.
/// </summary>
public class OfWrath : WeaponAttachment
{
    /// <summary>
    /// Read as a fraction: 0.2 means 20% more blessing damage.
    /// </summary>
    private const float DAMAGE_BUFF     = 0.2f;
    private static Texture2D s_spiritIcon;

    public OfWrath() : base()
    {
        m_type          = AttachmentType.ATTACHMENT_Wrath;
        m_fix           = AttachmentFix.FIX_Suf;

        // Black inner, grey outer glow.
        m_innerColor    = new Color( 0.0f, 0.0f, 0.0f, 1.0f );
        m_outerColor    = new Color( 0.3f, 0.3f, 0.3f, 1.0f );

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "wrath" );
        }

        m_spiritIcon    = s_spiritIcon;
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a prefix
    /// </summary>
    /// <returns>A string for the prefix of the weapon</returns>
    public override string GetPrefix()
    {
        return Localize.String( "Wrathful " );
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a suffix
    /// </summary>
    /// <returns>A string for the suffix of the weapon</returns>
    public override string GetSuffix()
    {
        return Localize.String( " of Wrath" );
    }

    /// <summary>
    /// Gets the description of the spirit
    /// </summary>
    /// <returns>A string containing the description of the spirit</returns>
    public override string GetDescription()
    {
        return Localize.String( "Increases Damage From Blessing Damage Sources" );
    }

    /// <summary>
    /// Gets the string for a short description of what the spirit will be doing
    /// </summary>
    /// <returns>A string containing the short description</returns>
    public override string GetShortDescription()
    {
        return Localize.String( "Blessing damage up" );
    }

    public override float AspectDamageBuff()
    {
        return DAMAGE_BUFF;
    }
}
