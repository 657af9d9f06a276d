/*
 * Performs a repeated melee combo against nearby enemies. Initialize stores its inputs and starts
 * the HitEnemies coroutine. That coroutine collects enemies within the radius once and then runs
 * m_comboLength rounds, waiting 0.6 seconds after each. In every round it deals the owner's melee
 * damage to each enemy that still exists and spawns a weapon particle beside it. When the rounds
 * are done the component removes itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class HermesBreathEffect : MonoBehaviour {

  private Player m_owner = null;
  private Vector3 m_searchPoint = Vector3.zero;
  private float m_searchRadius = 0f;
  private int m_comboLength = 0;

  public void Initialize(Player a_owner, Vector3 a_searchPoint, float a_searchRadius, int a_comboLength)
  {
    m_owner = a_owner;
    m_searchPoint = a_searchPoint;
    m_searchRadius = a_searchRadius;
    m_comboLength = a_comboLength;
    // Starting by name requires the method name to match HitEnemies exactly.
    StartCoroutine("HitEnemies");
  }

  IEnumerator HitEnemies()
  {
    Collider[] _colliders = Physics.OverlapSphere(m_searchPoint, m_searchRadius);
    if (_colliders.Length > 0)
    {
      List<Character> _characters = new List<Character>();
      foreach (Collider _collider in _colliders)
      {
        Character _character = _collider.GetComponent<Character>();
        if (_character != null && FactionManager.IsEnemy(m_owner, _character))
        {
          // Enemies are gathered once, so any that enter the radius after this point are never
          // hit, and a character with several colliders is listed once per collider.
          _characters.Add(_character as Character);
        }
      }
      if (_characters.Count > 0)
      {
        int _hitCount = 0;
        // With m_comboLength 3, rounds fire at about 0, 0.6 and 1.2 seconds, and the component is
        // destroyed around 1.8 seconds.
        while (_hitCount < m_comboLength)
        {
          bool _playSound = true;
          foreach (Character _char in _characters)
          {
            // Enemies destroyed during earlier rounds compare equal to null and are skipped.
            if (_char != null)
            {
              // The three sounds play once per round, and only when at least one listed enemy is
              // still alive.
              if (_playSound)
              {
                _playSound = false;
                SoundManager.PlayOneShotAudioClip(SoundType.SOUND_HermesSword);
                SoundManager.PlayOneShotAudioClip(SoundType.SOUND_PlayerMeleeSwing);
                SoundManager.PlayOneShotAudioClip(SoundType.SOUND_PlayerWeaponHit);
              }
              m_owner.MeleeDamage(_char, 0, 1);
              // The particle is placed 5 units to the left of the victim's collider centre.
              ParticleManager.SpawnHermesWeapon(_char.collider.bounds.center + Vector3.left * 5f);
            }
          }
          _hitCount++;
          yield return new WaitForSeconds(0.6f);
        }
      }
      _characters.Clear();
      _characters = null;
    }
    // The component is destroyed even when no enemies were found.
    Destroy(this);
  }
}
