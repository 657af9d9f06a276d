/*
 * Implements a knockback breath. On use it spawns a particle and plays a sound at the hand or
 * position, then gathers colliders within 50 units of that point. Each non-boss enemy among them
 * takes a zero-damage hit that carries a launch force, and is flagged as launched by the user.
 */
using UnityEngine;
public class BreathOfZephyrus : Breath {

  private const float EFFECT_RADIUS = 50.0f;
  private const float LAUNCH_FORCE = 100.0f;
  private static Texture2D s_icon = null;

  public BreathOfZephyrus()
  {
    m_type = BreathType.BREATH_Zephyrus;
  }

  public override string GetDescription()
  {
    return Localize.String("Powerful winds knockback and damage surrounding foes.");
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
      ParticleManager.SpawnZephyrusBreathParticle(_hand);
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ZephyrusSword);
      // The sphere is centred on the hand, but the push direction below is measured from the
      // user's transform position.
      Collider[] _characters = Physics.OverlapSphere(_hand, EFFECT_RADIUS);
      foreach(Collider _col in _characters)
      {
        Character _char = _col.GetComponent<Character>();
        if (_char != null && !_char.IsBoss && FactionManager.IsEnemy(a_character, _char))
        {
          // Damage is 0, so only the force matters; a target offset by (3, 4, 0) from the user
          // gets direction (0.6, 0.8, 0) × 100 = (60, 80, 0).
          _char.TakeDamage(a_character,
              DamageType.DAMAGE_GenericBreath,
              0, 0,
              (_char.transform.position - a_character.transform.position).normalized * LAUNCH_FORCE,
              0.25f, true, true);
          // The flags are set after the hit, and a character with several colliders goes through
          // this once per collider.
          _char.WasLaunched = true;
          _char.WasLaunchedBy = a_character;
        }
      }
    }
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: Summons harsh winds");
  }

  public override Texture2D GetIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathZephyrusIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathZephyrusIcon") as Texture2D;
    }
    return s_icon;
  }
}
