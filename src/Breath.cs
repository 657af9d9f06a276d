/*
 * Base class for single-use breath items. Each subclass sets m_type in its constructor and
 * overrides UseItem, the descriptions and GetIcon. The base gives a display name built from the
 * type's enum name, and fallback text and icon for types that don't override them.
 */
using System;
using UnityEngine;

public abstract class Breath
{
    /// <summary>
    /// The enum names must keep the BREATH_ prefix with one underscore. GetName and BreathOfFortuna
    /// both build strings from the part after it. BREATH_Max marks the end and is not a real
    /// breath.
    /// </summary>
    public enum BreathType
    {
        BREATH_None,
        BREATH_Agni,
        BREATH_Fortuna,
        BREATH_GranBwa,
        BREATH_Hachiman,
        BREATH_Hermes,
        BREATH_Itzli,
        BREATH_Kali,
        BREATH_Kamoho,
        BREATH_Loki,
        BREATH_Lyssa,
        BREATH_Raijin,
        BREATH_Serket,
        BREATH_Shamash,
        BREATH_Shiva,
        BREATH_Skadi,
        BREATH_Tiamat,
        BREATH_Zephyrus,
        BREATH_Osiris,
        BREATH_Lugh,
        BREATH_Balor,
        BREATH_Tlaloc,

        BREATH_Max
    };

    protected const String ICON_PATH = "BreathIcons/Breath";

    protected BreathType m_type;

    /// <summary>
    /// Subclasses overwrite this with their own type. A breath that doesn't is left as BREATH_None.
    /// </summary>
    public Breath()
    {
        m_type = BreathType.BREATH_None;
    }

    public virtual void UseItem(Character a_character)
    {

    }

    /// <summary>
    /// The name is the localized prefix plus the text after the underscore, so BREATH_Agni gives
    /// "Breath of Agni". Gran Bwa is special-cased because splitting its name gives "GranBwa" with
    /// no space.
    /// </summary>
    public String GetName()
    {
        if (m_type == BreathType.BREATH_GranBwa)
        {
            return Localize.String("Breath of Gran Bwa");
        }
        else
        {
            // Split('_')[1] keeps only the second segment. A name with a further underscore would
            // lose everything after it.
            return Localize.String("Breath of ") + m_type.ToString().Split('_')[1];
        }
    }

    /// <summary>
    /// Fallback text built from the raw enum name, for subclasses that don't override it.
    /// </summary>
    public virtual String GetDescription()
    {
        return m_type.ToString() + " needs description";
    }

    public virtual String GetShortDescription()
    {
        return m_type.ToString() + " needs short description";
    }

    /// <summary>
    /// Returns null unless a subclass supplies its own icon.
    /// </summary>
    public virtual Texture2D GetIcon()
    {
        return null;
    }

    public BreathType Type
    {
        get
        {
            return m_type;
        }
    }
}
