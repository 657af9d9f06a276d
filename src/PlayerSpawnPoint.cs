/*
 * Marks an object as a player spawn point, with flags for which side it covers.
 */
using UnityEngine;

public class PlayerSpawnPoint : MonoBehaviour 
{
	public bool m_isLeftPoint = false;
	public bool m_isForwardPoint = false;
	public bool m_isBackPoint = false;
	public bool m_isRightPoint = false;
	
	void Start () 
	{
		// Tagged at start so the point can be found by tag.
		tag = "PlayerSpawnPoint";
	}
}
