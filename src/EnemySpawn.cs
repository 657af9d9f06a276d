/*
 * Instantiates one enemy prefab at this object's position using a cumulative chance roll over
 * m_spawnChances, whose entries pair by index with m_possibleEnemies. If the chances sum to less
 * than the roll, it returns null.
 */
using UnityEngine;

public class EnemySpawn : MonoBehaviour
{
    public GameObject[] m_possibleEnemies;
    public float[] m_spawnChances;

    public GameObject SpawnEnemy()
    {
        float randomFloat = Random.Range(0.0f, 1.0f);
        float currentTotal = 0;
        for (int i = 0; i < m_spawnChances.Length; ++i)
        {
            currentTotal += m_spawnChances[i];
            if (currentTotal >= randomFloat)
            {
                GameObject enemy = Instantiate(m_possibleEnemies[i], transform.position, Quaternion.identity) as GameObject;
                return enemy;
            }
        }
        return null;
    }
}
