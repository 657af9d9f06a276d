/*
 * Weapon attachment, used as a suffix, that adds spell damage equal to a fixed share of the
 * wielder's base spell power. Names and descriptions go through Localize. The icon texture is
 * loaded once into a static shared by every instance and by GetIcon.
 */
using UnityEngine;

public class OfBrilliance : WeaponAttachment
{
    private const float SPELL_DAMAGE_BOOST = 0.2f;

    private static Texture2D s_spiritIcon;

    public OfBrilliance()
    {
        m_type = AttachmentType.ATTACHMENT_Brilliance;
        m_fix = AttachmentFix.FIX_Suf;
        m_innerColor = new Color(0.281f, 0.734f, 0.324f, 1.0f);
        m_outerColor = new Color(0.746f, 0.218f, 0.094f, 1.0f);

        // The static cache means Resources.Load runs only until the first successful load.
        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_brilliance");
        }
        m_spiritIcon = s_spiritIcon;
    }

    public override string GetPrefix()
    {
        return Localize.String("Brilliant ");
    }

    public override string GetSuffix()
    {
        return Localize.String(" of Brilliance");
    }

    public override string GetDescription()
    {
        // 0.2 * 100 shows as 20, giving "an additional 20% damage".
        return string.Format(Localize.String("Spells deal an additional {0}% damage"), SPELL_DAMAGE_BOOST * 100);
    }

    public override string GetShortDescription()
    {
        return Localize.String("Spell Damage Up");
    }

    public static Texture2D GetIcon()
    {
        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_brilliance");
        }
        return s_spiritIcon;
    }

    public override int GetSpellDamageBoost(Character a_source)
    {
        if (a_source != null)
        {
            // Rounded to the nearest int: a base spell power of 37 gives 7.4, returned as 7. A
            // null source adds nothing.
            return Mathf.RoundToInt(a_source.GetBaseSpellPower() * SPELL_DAMAGE_BOOST);
        }

        return 0;
    }
}
