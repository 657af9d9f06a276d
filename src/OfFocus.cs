/*
 * Weapon attachment that reports a mana regeneration modifier of 0.5, described as increased mana
 * regen. Unlike the other attachments here, its fix is FIX_Pre. Its icon is loaded once into a
 * static shared by all instances.
 */
using UnityEngine;

public class OfFocus : WeaponAttachment
{
    private const float MANA_REGEN_MODIFIER = 0.5f;
    private static Texture2D s_spiritIcon;

    public OfFocus()
    {
        m_type = AttachmentType.ATTACHMENT_Focus;
        m_fix = AttachmentFix.FIX_Pre;
        m_innerColor = new Color(0.0f, 0.0f, 1.0f, 1.0f);
        m_outerColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        if (s_spiritIcon == null)
        {
            // Skipped once the shared static holds a texture.
            s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_focus");
        }
        m_spiritIcon = s_spiritIcon;
    }

    public override string GetPrefix()
    {
        return Localize.String("Focused ");
    }

    public override string GetSuffix()
    {
        return Localize.String(" of Focus");
    }

    public override string GetDescription()
    {
        return Localize.String("Increased mana regen");
    }

    public override string GetShortDescription()
    {
        return Localize.String("Mana regen up");
    }

    public override float ManaRegenModifier()
    {
        // Always 0.5, returned unchanged.
        return MANA_REGEN_MODIFIER;
    }
}
