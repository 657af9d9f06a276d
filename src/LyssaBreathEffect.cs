/*
 * Makes enemy characters inside a sphere mad for the effect's lifetime and shows a buff particle
 * at the owner's head. All the work happens once in Initialize. The component then lives until the
 * lifetime ends or the level's module changes. OnDestroy removes the particle and unsubscribes
 * from the level event.
 */
using UnityEngine;

public class LyssaBreathEffect : MonoBehaviour
{
    private LevelManager m_level;
    private Character m_owner;
    private GameObject m_lyssaParticles;

    public void Initialize(Character a_owner, Vector3 a_searchPoint, float a_searchRadius, float a_lifetime)
    {
        m_level = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level;
        // Unsubscribed again in OnDestroy.
        m_level.ModuleChanged += new LevelManager.ModuleChangedEvent(Level_ModuleChanged);

        m_owner = a_owner;

        MakeEnemiesMad(a_searchPoint, a_searchRadius, a_lifetime);
        GiveLyssaPlayerEffect();
        Destroy(this, a_lifetime);
    }

    private void MakeEnemiesMad(Vector3 a_searchPoint, float a_searchRadius, float a_madTime)
    {
        Collider[] _colliders = Physics.OverlapSphere(a_searchPoint, a_searchRadius);
        foreach (Collider collider in _colliders)
        {
            Character _character = collider.GetComponent<Character>();
            if (_character != null)
            {
                if (FactionManager.IsEnemy(m_owner, _character))
                {
                    // The mad effect uses the same duration as this component's lifetime.
                    _character.GiveMadEffect(a_madTime);
                }
            }
        }
    }

    private void GiveLyssaPlayerEffect()
    {
        // Spawned 2.5 units left of the head point, with the head point's GameObject passed along.
        m_lyssaParticles = ParticleManager.SpawnLyssaBreathBuff(m_owner.m_headPoint.position + (Vector3.left * 2.5f), m_owner.m_headPoint.gameObject);
    }

    private void RemoveLyssaParticles()
    {
        // The particle may be gone already, so it is only killed if it still exists.
        if (m_lyssaParticles != null)
        {
            ParticleManager.KillParticleTrail(m_lyssaParticles);
        }
    }

    private void Level_ModuleChanged()
    {
        Destroy(this);
    }
    void OnDestroy()
    {
        RemoveLyssaParticles();
        m_level.ModuleChanged -= new LevelManager.ModuleChangedEvent(Level_ModuleChanged);
    }
}
