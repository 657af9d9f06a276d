using UnityEngine;

/// <summary>
/// Speed 0 holds smash frozen until M sets it to 1 and plays the default clip.
/// </summary>
public class HumbabaSmashAnim : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		animation["smash"].speed = 0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey(KeyCode.M))
		{
			animation["smash"].speed = 1f;
			// Play with no name plays the default clip, which need not be smash.
			animation.Play();
		}
	}
}
