/*
 * The Hermes breath attaches a phantom-attack effect to a player. The effect searches from the
 * left hand with no distance limit and runs a five-hit combo. Other characters get nothing.
 */
using System;
using UnityEngine;

public class BreathOfHermes : Breath
{
    /// <summary>
    /// Infinite radius, so the search is not limited by distance. This matches "all surrounding
    /// enemies" in the description.
    /// </summary>
    private const float SEARCH_RADIUS = Mathf.Infinity;
    private const int COMBO_LENGTH = 5;

    private static Texture2D s_icon;

    public BreathOfHermes()
    {
        m_type = BreathType.BREATH_Hermes;
    }

    public override String GetDescription()
    {
        return Localize.String("Phantom attacks strike all surrounding enemies.");
    }

    public override void UseItem(Character a_character)
    {
        // Only players qualify, because the effect needs the Player type and its left-hand
        // position.
        if (a_character != null && a_character is Player)
        {
            // Each use adds a new effect component to the player.
            HermesBreathEffect effect = a_character.gameObject.AddComponent<HermesBreathEffect>();
            effect.Initialize(a_character as Player, (a_character as Player).m_leftHand.position, SEARCH_RADIUS, COMBO_LENGTH);
        }
    }

    public override String GetShortDescription()
    {
        return Localize.String("Use: Strikes nearby foes");
    }

    /// <summary>
    /// Loads the icon on first use, sharing the cache with GetBreathIcon.
    /// </summary>
    public override Texture2D GetIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathHermesIcon") as Texture2D;
        }

        return s_icon;
    }

    public static Texture2D GetBreathIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathHermesIcon") as Texture2D;
        }

        return s_icon;
    }
}
