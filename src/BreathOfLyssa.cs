/*
 * Implements a breath that delegates its whole effect to a LyssaBreathEffect component. On use it
 * plays a sound and attaches the component to the user, handing it the hand position, a 40-unit
 * search radius and a 15-second duration.
 */
using UnityEngine;
public class BreathOfLyssa : Breath {

  private const float SEARCH_RADIUS = 40.0f; //The radius to affect enemies with the bloodlust
  private const float EFFECT_DURATION = 15.0f;
  private static Texture2D s_icon = null;

  public BreathOfLyssa()
  {
    m_type = BreathType.BREATH_Lyssa;
  }

  public override string GetDescription()
  {
    // The duration is concatenated between two separately localized fragments, so the number
    // itself is never translated.
    return Localize.String("Causes madness in enemies and bloodlust in the player for ") + EFFECT_DURATION + Localize.String(" seconds. Slain enemies replenish health.");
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
      SoundManager.PlayOneShotAudioClip(SoundType.SOUnD_LyssaBody);
      // AddComponent adds a new component on every use, so repeated uses leave several effects on
      // the same GameObject.
      LyssaBreathEffect _ec = a_character.gameObject.AddComponent<LyssaBreathEffect>();
      _ec.Initialize(a_character, _hand, SEARCH_RADIUS, EFFECT_DURATION);
    }   
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: Beast mode!");
  }

  public override Texture2D GetIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathLyssaIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathLyssaIcon") as Texture2D;
    }
    return s_icon;
  }
}
