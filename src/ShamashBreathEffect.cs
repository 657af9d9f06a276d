/*
 * Lives for a given lifetime and then removes itself, or earlier when the level's module changes.
 * OnDestroy unsubscribes from the level event.
 */
using UnityEngine;

public class ShamashBreathEffect : MonoBehaviour
{
    private LevelManager m_level;

    public void Initialize(float a_lifetime)
    {
        m_level = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level;
        m_level.ModuleChanged += new LevelManager.ModuleChangedEvent(Level_ModuleChanged);

        // Destroys only this component, which triggers OnDestroy.
        Destroy(this, a_lifetime);
    }

    private void Level_ModuleChanged()
    {
        Destroy(this);
    }
    void OnDestroy()
    {
        m_level.ModuleChanged -= new LevelManager.ModuleChangedEvent(Level_ModuleChanged);
    }
}
