/*
 * The Loki breath attaches an earthquake effect to the user. The effect runs for eight seconds,
 * staggers enemies at a set rate with a set shake strength, and has no radius limit. The icon uses
 * the shared lazy static cache.
 */
using System;
using UnityEngine;

public class BreathOfLoki : Breath
{
    /// <summary>
    /// The duration is also the number shown in the description.
    /// </summary>
    private const float QUAKE_DURATION = 8f;
    private const float QUAKE_INTENSITY = 2f;
    private const float STAGGER_RATE = 2.5f;
    private static Texture2D s_icon;

    public BreathOfLoki()
    {
        m_type = BreathType.BREATH_Loki;
    }

    public override String GetDescription()
    {
        return Localize.String("Shakes the earth staggering all enemies for ") + QUAKE_DURATION + Localize.String(" seconds.");
    }

    public override void UseItem(Character a_character)
    {
        if (a_character != null)
        {
            // Each use adds another effect component to the character.
            LokiBreathEffect effect = a_character.gameObject.AddComponent<LokiBreathEffect>();
            // The argument order is duration, stagger rate, intensity, then radius, which differs
            // from the order the constants are declared in. The infinite radius means no enemy is
            // out of range.
            effect.Initialize(a_character, QUAKE_DURATION, STAGGER_RATE, QUAKE_INTENSITY, Mathf.Infinity);
        }
    }

    public override String GetShortDescription()
    {
        return Localize.String("Use: Earthquake!");
    }

    /// <summary>
    /// Loads the icon on first use, sharing the cache with GetBreathIcon.
    /// </summary>
    public override Texture2D GetIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathLokiIcon") as Texture2D;
        }

        return s_icon;
    }

    public static Texture2D GetBreathIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathLokiIcon") as Texture2D;
        }

        return s_icon;
    }
}
