/*
 * Weapon attachment, used as a suffix, whose effect is a fixed gravity modifier of -60, described
 * to the player as lowered gravity. It sets its localized texts and colours. Its icon is loaded
 * once into a static shared by every instance.
 */
using UnityEngine;

public class OfFeathers : WeaponAttachment
{
    private const float GRAVITY_ADJUSTMENT = -60.0f;

    private static Texture2D s_spiritIcon;

    public OfFeathers()
    {
        m_type = AttachmentType.ATTACHMENT_Feathers;
        m_fix = AttachmentFix.FIX_Suf;
        m_innerColor = new Color(1.0f, 0.0f, 0.5f, 1.0f);
        m_outerColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        if (s_spiritIcon == null)
        {
            // Skipped once the shared static holds a texture.
            s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_feathers");
        }
        m_spiritIcon = s_spiritIcon;
    }

    public override string GetPrefix()
    {
        return Localize.String("Feathered ");
    }

    public override string GetSuffix()
    {
        return Localize.String(" of Feathers");
    }

    public override string GetDescription()
    {
        return Localize.String("Lowers player gravity");
    }

    public override string GetShortDescription()
    {
        return Localize.String("Gravity down");
    }

    public override float GravityModifier()
    {
        // Returns the constant -60 unchanged on every call.
        return GRAVITY_ADJUSTMENT;
    }
}
