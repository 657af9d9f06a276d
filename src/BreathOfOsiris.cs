/*
 * Implements a breath that, on use, spawns a particle at the user's hand or position. It then asks
 * LootManager for two spirits, placed at the top-left and top-right corners of the user's collider
 * bounds with z set to 0.
 */
using UnityEngine;
public class BreathOfOsiris : Breath {

  private static Texture2D s_icon = null;

  public BreathOfOsiris()
  {
    m_type = BreathType.BREATH_Osiris;
  }

  public override string GetDescription()
  {
    return Localize.String("Spawns two Spirits");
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
      ParticleManager.SpawnOsirisGetSpirit(_hand);
      // bounds.max.x with max.y gives the top-right corner.
      LootManager.GetSpirit(new Vector3(a_character.collider.bounds.max.x, a_character.collider.bounds.max.y, 0f), false, false);
      // bounds.min.x with max.y gives the top-left corner, so the two spirits flank the user at
      // head height.
      LootManager.GetSpirit(new Vector3(a_character.collider.bounds.min.x, a_character.collider.bounds.max.y, 0f), false, false);
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Win);
    }   
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: Spawn Spirits");
  }

  public override Texture2D GetIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathOsirisIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathOsirisIcon") as Texture2D;
    }
    return s_icon;
  }
}
