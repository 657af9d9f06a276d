/*
 * The Hachiman breath gives both the spell buff and the weapon buff for eight seconds, each with
 * its own sound. This is what the "doubles damage" text describes. The buff logic itself lives on
 * Character.
 */
using System;
using UnityEngine;

public class BreathOfHachiman : Breath
{
    /// <summary>
    /// One duration in seconds for both buffs, and also the number shown in the description.
    /// </summary>
    private const float BUFF_TIME = 8f;
    private static Texture2D s_icon;

    public BreathOfHachiman()
    {
        m_type = BreathType.BREATH_Hachiman;
    }

    public override String GetDescription()
    {
        return Localize.String("Doubles your damage for ") + BUFF_TIME + Localize.String(" seconds.");
    }

    public override void UseItem(Character a_character)
    {
        if (a_character != null)
        {
            ParticleManager.SpawnHachimanDodgeEffect(a_character.transform.position);
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_HachimanSpellUp);

            // The spell buff is given first, after its sound. The weapon buff and its sound
            // follow, both with the same duration.
            a_character.GiveHachimanSpellBuffEffect(BUFF_TIME);

            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_HachimanMeleeUp);
            a_character.GiveHachimanWeaponBuffEffect(BUFF_TIME);
        }
    }

    public override String GetShortDescription()
    {
        return Localize.String("Use: Temporarily doubles damage");
    }

    /// <summary>
    /// Loads the icon on first use, sharing the cache with GetBreathIcon.
    /// </summary>
    public override Texture2D GetIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathHachimanIcon") as Texture2D;
        }

        return s_icon;
    }

    public static Texture2D GetBreathIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathHachimanIcon") as Texture2D;
        }

        return s_icon;
    }
}
