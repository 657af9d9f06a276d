using UnityEngine;

/// <summary>
/// Held keys cross-fade between the flourish (Alpha2) and dance (Alpha1) clips.
/// </summary>
public class KingGruntPoint : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey(KeyCode.Alpha2))
		{
			animation.CrossFade("flourish");
		}
		if (Input.GetKey(KeyCode.Alpha1))
		{
			animation.CrossFade("dance");
		}
	}
}
