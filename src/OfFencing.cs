/*
 * Weapon attachment, used as a suffix, that reports a parry window modifier of 0.2, described as a
 * longer parry window. It provides localized name parts and descriptions, and sets its colours.
 * The icon texture is cached in a static field across all instances.
 */
using UnityEngine;

public class OfFencing : WeaponAttachment
{
    private const float PARRY_WINDOW_ADJUSTMENT = 0.2f;

    private static Texture2D s_spiritIcon;

    public OfFencing()
    {
        m_type = AttachmentType.ATTACHMENT_Fencing;
        m_fix = AttachmentFix.FIX_Suf;
        m_innerColor = new Color(0.5f, 0.0f, 1.0f, 1.0f);
        m_outerColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        if (s_spiritIcon == null)
        {
            // Loads only while the shared static is null.
            s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_fencing");
        }
        m_spiritIcon = s_spiritIcon;
    }

    public override string GetPrefix()
    {
        return Localize.String("Fencer's ");
    }

    public override string GetSuffix()
    {
        return Localize.String(" of Fencing");
    }

    public override string GetDescription()
    {
        return Localize.String("Longer parry window");
    }

    public override string GetShortDescription()
    {
        return Localize.String("Longer Parry window");
    }

    public override float ParryWindowModifier()
    {
        // Always 0.2; whatever uses it applies the adjustment.
        return PARRY_WINDOW_ADJUSTMENT;
    }
}
