/*
 * Spawns a set number of fly characters at one position, one every 0.1 seconds, after a poison
 * cloud appears there. Each fly gets the given faction, an ally minimap icon, and entry into the
 * current module. A fly with EnemyAI is aimed at a Character picked from a snapshot of the
 * module's enemy list. The coroutine removes this component once the last fly is spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SerketBreathEffect : MonoBehaviour
{
    private Vector3 m_position;
    private int m_numToSpawn;
    private int m_factionNum;
    private GameManager m_gameManager;

    private List<GameObject> m_enemyList;

    public void Initialize(Vector3 a_position, int a_numToSpawn, int a_factionNum)
    {
        m_position = a_position;
        m_numToSpawn = a_numToSpawn;
        m_factionNum = a_factionNum;
        m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

        // Started by name, so SpawnFlies must keep this exact name.
        StartCoroutine("SpawnFlies");
    }

    private IEnumerator SpawnFlies()
    {
        int _spawnedFlies = 0;
        ParticleManager.SpawnSerketPoisonCloud(m_position);

        // A copy, so Shuffle never reorders the module's own list. Entries can be destroyed later,
        // which is why each one is null-checked.
        m_enemyList = new List<GameObject>(m_gameManager.Level.CurrentModule.EnemyList);
        // A count of zero or less spawns no flies, but the cloud still appears.
        while (_spawnedFlies < m_numToSpawn)
        {
            Character _fly = (Instantiate(Resources.Load("Characters/Enemies/FlySmallSerket") as GameObject, m_position, Quaternion.identity) as GameObject).GetComponent<Character>();
            _fly.Faction = m_factionNum;
            _fly.MapIcon.GetComponent<MinimapIcon>().Type = MinimapIcon.IconType.ICON_Ally;
            _fly.EnterModule(m_gameManager.Level.CurrentModule);
            if (_fly.transform.GetComponent<EnemyAI>() != null)
            {
                Character _target = null;
                if (m_enemyList != null)
                {
                    // Shuffle runs again before every fly's search. The first non-null entry with
                    // a Character becomes that fly's target.
                    m_enemyList.Shuffle();
                    for (int i = 0; i < m_enemyList.Count; i++)
                    {
                        if (m_enemyList[i] != null && m_enemyList[i].GetComponent<Character>() != null)
                        {
                            _target = m_enemyList[i].GetComponent<Character>();
                            break;
                        }
                    }
                    // With no usable entry, the fly gets no attack target.
                    if (_target != null)
                    {
                        _fly.transform.GetComponent<EnemyAI>().SetAttackTarget(_target);
                    }
                }
            }
            _spawnedFlies++;
            // The first fly appears at once. With five flies, the last appears after 0.4 seconds
            // and the component is destroyed 0.1 seconds later.
            yield return new WaitForSeconds(0.1f);
        }

        Destroy(this);
    }
}
