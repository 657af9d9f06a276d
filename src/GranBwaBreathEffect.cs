/*
 * Holds no effect of its own; it only removes itself when the level's module changes. Initialize
 * must run before the component is destroyed, because OnDestroy unsubscribes through m_level.
 */
using UnityEngine;
public class GranBwaBreathEffect : MonoBehaviour {

  private LevelManager m_level = null;

  public void Initialize()
  {
    m_level = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Level;
    m_level.ModuleChanged += new LevelManager.ModuleChangedEvent(Level_ModuleChanged);    
  }

  private void Level_ModuleChanged()
  {
    Destroy(this);
  }

  private void OnDestroy()
  {
    m_level.ModuleChanged -= new LevelManager.ModuleChangedEvent(Level_ModuleChanged);
  }
}
