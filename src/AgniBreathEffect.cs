/*
 * Runs a repeating explosion effect on a character. Initialize subscribes to the level's
 * module-changed event, stores the target, interval and radius, and schedules this component's
 * removal after the lifetime. Each frame Update adds to a timer, and every m_rate seconds it drops
 * an explosion at a random point within m_radius of the target. That explosion damages enemies
 * within 15 units by the target's total spell power. The effect ends either when its lifetime runs
 * out or when the module changes, and OnDestroy then unsubscribes.
 */
using UnityEngine;

public class AgniBreathEffect : MonoBehaviour {

  private Character m_target = null;
  private float m_rate = 0f;
  private float m_radius = 0f;
  private float m_timer = 0f;

  public void Initialize(Character a_target, float a_lifetime, float a_rate, float a_radius )
  {
    GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.ModuleChanged += new LevelManager.ModuleChangedEvent(Level_ModuleChanged);

    m_target = a_target;
    m_rate = a_rate;
    m_radius = a_radius;
    m_timer = 0f;
    // Destroy on the component, not the GameObject, removes only this effect and leaves the
    // character alive.
    Destroy(this, a_lifetime);
  }

  private void Level_ModuleChanged()
  {
    Destroy(this);
  }

  private void Update()
  {
    if (m_target != null)
    {
      m_timer += Time.deltaTime;
      // With m_rate 0.5 an explosion fires about every half second; resetting to 0 rather than
      // subtracting drops any leftover fraction of a frame.
      if (m_timer >= m_rate)
      {
        m_timer = 0f;
        // The random offset lies only in the XY plane, and the z from the target is discarded on
        // the next line so the blast sits at z = 0.
        Vector2 _hit = new Vector2(m_target.transform.position.x, m_target.transform.position.y) + UnityEngine.Random.insideUnitCircle * m_radius;
        Vector3 _hit3 = new Vector3(_hit.x, _hit.y, 0f);
        SoundManager.PlayOneShotAudioClip(SoundType.SOUND_AgniExplosion);
        ParticleManager.SpawnAgniExplosionParticle(_hit3);
        Collider[] _targets = Physics.OverlapSphere(_hit3, 15f);
        foreach (Collider _col in _targets)
        {
          Character _char = _col.GetComponent<Character>();
          if (_char != null && FactionManager.IsEnemy(m_target, _char))
          {
            _char.TakeDamage(m_target, DamageType.DAMAGE_GenericBreath, m_target.GetTotalSpellPower(), 0, Vector3.zero, 0.25f, true, true);
          }
        }
      }
    }
  }

  private void OnDestroy()
  {
    // Unsubscribing with a fresh delegate still works because delegates compare equal by target
    // and method.
    GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.ModuleChanged -= new LevelManager.ModuleChangedEvent(Level_ModuleChanged);
  }
}
