/*
 * Weapon attachment, used as a suffix, that makes spells ignore shields by answering true to
 * PiercesShields. It also supplies its localized name parts, description and colours. The icon is
 * cached in a static field shared by all instances.
 */
using UnityEngine;

public class OfDisruption : WeaponAttachment
{
    private static Texture2D s_spiritIcon;

    public OfDisruption()
    {
        m_type = AttachmentType.ATTACHMENT_Disruption;
        m_fix = AttachmentFix.FIX_Suf;
        m_innerColor = new Color(0.0f, 0.5f, 1.0f, 1.0f);
        m_outerColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        if (s_spiritIcon == null)
        {
            // Loaded only while the shared static is still null.
            s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_disruption");
        }
        m_spiritIcon = s_spiritIcon;
    }

    public override string GetPrefix()
    {
        return Localize.String("Disrupting ");
    }

    public override string GetSuffix()
    {
        return Localize.String(" of Disruption");
    }

    public override string GetDescription()
    {
        return Localize.String("Spells ignore shields");
    }

    public override string GetShortDescription()
    {
        return Localize.String("Spells ignore shields");
    }

    public override bool PiercesShields()
    {
        // Always true: this override is the whole gameplay effect of the attachment.
        return true;
    }
}
