/*
 * Implements a breath that plays two sounds on use. It then attaches a SerketBreathEffect to the
 * user, handing it the hand position, a count of 5 flies and the user's faction; the spawning
 * itself happens in that component.
 */
using UnityEngine;
public class BreathOfSerket : Breath {

  private const int NUM_FLIES_TO_SPAWN = 5;
  private static Texture2D s_icon = null;

  public BreathOfSerket()
  {
    m_type = BreathType.BREATH_Serket;
  }

  public override string GetDescription()
  {
    return Localize.String("Summons poisonous flies to aid you in battle.");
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
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_EggBreak);
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_SerketBreath);
      SerketBreathEffect _ec = a_character.gameObject.AddComponent<SerketBreathEffect>();
      // Passing the caster's faction gives the effect what it needs to side the summoned flies
      // with the user.
      _ec.Initialize(_hand, NUM_FLIES_TO_SPAWN, a_character.Faction);
    }   
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: Summons followers");
  }

  public override Texture2D GetIcon()
  {
    // The first call loads the texture from Resources, and later calls, including GetBreathIcon,
    // return the cached static.
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathSerketIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathSerketIcon") as Texture2D;
    }
    return s_icon;
  }
}
