/*
 * The Kamoho breath reveals the whole current map by setting a static flag on MinimapManager. It
 * also shows a compass effect above the character and plays a sound.
 */
using System;
using UnityEngine;

public class BreathOfKamoho : Breath
{
    private static Texture2D s_icon;

    public BreathOfKamoho()
    {
        m_type = BreathType.BREATH_Kamoho;
    }

    public override String GetDescription()
    {
        return Localize.String("Fully reveals the current map.");
    }

    public override void UseItem(Character a_character)
    {
        // The compass sits at the character's x, at the top of its collider, on the z = 0 plane.
        ParticleManager.SpawnKamohoCompass(new Vector3(a_character.transform.position.x, a_character.collider.bounds.max.y, 0f));
        SoundManager.PlayOneShotAudioClip(SoundType.SOUND_KamohoBody);
        
        // A static flag, so the reveal belongs to MinimapManager rather than to this character.
        MinimapManager.RevealEntireMap = true;
    }

    public override String GetShortDescription()
    {
        return Localize.String("Use: Reveals the current map");
    }

    /// <summary>
    /// Loads the icon on first use, sharing the cache with GetBreathIcon.
    /// </summary>
    public override Texture2D GetIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathKamohoIcon") as Texture2D;
        }

        return s_icon;
    }

    public static Texture2D GetBreathIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathKamohoIcon") as Texture2D;
        }

        return s_icon;
    }
}
