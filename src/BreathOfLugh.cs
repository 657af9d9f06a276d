/*
 * Implements a breath that damages every enemy in the scene for a share of its own maximum health.
 * A hit particle spawns at the user's left hand, or at the user's position for a non-Player, and
 * another spawns on each victim. The icon is loaded lazily into a static that both GetIcon and
 * GetBreathIcon share.
 */
using UnityEngine;
using System.Collections.Generic;
public class BreathOfLugh : Breath {

  private static Texture2D s_icon = null;

  public BreathOfLugh()
  {
    m_type = BreathType.BREATH_Lugh;
  }

  /// <summary>
  /// 0.3 shows as "30" in GetDescription through the multiplication by 100.
  /// </summary>
  private static float DAMAGE_PERCENTAGE = 0.3f;

  public override string GetDescription()
  {
    return Localize.String(string.Format("Damage All Enemies For {0}% of their max health", (DAMAGE_PERCENTAGE * 100f)));
  }

  public override void UseItem(Character a_character)
  {
    if (a_character != null)
    {
      // Holding each damaged character here stops one with several colliders from being hit more
      // than once.
      List<Character> m_checkedChars = new List<Character>();
      // An infinite radius returns every collider in the physics scene, so range plays no part.
      Collider[] _colliders = Physics.OverlapSphere(a_character.transform.position, Mathf.Infinity);
      Vector3 _hand = Vector3.zero;
      if (a_character is Player)
      {
        _hand = (a_character as Player).m_leftHand.position;
      }
      else
      {
        _hand = a_character.transform.position;
      }
      ParticleManager.SpawnLughHitParticle(_hand);
      for (int i = 0; i < _colliders.Length; i++)
      {
        Character _char = _colliders[i].GetComponent<Character>();
        if (_char != null &&
            !m_checkedChars.Contains(_char) &&
            FactionManager.IsEnemy(a_character, _char))
        {
          m_checkedChars.Add(_char);
          Vector3 _target = _char.collider.bounds.center;
          ParticleManager.SpawnLughHitParticle(_target);
          // A target with 1000 max health takes RoundToInt(300) = 300; 45 max health gives 13.5,
          // which rounds to the even 14.
          _char.TakeDamage(a_character,
              DamageType.DAMAGE_GenericBreath,
              Mathf.RoundToInt(_char.GetTotalMaxHealth() * DAMAGE_PERCENTAGE), 0,
              Vector3.zero, 0.25f, true, true);
          // The random 0 to 0.2 second second argument staggers the impact sounds when many
          // enemies are struck at once.
          SoundManager.PlayOneShotAudioClip(SoundType.SOUND_LughWeaponImpact,
            UnityEngine.Random.Range(0.0f, 0.2f));
        }
      }
      m_checkedChars.Clear();
      m_checkedChars = null;
    }   
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: Damage Enemies by 30%");
  }

  public override Texture2D GetIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathLughIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathLughIcon") as Texture2D;
    }
    return s_icon;
  }
}
