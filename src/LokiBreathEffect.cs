/*
 * Shakes the camera, loops an earthquake sound and staggers nearby enemies around the owner.
 * Initialize runs one zero-damage, full-stagger pulse over a sphere centred on the owner's
 * collider. Update then repeats that pulse every m_rate seconds, reading the owner, rate and
 * radius that Initialize stored. The component removes itself after the lifetime or when the
 * level's module changes. OnDestroy unsubscribes from the level event and destroys the sound.
 */
using UnityEngine;

public class LokiBreathEffect : MonoBehaviour
{
    private LevelManager m_level;
    private Character m_owner;
    private float m_rate;
    private float m_timer;
    /// <summary>
    /// Defaults to float.PositiveInfinity when the caller passes no radius.
    /// </summary>
    private float m_radius;

    private AudioSource m_earthquakeSFX;

    public void Initialize(Character a_character, float a_lifetime, float a_rate, float a_intensity, float a_radius = float.PositiveInfinity)
    {
        m_level = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level;
        // The same handler is removed in OnDestroy, so every exit path unsubscribes.
        m_level.ModuleChanged += new LevelManager.ModuleChangedEvent(Level_ModuleChanged);

        m_owner = a_character;
        m_rate = a_rate;
        m_timer = 0.0f;
        m_radius = a_radius;

        Camera.main.GetComponent<CameraFollow>().InitializeCameraShake(a_lifetime, a_intensity, true);

        Collider[] _colliders = Physics.OverlapSphere(a_character.collider.bounds.center, m_radius);

        m_earthquakeSFX = SoundManager.PlayInterruptibleAudioClip(SoundType.SOUND_LokiBreath);
        if (m_earthquakeSFX != null)
        {
            m_earthquakeSFX.loop = true;
        }

        for (int i = 0; i < _colliders.Length; i++)
        {
            Character _character = _colliders[i].GetComponent<Character>();
            if (_character != null && FactionManager.IsEnemy(m_owner, _character) && !_character.IsBoss)
            {
                // Zero damage with the target's full MaxStagger, pushed downward: the pulse
                // staggers rather than hurts. Non-enemies and bosses are skipped.
                _character.TakeDamage(m_owner, DamageType.DAMAGE_LokiBreath, 0, _character.MaxStagger, Vector3.down, 0.25f);
            }
            else if (_colliders[i].GetComponent<BossGruntHutCollider>())
            {
                // A hut collider routes the stagger to the Character on its root object. This
                // branch does not check faction.
                _character = _colliders[i].transform.root.GetComponent<Character>();
                _character.TakeDamage(m_owner, DamageType.DAMAGE_LokiBreath, 0, _character.MaxStagger, Vector3.down, 0.25f);
            }
        }
        // Only this component is destroyed after the lifetime, which triggers OnDestroy.
        Destroy(this, a_lifetime);
    }

    private void Level_ModuleChanged()
    {
        // Stops the shake early, since it was started for the full lifetime.
        Camera.main.GetComponent<CameraFollow>().CameraShake = false;
        Destroy(this);
        Destroy(m_earthquakeSFX);
    }

    void OnDestroy()
    {
        m_level.ModuleChanged -= new LevelManager.ModuleChangedEvent(Level_ModuleChanged);
        Destroy(m_earthquakeSFX);
    }

    void Update()
    {
        m_timer += Time.deltaTime;
        if (m_timer >= m_rate)
        {
            // The timer is reset to zero rather than reduced by m_rate, so overshoot is dropped.
            // With a rate of 0.5, a timer of 0.52 restarts at 0, not 0.02.
            m_timer = 0.0f;
            Collider[] _colliders = Physics.OverlapSphere(m_owner.collider.bounds.center, m_radius);
            for (int i = 0; i < _colliders.Length; i++)
            {
                Character _character = _colliders[i].GetComponent<Character>();
                if (_character != null && !_character.IsBoss && FactionManager.IsEnemy(m_owner, _character))
                {
                    // Later pulses use DAMAGE_GenericBreath, unlike the first pulse's
                    // DAMAGE_LokiBreath.
                    _character.TakeDamage(m_owner, DamageType.DAMAGE_GenericBreath, 0, _character.MaxStagger, Vector3.down, 0.25f);
                }
            }
        }
    }

}
