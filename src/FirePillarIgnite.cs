using UnityEngine;

/// <summary>
/// L removes the assigned plane; after that, Destroy receives a null reference.
/// </summary>
public class FirePillarIgnite : MonoBehaviour {
	
	public GameObject _plane;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey(KeyCode.L))
		{
			Destroy(_plane);
		}
	}
}
