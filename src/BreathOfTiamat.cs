/*
 * Implements a summoning breath. On use it plays four layered sounds, then attaches a
 * TiamatBreathEffect to the user with the hand position, a count of 5 grunts and the user's
 * faction.
 */
using UnityEngine;
public class BreathOfTiamat : Breath {

  private const int NUM_GRUNTS_TO_SPAWN = 5;
  private static Texture2D s_icon = null;

  public BreathOfTiamat()
  {
    m_type = BreathType.BREATH_Tiamat;
  }

  public override string GetDescription()
  {
    return Localize.String("Summons the spawn of Tiamat to aid you in battle.");
  }

  public override void UseItem(Character a_character)
  {
    if (a_character != null)
    {
      Vector3 _hand = Vector3.zero;
      if (a_character is Player)
      {
        _hand = (a_character as Player).m_leftHand.position;
      }
      else
      {
        _hand = a_character.transform.position;
      }
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_TimatWave);
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_GruntDeath);
      // The second argument staggers this copy of the sound against the one just before it, with
      // 0.06 and then 0.12 on the next line.
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_GruntDeath, 0.06f);
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_GruntHurt, 0.12f);
      TiamatBreathEffect _ec = a_character.gameObject.AddComponent<TiamatBreathEffect>();
      // Spawning the grunts and siding them with the caster's faction are left to the attached
      // component.
      _ec.Initialize(_hand, NUM_GRUNTS_TO_SPAWN, a_character.Faction);
    }   
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: Summons followers");
  }

  public override Texture2D GetIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathTiamatIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathTiamatIcon") as Texture2D;
    }
    return s_icon;
  }
}
