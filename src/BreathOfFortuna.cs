/*
 * The Fortuna breath uses a randomly chosen other breath. It draws an enum value, builds the
 * matching class name and creates it by reflection, then calls that breath's UseItem at once. Its
 * own descriptions stay hidden as "???".
 */
using System;
using UnityEngine;

public class BreathOfFortuna : Breath
{
    private static Texture2D s_icon;

    public BreathOfFortuna()
    {
        m_type = BreathType.BREATH_Fortuna;
    }

    public override String GetDescription()
    {
        return Localize.String("???");
    }

    public override void UseItem(Character a_character)
    {
        if (a_character != null)
        {
            BreathType type = BreathType.BREATH_None;

            BreathType[] values = System.Enum.GetValues(typeof(BreathType)) as BreathType[];

            // Draws again until it gets a real breath. Rejecting Fortuna itself keeps it from
            // calling itself, and None and Max are not real breaths. The int overload of
            // Random.Range excludes its top value, so every index in the array can be drawn.
            do
            {
                type = values[UnityEngine.Random.Range(0, values.Length)];
            } while (type == BreathType.BREATH_Fortuna || type == BreathType.BREATH_None || type == BreathType.BREATH_Max);

            try
            {
                // Strips the seven-character "BREATH_" prefix. For example, BREATH_Loki becomes
                // "BreathOfLoki". The lookup by simple name depends on each class name matching
                // its enum name exactly.
                System.Type breathType = System.Type.GetType("BreathOf" + type.ToString().Substring("BREATH_".Length));
                // The new breath is used once and then dropped.
                Breath breath = (Breath)Activator.CreateInstance(breathType);

                breath.UseItem(a_character);

                breath = null;
            }
            catch
            {
                // Any failure in the lookup, the creation or the use lands here. The item is still
                // used, but nothing happens beyond the error log.
                Debug.LogError("Attempting To Create A Breath In BreathOfFortuna That Does Not Exist " + type);
            }
        }
    }

    public override String GetShortDescription()
    {
        return Localize.String("Use: ???");
    }

    /// <summary>
    /// Loads the icon on first use, sharing the cache with GetBreathIcon.
    /// </summary>
    public override Texture2D GetIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathFortunaIcon") as Texture2D;
        }

        return s_icon;
    }

    public static Texture2D GetBreathIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathFortunaIcon") as Texture2D;
        }

        return s_icon;
    }
}
