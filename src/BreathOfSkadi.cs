/*
 * Implements an area slow. On use it spawns a particle and plays the breath sound at the hand or
 * position, then collects every collider within 50 units of that point. Each non-boss enemy among
 * them is slowed with modifier 0.1 for 25 seconds.
 */
using UnityEngine;
public class BreathOfSkadi : Breath {

  private const float EFFECT_RADIUS = 50.0f;
  private const float SLOW_MODIFIER = 0.1f;
  private const float SLOW_DURATION = 25.0f;
  private static Texture2D s_icon = null;

  public BreathOfSkadi()
  {
    m_type = BreathType.BREATH_Skadi;
  }

  public override string GetDescription()
  {
    return Localize.String("Drastically slows surrounding enemies for ") + SLOW_DURATION + Localize.String(" seconds.");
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
      ParticleManager.SpawnSkadiBreathParticle(_hand);
      PlayUseBreathSFX();
      // The sphere is centred on the hand, not on the character's body.
      Collider[] _characters = Physics.OverlapSphere(_hand, EFFECT_RADIUS);
      foreach (Collider _col in _characters)
      {
        Character _char = _col.GetComponent<Character>();
        // Bosses are excluded, so this breath never slows them.
        if (_char != null && !_char.IsBoss && FactionManager.IsEnemy(a_character, _char))
        {
          // No list of handled characters is kept, so a character with several colliders receives
          // this call once per collider.
          _char.GiveSlowEffect(SLOW_MODIFIER, SLOW_DURATION, true, true);
        }
      }
    }
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: flash freeze!");
  }

  public override Texture2D GetIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathSkadiIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathSkadiIcon") as Texture2D;
    }
    return s_icon;
  }

  /// <summary>
  /// Kept public and separate so the same sound can be triggered outside UseItem.
  /// </summary>
  public void PlayUseBreathSFX() {
    SoundManager.PlayOneShotAudioClip(SoundType.SOUND_SkadiSword);
  }
}
