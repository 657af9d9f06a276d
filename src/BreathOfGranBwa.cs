/*
 * The Gran Bwa breath heals the user by four hearts, with a particle burst and a sound. Players
 * get the effect at the left hand and other characters at their position.
 */
using System;
using UnityEngine;

public class BreathOfGranBwa : Breath
{
    /// <summary>
    /// Counted in whole hearts and turned into health points through HeartPiece.MAX_PLAYER_HEART.
    /// </summary>
    private const int HEARTS_HEALED = 4;
    private static Texture2D s_icon;

    public BreathOfGranBwa()
    {
        m_type = BreathType.BREATH_GranBwa;
    }

    public override String GetDescription()
    {
        return Localize.String("Heals ") + HEARTS_HEALED + Localize.String(" hearts.");
    }

    public override void UseItem(Character a_character)
    {
        if (a_character != null)
        {
            Vector3 point = Vector3.zero;

            // Players show the burst at the left hand. Any other character uses its transform
            // position.
            if (a_character is Player)
            {
                point = (a_character as Player).m_leftHand.position;
            }
            else
            {
                point = a_character.transform.position;
            }

            ParticleManager.SpawnGranBwaHealthBoost(point);
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_GranBwaBody);

            // The heal is hearts times points per heart, so four hearts is 4 * MAX_PLAYER_HEART
            // health points.
            a_character.AdjustHealth(HeartPiece.MAX_PLAYER_HEART * HEARTS_HEALED);
        }
    }

    public override String GetShortDescription()
    {
        return Localize.String("Use: Recover health");
    }

    /// <summary>
    /// Loads the icon on first use, sharing the cache with GetBreathIcon.
    /// </summary>
    public override Texture2D GetIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathGranBwaIcon") as Texture2D;
        }

        return s_icon;
    }

    public static Texture2D GetBreathIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathGranBwaIcon") as Texture2D;
        }

        return s_icon;
    }
}
