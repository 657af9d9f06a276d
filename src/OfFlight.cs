/*
 * Weapon attachment, used as a suffix, that grants one additional jump, shown to the player as a
 * bonus air jump. It sets its localized texts and colours. The icon is cached once in a static
 * shared by all instances.
 */
using UnityEngine;

public class OfFlight : WeaponAttachment
{
    private const int ADDITIONAL_JUMPS = 1;
    private static Texture2D s_spiritIcon;

    public OfFlight()
    {
        m_type = AttachmentType.ATTACHMENT_Flight;
        m_fix = AttachmentFix.FIX_Suf;
        m_innerColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        m_outerColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        if (s_spiritIcon == null)
        {
            // Only loaded while the shared static is still empty.
            s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_flight");
        }
        m_spiritIcon = s_spiritIcon;
    }

    public override string GetPrefix()
    {
        return Localize.String("Flying ");
    }

    public override string GetSuffix()
    {
        return Localize.String(" of Flight");
    }

    public override string GetDescription()
    {
        return Localize.String("Grants a bonus air jump");
    }

    public override string GetShortDescription()
    {
        return Localize.String("Double Jump");
    }

    public override int AdditionalJumps()
    {
        // Always 1 extra jump.
        return ADDITIONAL_JUMPS;
    }
}
