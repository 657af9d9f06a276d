/*
 * The Kali breath either heals or hurts, depending on the user's combined health and armor. At or
 * below six hearts in total, armor is removed and health is raised toward six hearts. Above that,
 * six hearts of damage are taken from armor first and then from health.
 */
using System;
using UnityEngine;

public class BreathOfKali : Breath
{
    /// <summary>
    /// The heal threshold and the damage amount are each six hearts, kept as separate constants.
    /// </summary>
    private const int NUM_HEARTS_TO_HEAL = 6;
    private const int NUM_HEARTS_TO_DAMAGE = 6;

    private static Texture2D s_icon;

    public BreathOfKali()
    {
        m_type = BreathType.BREATH_Kali;
    }

    public override String GetDescription()
    {
        return Localize.String("Saves those near death but punishes the healthy.");
    }

    public override void UseItem(Character a_character)
    {
        if (a_character != null)
        {
            Vector3 point = Vector3.zero;

            if (a_character is Player)
            {
                point = (a_character as Player).m_leftHand.position;
            }
            else
            {
                point = a_character.transform.position;
            }

            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_KaliBody);
            ParticleManager.SpawnKaliAvoidDeathParticle(point);
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_KaliBody);

            // Counts armor along with health. Let H = MAX_PLAYER_HEART. Health 2H plus armor H
            // gives 3H, which is at most 6H, so this branch heals.
            if (a_character.CurrentHealth + a_character.CurrentArmorHealth <= HeartPiece.MAX_PLAYER_HEART * NUM_HEARTS_TO_HEAL)
            {
                // Measured from health alone, because armor is cleared next. In the example above
                // the adjustment is 6H - 2H = 4H, and the 1H of armor is lost.
                int healAmount = HeartPiece.MAX_PLAYER_HEART * NUM_HEARTS_TO_HEAL - a_character.CurrentHealth;

                a_character.CurrentArmorHealth = 0;
                a_character.AdjustHealth(healAmount);
                SoundManager.PlayOneShotAudioClip(SoundType.SOUND_WholeHealthPickup);
            }
            else
            {
                // Armor absorbs the damage first. The strict < test means armor exactly equal to
                // 6H goes to the else branch: it is set to 0 and health is adjusted by 0.
                int dearth = HeartPiece.MAX_PLAYER_HEART * NUM_HEARTS_TO_DAMAGE;

                if (dearth < a_character.CurrentArmorHealth)
                {
                    // For example, armor 7H loses 6H and keeps 1H, and health is not touched.
                    a_character.CurrentArmorHealth -= dearth;
                }
                else
                {
                    // For example, health 8H with armor 2H totals 10H, so this branch runs. Armor
                    // drops to 0 and health is adjusted by -4H.
                    dearth -= a_character.CurrentArmorHealth;
                    a_character.CurrentArmorHealth = 0;
                    a_character.AdjustHealth(-dearth);
                }
            }
        }
    }

    public override String GetShortDescription()
    {
        return Localize.String("Use: Heals the needy");
    }

    /// <summary>
    /// Loads the icon on first use, sharing the cache with GetBreathIcon.
    /// </summary>
    public override Texture2D GetIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathKaliIcon") as Texture2D;
        }

        return s_icon;
    }

    public static Texture2D GetBreathIcon()
    {
        if (s_icon == null)
        {
            s_icon = Resources.Load("BreathIcons/BreathKaliIcon") as Texture2D;
        }

        return s_icon;
    }
}
