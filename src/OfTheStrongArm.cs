using UnityEngine;

/// <summary>
/// Pot damage spirit used as a suffix.
/// </summary>
public class OfTheStrongArm : WeaponAttachment
{
    /// <summary>
    /// 2.0 is the value the description calls "triples", which holds if the caller adds this to a
    /// base multiplier of 1 (1 + 2 = 3).
    /// </summary>
    private const float DAMAGE_BOOST        = 2.0f;
    private static Texture2D s_spiritIcon;

    //Constructor that sets values to default
    public OfTheStrongArm() : base()
    {
        m_type          = AttachmentType.ATTACHMENT_TheStrongArm;
        m_fix           = AttachmentFix.FIX_Suf;

        m_innerColor    = new Color(0.0f, 0.0f, 1.0f, 1.0f);
        m_outerColor    = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "strongArm" );
        }

        m_spiritIcon    = s_spiritIcon;
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a prefix
    /// </summary>
    /// <returns>A string for the prefix of the weapon</returns>
    public override string GetPrefix()
    {
        return Localize.String( "Strong-Armed " );
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a suffix
    /// </summary>
    /// <returns>A string for the suffix of the weapon</returns>
    public override string GetSuffix()
    {
        return Localize.String( " of the Strong-Arm" );
    }

    /// <summary>
    /// Gets the description of the spirit
    /// </summary>
    /// <returns>A string containing the description of the spirit</returns>
    public override string GetDescription()
    {
        return Localize.String( "Triples damage of launched pots" );
    }

    /// <summary>
    /// Gets the string for a short description of what the spirit will be doing
    /// </summary>
    /// <returns>A string containing the short description</returns>
    public override string GetShortDescription()
    {
        return Localize.String( "Pot damage up" );
    }

    public override float PotDamageBoost()
    {
        return DAMAGE_BOOST;
    }
}
