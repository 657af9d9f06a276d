/*
 * Spawns one enemy from a per-level table whose parallel arrays hold prefabs, chances and
 * difficulty values. The roll works cumulatively, as in the other spawners. The chosen enemy's
 * Enemy.DifficultyLevel is set from m_difficulty, truncated to an int.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    [System.Serializable]
    public class EnemySpawnArray
    {
        public GameObject[] m_possibleEnemies;
        public float[] m_spawnChances;
        public float[] m_difficulty;
    }
    public EnemySpawnArray[] m_spawns;

    public GameObject SpawnEnemy(int a_levelNumber)
    {
        // Levels past the last table reuse the last one; with 3 tables, level 7 reads table 2.
        if (a_levelNumber >= m_spawns.Length)
        {
            a_levelNumber = m_spawns.Length - 1;
        }

        float randomFloat = Random.Range(0.0f, 1.0f);
        float currentTotal = 0;
        for (int i = 0; i < m_spawns[a_levelNumber].m_spawnChances.Length; ++i)
        {
            currentTotal += m_spawns[a_levelNumber].m_spawnChances[i];
            if (currentTotal >= randomFloat)
            {
                GameObject enemy = Instantiate(m_spawns[a_levelNumber].m_possibleEnemies[i], transform.position, Quaternion.identity) as GameObject;
                enemy.GetComponent<Enemy>().DifficultyLevel = (int)m_spawns[a_levelNumber].m_difficulty[i];
                return enemy;
            }
        }
        return null;
    }
}
