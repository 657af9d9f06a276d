using UnityEngine;

/// <summary>
/// Adds a flat 10 to movement speed and names the weapon with a prefix.
/// </summary>
public class OfTheSwift : WeaponAttachment
{
    private const float MOVEMENT_MODIFIER   = 10.0f;
    /// <summary>
    /// Shared by every instance so the icon is loaded from Resources once, on the first
    /// construction.
    /// </summary>
    private static Texture2D s_spiritIcon;

    //Constructor that sets values to default
    public OfTheSwift() : base()
    {
        m_type          = AttachmentType.ATTACHMENT_TheSwift;
        m_fix           = AttachmentFix.FIX_Pre;

        // Magenta inner glow with a white outer glow.
        m_innerColor    = new Color( 1.0f, 0.0f, 1.0f, 1.0f );
        m_outerColor    = new Color( 1.0f, 1.0f, 1.0f, 1.0f );

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "swift" );
        }

        m_spiritIcon    = s_spiritIcon;
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a prefix
    /// </summary>
    /// <returns>A string for the prefix of the weapon</returns>
    public override string GetPrefix()
    {
        // The trailing space separates the prefix from the weapon name; the leading space in the
        // suffix does the same.
        return Localize.String( "Swift " );
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a suffix
    /// </summary>
    /// <returns>A string for the suffix of the weapon</returns>
    public override string GetSuffix()
    {
        return Localize.String( " of the Swift" );
    }

    /// <summary>
    /// Gets the description of the spirit
    /// </summary>
    /// <returns>A string containing the description of the spirit</returns>
    public override string GetDescription()
    {
        return Localize.String( "Increased run speed" );
    }

    /// <summary>
    /// Gets the string for a short description of what the spirit will be doing
    /// </summary>
    /// <returns>A string containing the short description</returns>
    public override string GetShortDescription()
    {
        return Localize.String( "Speed up" );
    }

    /// <summary>
    /// How much does this increase the movement speed of the player
    /// </summary>
    /// <returns>The amount to increase the movement speed by</returns>
    public override float MovementModifier()
    {
        return MOVEMENT_MODIFIER;
    }
}
