using UnityEngine;

/// <summary>
/// Removes flinching on hits; names with a suffix.
/// </summary>
public class OfTheUnwavering : WeaponAttachment
{
    private static Texture2D s_spiritIcon;
    //Constructor that sets values to default
    public OfTheUnwavering() : base()
    {
        m_type          = AttachmentType.ATTACHMENT_TheUnwavering;
        m_fix           = AttachmentFix.FIX_Suf;

        // Magenta inner, black outer, matching the inner tint of OfTheSwift.
        m_innerColor    = new Color(1.0f, 0.0f, 1.0f, 1.0f);
        m_outerColor    = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "unwavering" );
        }

        m_spiritIcon    = s_spiritIcon;
    }

    public override string GetPrefix()
    {
        return Localize.String( "Unwavering " );
    }

    public override string GetSuffix()
    {
        return Localize.String( " of The Unwavering" );
    }

    public override string GetDescription()
    {
        return Localize.String( "Attacks no longer flinch you" );
    }

    /// <summary>
    /// Gets the string for a short description of what the spirit will be doing
    /// </summary>
    /// <returns>A string containing the short description</returns>
    public override string GetShortDescription()
    {
        return Localize.String( "Never Flinch" );
    }

    //A variable change to the game mechanics
    public override bool RemoveInvulnerableFlinch()
    {
        // Always true: every hit the holder takes skips the flinch.
        return true;
    }
}
