using UnityEngine;

/// <summary>
/// Grants lockpicking through InfiniteKeys; names with a prefix.
/// </summary>
public class OfTheThief : WeaponAttachment
{
    private static Texture2D s_spiritIcon;
    //Constructor that sets values to default
    public OfTheThief()
        : base()
    {
        m_type = AttachmentType.ATTACHMENT_TheThief;
        m_fix = AttachmentFix.FIX_Pre;

        // Yellow inner glow, black outer.
        m_innerColor = new Color(1.0f, 1.0f, 0.0f, 1.0f);
        m_outerColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "thief" );
        }

        m_spiritIcon    = s_spiritIcon;
    }

    public override string GetPrefix()
    {
        return Localize.String( "Thieving " );
    }

    public override string GetSuffix()
    {
        return Localize.String( " of the Thief" );
    }

    public override string GetDescription()
    {
        return Localize.String( "Grants lockpicking" );
    }

    /// <summary>
    /// Gets the string for a short description of what the spirit will be doing
    /// </summary>
    /// <returns>A string containing the short description</returns>
    public override string GetShortDescription()
    {
        return Localize.String( "lockpicking" );
    }

    //A variable change to the game mechanics
    public override bool InfiniteKeys()
    {
        // Always true, so any caller reading this treats keys as unlimited while the spirit is
        // equipped.
        return true;
    }
}
