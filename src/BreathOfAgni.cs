/*
 * The Agni breath attaches an explosion effect to the user. Its timing and size come from three
 * constants. The icon is cached in one static field that the instance and static getters share.
 */
using System;
using UnityEngine;

public class BreathOfAgni : Breath
{
    private const float EXPLOSION_DURATION = 6f;
    private const float EXPLOSION_RATE = 0.1f;
    private const float EXPLOSION_RADIUS = 25f;

    private static Texture2D s_icon;

    public BreathOfAgni()
    {
        m_type = BreathType.BREATH_Agni;
    }

    public override String GetDescription()
    {
        // The float duration prints as "6" in the joined text, between two separate localized
        // pieces.
        return Localize.String("Powerful explosions surround you for ") + EXPLOSION_DURATION + Localize.String(" seconds.");
    }

    public override void UseItem(Character a_character)
    {
        if (a_character != null)
        {
            // Each use adds a new component, so using it again while an effect is still running
            // gives the object two of them.
            AgniBreathEffect effect = a_character.gameObject.AddComponent<AgniBreathEffect>();
            // Passes the duration, rate and radius constants on to the effect, which drives the
            // explosions.
            effect.Initialize(a_character, EXPLOSION_DURATION, EXPLOSION_RATE, EXPLOSION_RADIUS);
        }
    }

    public override String GetShortDescription()
    {
        return Localize.String("Use: Creates mini explosions");
    }

    /// <summary>
    /// Loads the icon on the first call from this getter or GetBreathIcon. A null result is tried
    /// again on the next call.
    /// </summary>
    public override Texture2D GetIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathAgniIcon") as Texture2D;
        }

        return s_icon;
    }

    public static Texture2D GetBreathIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathAgniIcon") as Texture2D;
        }

        return s_icon;
    }
}
