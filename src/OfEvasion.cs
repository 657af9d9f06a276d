/*
 * Weapon attachment, used as a suffix, that lets the wielder dodge projectiles by answering true
 * to EvadeProjectiles. The description limits this to spell stance while not casting. It sets
 * localized texts and colours, and caches its icon in a static shared by all instances.
 */
using UnityEngine;

public class OfEvasion : WeaponAttachment
{
    private static Texture2D s_spiritIcon;

    public OfEvasion()
    {
        m_type = AttachmentType.ATTACHMENT_Evasion;
        m_fix = AttachmentFix.FIX_Suf;
        // 255/255 is exactly 1.0, a full green channel.
        m_innerColor = new Color(0.0f, (255.0f / 255.0f), 0.5f, 1.0f);
        m_outerColor = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_evasion");
        }
        m_spiritIcon = s_spiritIcon;
    }

    public override string GetPrefix()
    {
        return Localize.String("Evasive ");
    }

    public override string GetSuffix()
    {
        return Localize.String(" of Evasion");
    }

    public override string GetDescription()
    {
        return Localize.String("Dodge projectiles in spell stance (not while casting)");
    }

    public override string GetShortDescription()
    {
        return Localize.String("Dodge projectiles in spell stance");
    }

    public override bool EvadeProjectiles()
    {
        // Always true; this override carries the attachment's effect.
        return true;
    }
}
