/*
 * Implements an invulnerability breath that works only for a Player. On use it spawns a particle
 * at the collider centre, plays a sound and sets the player invulnerable. It then attaches a
 * ShamashBreathEffect initialized with the 8-second duration.
 */
using UnityEngine;
public class BreathOfShamash : Breath {

  /// <summary>
  /// The constant is public, so other classes can read the same duration.
  /// </summary>
  public const float INVULNERABLE_TIME = 8.0f;
  private static Texture2D s_icon = null;

  public BreathOfShamash()
  {
    m_type = BreathType.BREATH_Shamash;
  }

  public override string GetDescription()
  {
    return Localize.String("Grants invulnerability for ") + INVULNERABLE_TIME + Localize.String(" seconds.");
  }

  public override void UseItem(Character a_character)
  {
    // Any Character that is not a Player gets no effect at all, not even the sound.
    if (a_character != null && a_character is Player)
    {
      ParticleManager.SpawnShamashBreathParticle(a_character.collider.bounds.center, a_character.AilmentParticleSpawnPoint.gameObject);
      SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ShamashBreath);
      (a_character as Player).SetInvulnerable();
      ShamashBreathEffect _ec = a_character.gameObject.AddComponent<ShamashBreathEffect>();
      // Only the duration is handed over; ending the invulnerability is left to the attached
      // effect.
      _ec.Initialize(INVULNERABLE_TIME);
    }   
  }

  public override string GetShortDescription()
  {
    return Localize.String("Use: temporary invulnerability");
  }

  public override Texture2D GetIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathShamashIcon") as Texture2D;
    }
    return s_icon;
  }

  public static Texture2D GetBreathIcon()
  {
    if (s_icon == null)
    {
      s_icon = Resources.Load("BreathIcons/BreathShamashIcon") as Texture2D;
    }
    return s_icon;
  }
}
