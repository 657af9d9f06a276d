/*
 * Fires a beam from above the owner's head along a fixed slant in the owner's facing direction.
 * The EyeBeam coroutine spawns base and end particles, a beam object parented to the owner, and a
 * looping sound. Each frame it raycasts, stops at the first blocking surface or enemy, damages
 * that enemy when the damage timer allows, and stretches the beam to the stop point. The beam
 * lasts until m_timer reaches the duration; ResetTimer restarts that count. Module changes and the
 * loop's end both destroy the component.
 */
using System.Collections;
using UnityEngine;

public class ShivaBreathEffect : MonoBehaviour
{
    private LevelManager m_level;

    private Character m_owner;
    private GameObject m_beamObject;
    private GameObject m_laserBase;
    private GameObject m_laserEnd;
    private float m_time;
    private float m_timer;
    private float m_damageRate;
    private float m_damageTimer;
    private int m_damageAmount;
    private AudioSource m_lasorSFX;

    public void Initialize(Character a_owner, float a_duration, float a_damageRate, int a_damageAmount)
    {
        m_level = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level;
        m_level.ModuleChanged += new LevelManager.ModuleChangedEvent(Level_ModuleChanged);

        m_owner = a_owner;
        m_time = a_duration;
        m_timer = 0.0f;
        m_damageRate = a_damageRate;
        m_damageTimer = 0.0f;
        m_damageAmount = a_damageAmount;

        StartCoroutine("EyeBeam");
    }

    /// <summary>
    /// The loop compares m_timer to m_time, so resetting it gives the beam another full duration.
    /// </summary>
    public void ResetTimer()
    {
        m_timer = 0.0f;
    }

    private void Level_ModuleChanged()
    {
        Destroy(this);
    }
    void OnDestroy()
    {
        // Also cleans up the sound and spawned objects when the component is destroyed before the
        // coroutine ends.
        m_level.ModuleChanged -= new LevelManager.ModuleChangedEvent(Level_ModuleChanged);
        Destroy(m_lasorSFX);
        Destroy(m_laserEnd);
        Destroy(m_laserBase);
        Destroy(m_beamObject);
    }

    private IEnumerator EyeBeam()
    {
        // Placed at the owner's x and collider top with z 0. The loop moves both each frame.
        GameObject _laserBase = ParticleManager.SpawnShivaLaserBaseParticle(new Vector3(m_owner.transform.position.x, m_owner.collider.bounds.max.y, 0.0f));
        GameObject _laserEnd = ParticleManager.SpawnShivaLaserEndParticle(new Vector3(m_owner.transform.position.x, m_owner.collider.bounds.max.y, 0.0f));
        m_laserBase = _laserBase;
        m_laserEnd = _laserEnd;
        m_beamObject = Instantiate(Resources.Load("Particle/BreathEffects/Shiva/Laser/ShivaLaser") as GameObject, _laserBase.transform.position, Quaternion.identity) as GameObject;
        // Parented to the owner, so it moves with the owner between frames.
        m_beamObject.transform.parent = m_owner.transform;

        m_lasorSFX = SoundManager.PlayInterruptibleAudioClip(SoundType.SOUND_ShivaLaser);
        if (m_lasorSFX != null)
        {
            m_lasorSFX.loop = true;
        }

        while (m_timer < m_time)
        {
            m_timer += Time.deltaTime;
            m_damageTimer += Time.deltaTime;
            // If any of the three objects is destroyed, time still runs but the beam stops
            // updating and dealing damage.
            if (_laserBase != null && _laserEnd != null && m_beamObject != null)
            {
                // Two units above and three units back along negative z from the head point.
                Vector3 _basePosition = m_owner.m_headPoint.position + (Vector3.up * 2.0f) + (Vector3.back * 3.0f);
                _laserBase.transform.position = _basePosition;
                // Facing scales x by 0.8 with a fixed -0.2 y. If Forward converts to 1, the ray
                // runs (0.8, -0.2, 0); if -1, (-0.8, -0.2, 0).
                Vector3 _lookDirection = new Vector3(0.8f * (int)m_owner.Forward, -0.2f, 0);
                RaycastHit[] _hitInfos = Physics.RaycastAll(new Vector3(_basePosition.x, _basePosition.y, 0), _lookDirection);
                // Sorted nearest first, so the loop below stops at the closest blocking or enemy
                // hit.
                System.Array.Sort(_hitInfos, delegate(RaycastHit _hit1, RaycastHit _hit2) { return _hit1.distance.CompareTo(_hit2.distance); });

                // With no stopping hit, these stay at Vector3.zero and 0.
                Vector3 _endPoint = Vector3.zero;
                float _distance = 0.0f;
                for (int i = 0; i < _hitInfos.Length; i++)
                {
                    Character _char = _hitInfos[i].collider.gameObject.GetComponent<Character>();
                    // Seasonal, OneWay or any Boundary-containing tag ends the beam without
                    // damage. Non-enemy untagged hits are passed through.
                    if (_hitInfos[i].collider.gameObject.CompareTag("Seasonal") || _hitInfos[i].collider.gameObject.CompareTag("OneWay") || _hitInfos[i].collider.gameObject.tag.Contains("Boundary"))
                    {
                        _endPoint = _hitInfos[i].point;
                        _distance = _hitInfos[i].distance;
                        break;
                    }
                    if (_char != null && FactionManager.IsEnemy(m_owner, _char))
                    {
                        // One shared timer, reset only when damage lands. It keeps counting while
                        // no enemy is hit, so the next enemy touched is damaged at once. With a
                        // rate of 0.25 and a steady target, damage lands about four times a
                        // second.
                        if (m_damageTimer >= m_damageRate)
                        {
                            m_damageTimer = 0.0f;
                            _char.TakeDamage(m_owner, DamageType.DAMAGE_GenericBreath, m_damageAmount, 0, Vector3.zero, 0.0f);
                        }
                        _endPoint = _hitInfos[i].point;
                        _distance = _hitInfos[i].distance;
                        break;
                    }
                }
                m_beamObject.transform.rotation = Quaternion.LookRotation(_lookDirection, Vector3.up);
                // The extra 90° turn about x is applied after aiming. The next line stretches the
                // local y axis.
                m_beamObject.transform.Rotate(90, 0, 0);
                // Y scale is half the hit distance divided by this object's x scale. A distance of
                // 10 with a scale of 1 gives 5.
                m_beamObject.transform.localScale = new Vector3(m_beamObject.transform.localScale.x, (_distance / 2.0f) * (1.0f / this.transform.localScale.x), m_beamObject.transform.localScale.z);
                // Centred halfway between the base (z flattened to 0) and the end point, then
                // lowered 0.8.
                m_beamObject.transform.position = ((new Vector3(_laserBase.transform.position.x, _laserBase.transform.position.y, 0) + _endPoint)) / 2 + (Vector3.down * 0.8f);
                _laserBase.transform.position = _basePosition;
                _laserEnd.transform.position = _endPoint;
            }
            yield return null;
        }
        // Normal end: removes the spawned objects, then this component, whose OnDestroy also stops
        // the sound.
        Destroy(_laserEnd);
        Destroy(_laserBase);
        Destroy(m_beamObject);
        Destroy(this);
    }
}
