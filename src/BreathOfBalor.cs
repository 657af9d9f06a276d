/*
 * The Balor breath makes a player's Eye of Balor go berserk for 15 seconds by starting a named
 * coroutine on it. The constructor loads an Eye prefab into a static field once for all instances.
 * The icon uses the same lazy static cache as the other breaths.
 */
using System;
using UnityEngine;

public class BreathOfBalor : Breath
{
    private const float EYE_LIFETIME = 15f;
    private static Texture2D s_icon;
    private static GameObject s_eyeOfBalor;

    public BreathOfBalor()
    {
        m_type = BreathType.BREATH_Balor;

        // Static, so the prefab resource loads only when the field is still null.
        if (s_eyeOfBalor == null)
        {
            s_eyeOfBalor = Resources.Load<GameObject>("AspectObjects/EyeOfBalor");
        }
    }

    public override String GetDescription()
    {
        // The lifetime is put into the string before Localize is called, so the text passed for
        // lookup already contains the number.
        return Localize.String(string.Format("Summons the Eye Of Balor to Cast Spells at Enemies for {0} Seconds", EYE_LIFETIME));
    }

    public override void UseItem(Character a_character)
    {
        // Has no effect for a non-player character, because the Eye is reached through the Player.
        if (a_character != null && a_character is Player)
        {
            (a_character as Player).EyeOfBalor.GetComponent<EyeOfBalor>().StartCoroutine("Berserk", EYE_LIFETIME);
        }
    }

    public override String GetShortDescription()
    {
        return Localize.String("Use: Summons the Eye of Balor");
    }

    /// <summary>
    /// Loads the icon on first use, sharing the cache with GetBreathIcon.
    /// </summary>
    public override Texture2D GetIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathBalorIcon") as Texture2D;
        }

        return s_icon;
    }

    public static Texture2D GetBreathIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathBalorIcon") as Texture2D;
        }

        return s_icon;
    }
}
