/*
 * Spawns a set number of grunts at one position, one every 0.1 seconds, after a breath particle
 * appears there. Each grunt randomly uses one of two prefabs, gets difficulty 8, the given faction
 * and an ally minimap icon. A grunt with EnemyAI targets the first entry in a shuffled snapshot of
 * the module's enemies that has a Grunt, GruntMage, Stalker or Brute component. The coroutine
 * destroys this component after the last spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TiamatBreathEffect : MonoBehaviour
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

        // Started by name, so SpawnGrunts must keep this exact name.
        StartCoroutine("SpawnGrunts");
    }

    private IEnumerator SpawnGrunts()
    {
        int _spawnedGrunts = 0;
        ParticleManager.SpawnTiamatBreathParticle(m_position);

        // Copied so shuffling leaves the module's list untouched. Destroyed entries show up as
        // null and are skipped.
        m_enemyList = new List<GameObject>(m_gameManager.Level.CurrentModule.EnemyList);
        while (_spawnedGrunts < m_numToSpawn)
        {
            string _path = string.Empty;
            // Returns 0 or 1, so each prefab is picked about half the time.
            if (Random.Range(0, 2) == 0)
            {
                _path = "Characters/Enemies/ShieldGruntMageTiamat";
            }
            else
            {
                _path = "Characters/Enemies/ShieldGruntTiamat";
            }
            // Shuffled before every spawn, even when the grunt has no EnemyAI.
            m_enemyList.Shuffle();
            Enemy _grunt = (Instantiate(Resources.Load(_path) as GameObject, m_position, Quaternion.identity) as GameObject).GetComponent<Enemy>();
            _grunt.DifficultyLevel = 8;

            _grunt.Faction = m_factionNum;
            _grunt.MapIcon.GetComponent<MinimapIcon>().Type = MinimapIcon.IconType.ICON_Ally;
            if (_grunt.transform.GetComponent<EnemyAI>() != null)
            {
                Character _target = null;
                if (m_enemyList != null)
                {
                    for (int i = 0; i < m_enemyList.Count; i++)
                    {
                        if (m_enemyList[i] != null)
                        {
                            // Only these four component types qualify. If the snapshot holds none,
                            // the grunt gets no target.
                            if (m_enemyList[i].GetComponent<Grunt>() != null ||
                                m_enemyList[i].GetComponent<GruntMage>() != null ||
                                m_enemyList[i].GetComponent<Stalker>() != null ||
                                m_enemyList[i].GetComponent<Brute>() != null)
                            {
                                _target = m_enemyList[i].GetComponent<Character>();
                                break;
                            }
                        }
                    }
                    if (_target != null)
                    {
                        _grunt.transform.GetComponent<EnemyAI>().SetAttackTarget(_target);
                    }
                }
            }
            _spawnedGrunts++;
            // The first grunt spawns immediately and each later one 0.1 seconds apart. A count of
            // zero or less spawns none.
            yield return new WaitForSeconds(0.1f);
        }

        Destroy(this);
    }
}
