using UnityEngine;

/// <summary>
/// Smaller speed bonus than OfTheSwift, plus a wider pickup magnet.
/// </summary>
public class OfTheWolf : WeaponAttachment
{
    /// <summary>
    /// Half of OfTheSwift's 10; both feed the same additive MovementModifier.
    /// </summary>
    private const float MOVEMENT_MODIFIER = 5.0f;
    /// <summary>
    /// Integer, added to the pickup magnet radius; the description calls this blink range.
    /// </summary>
    private const int   MAGNET_DISTANCE_BUFF = 5;

    private static Texture2D s_spiritIcon;

    //Constructor that sets values to default
    public OfTheWolf() : base()
    {
        m_type          = AttachmentType.ATTACHMENT_TheWolf;
        m_fix           = AttachmentFix.FIX_Suf;

        m_innerColor    = new Color( 1.0f, 0.5f, 0.0f, 1.0f );
        m_outerColor    = new Color( 0.3f, 0.3f, 0.3f, 1.0f );

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "wolf" );
        }

        m_spiritIcon    = s_spiritIcon;
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a prefix
    /// </summary>
    /// <returns>A string for the prefix of the weapon</returns>
    public override string GetPrefix()
    {
        return Localize.String( "Wolf's " );
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a suffix
    /// </summary>
    /// <returns>A string for the suffix of the weapon</returns>
    public override string GetSuffix()
    {
        return Localize.String( " of The Wolf" );
    }

    /// <summary>
    /// Gets the description of the spirit
    /// </summary>
    /// <returns>A string containing the description of the spirit</returns>
    public override string GetDescription()
    {
        return Localize.String( "Slight increase to both run speed and blink range" );
    }

    /// <summary>
    /// Gets the string for a short description of what the spirit will be doing
    /// </summary>
    /// <returns>A string containing the short description</returns>
    public override string GetShortDescription()
    {
        return Localize.String( "Speed & blink up" );
    }

    /// <summary>
    /// How much does this increase the movement speed of the player
    /// </summary>
    /// <returns>The amount to increase the movement speed by</returns>
    public override float   MovementModifier()
    {
        return MOVEMENT_MODIFIER;
    }

    /// <summary>
    /// Growes the radius that items and pickups are captured by the character
    /// </summary>
    /// <returns>The amount to increase the magnet radius by</returns>
    public override int     MagnetModifier()
    {
        return MAGNET_DISTANCE_BUFF;
    }
}
