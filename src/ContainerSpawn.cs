/*
 * Instantiates one container prefab chosen by a cumulative chance roll. One frame later it
 * replaces the container's first swappable child with a random seasonal piece. SpawnContainer
 * stores the season in a field that the ApplyTheme coroutine reads after that frame, so the
 * coroutine uses whatever season was last passed in by then. It also records a BonusAltar
 * container as the current module's bonus exit.
 */
using UnityEngine;

public class ContainerSpawn : MonoBehaviour
{
    public GameObject[] m_possibleContainers;
    public float[] m_spawnChances;
    private string m_seasonTheme;

    // Use this for initialization
    void Start()
    {

    }

    public GameObject SpawnContainer(string a_season)
    {
        m_seasonTheme = a_season;

        float randomFloat = Random.Range(0.0f, 1.0f);
        float currentTotal = 0;
        // Chances are summed in order, and the first index whose running total reaches the roll
        // wins: with {0.5, 0.3, 0.2}, a roll of 0.65 picks index 1. If the chances add up to less
        // than the roll, nothing spawns and null is returned.
        for (int i = 0; i < m_spawnChances.Length; ++i)
        {
            currentTotal += m_spawnChances[i];
            if (currentTotal >= randomFloat)
            {
                GameObject container = Instantiate(m_possibleContainers[i], transform.position, Quaternion.identity) as GameObject;
                if (container.name.Contains("BonusAltar"))
                {
                    GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule.BonusRoomExit = container;
                }
                StartCoroutine(ApplyTheme(container));
                return container;
            }
        }
        return null;
    }

    System.Collections.IEnumerator ApplyTheme(GameObject a_container)
    {
        // Waits one frame before changing the container's children.
        yield return null;
        if (a_container != null)
        {
            string geometry = a_container.name;
            if (geometry.Contains("(Clone)"))
            {
                // Strips the 7-character "(Clone)" suffix that Unity adds to instance names, so
                // the name can form the seasonal resource path.
                geometry = geometry.Substring(0, geometry.Length - 7);
            }

            for (int i = 0; i < a_container.transform.childCount; ++i)
            {
                GameObject child = a_container.transform.GetChild(i).gameObject;
                // Only the first child not tagged NoSwap is destroyed; the new piece is then
                // parented at the container's local origin with unit scale.
                if (!child.CompareTag("NoSwap"))
                {
                    Destroy(child);
                    break;
                }
            }

            GameObject newPiece = Instantiate(
                (GameObject)Resources.Load(ResourcePaths.RandomResourceFromPath("SeasonalAssets/LevelPieces/" + m_seasonTheme + "/" + geometry))) as GameObject;
            newPiece.transform.parent = a_container.transform;
            newPiece.transform.localPosition = Vector3.zero;
            newPiece.transform.localRotation = Quaternion.identity;
            newPiece.transform.localScale = Vector3.one;
        }
        else
        {
            Debug.Log("NO CONTAINER TO APPLY THEME");
        }
    }

    public void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawCube(transform.position, new Vector3(2, 2, 2));
    }
}
