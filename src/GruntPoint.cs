using UnityEngine;

public class GruntPoint : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		// Idle plays from the first frame; E, while held, cross-fades to swing.
		animation.Play("idle");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey(KeyCode.E))
		{
			animation.CrossFade("swing");
		}
	}
}
