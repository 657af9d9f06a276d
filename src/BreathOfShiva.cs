/*
 * Implements a beam breath with no sound or particle of its own. On use it attaches a
 * ShivaBreathEffect to the user with a 10-second duration, a 0.05-second rate and a damage amount
 * of 50.
 */
using UnityEngine;
public class BreathOfShiva : Breath {

  private const float BEAM_DURATION = 10.0f;
  private const float DAMAGE_RATE = 0.05f;
  private const int DAMAGE_AMOUNT = 50;
  private static Texture2D s_icon = null;
  
  public BreathOfShiva()
  {
    m_type = BreathType.BREATH_Shiva;
  }

  public override string GetDescription()
  {
    return Localize.String("Opens your third eye to burn the unrighteous.");
  }

  public override void UseItem(Character a_character)
  {
    if (a_character != null)
    {
      ShivaBreathEffect _ec = a_character.gameObject.AddComponent<ShivaBreathEffect>();
      // These constants pass straight through; how rate and amount turn into damage is decided by
      // ShivaBreathEffect.
      _ec.Initialize(a_character, BEAM_DURATION, DAMAGE_RATE, DAMAGE_AMOUNT);
    }   
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: third eye!");
  }

  public override Texture2D GetIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathShivaIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathShivaIcon") as Texture2D;
    }
    return s_icon;
  }
}
