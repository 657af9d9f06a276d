/*
 * The Itzli breath grants two armored hearts. It shows an immunity particle at the middle of the
 * character's collider and plays two sounds.
 */
using System;
using UnityEngine;

public class BreathOfItzli : Breath
{
    /// <summary>
    /// Counted in whole armored hearts and turned into points through
    /// ArmorHeartPiece.ARMORED_HEART_AMOUNT.
    /// </summary>
    private const int ARMORED_HEARTS_GIVEN = 2;
    private static Texture2D s_icon;

    public BreathOfItzli()
    {
        m_type = BreathType.BREATH_Itzli;
    }

    public override String GetDescription()
    {
        return Localize.String("Grants you ") + ARMORED_HEARTS_GIVEN + Localize.String(" armored hearts.");
    }

    public override void UseItem(Character a_character)
    {
        if (a_character != null)
        {
            // Placed at the middle of the collider bounds and given the character's object, with
            // true as the last argument.
            ParticleManager.SpawnItzliImmuneParticle(a_character.collider.bounds.center, a_character.gameObject, true);
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ItzliBody);

            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ArmorHearts);

            // Adds armored health, not regular health: 2 * ARMORED_HEART_AMOUNT points.
            a_character.AdjustArmoredHealth(ArmorHeartPiece.ARMORED_HEART_AMOUNT * ARMORED_HEARTS_GIVEN);
        }
    }

    public override String GetShortDescription()
    {
        return Localize.String("Use: Grants armored hearts");
    }

    /// <summary>
    /// Loads the icon on first use, sharing the cache with GetBreathIcon.
    /// </summary>
    public override Texture2D GetIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathItzliIcon") as Texture2D;
        }

        return s_icon;
    }

    public static Texture2D GetBreathIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathItzliIcon") as Texture2D;
        }

        return s_icon;
    }
}
