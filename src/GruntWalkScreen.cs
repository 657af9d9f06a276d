/*
 * Key 2 tweens this object linearly to a fixed point over time, which the inspector can set and
 * which defaults to 3 s. Key 1 snaps it back to its Start position.
 */
using UnityEngine;

public class GruntWalkScreen : MonoBehaviour {
	
	Vector3 startpoint;
	Vector3 endpoint;
	
	public float time = 3;
	
	// Use this for initialization
	void Start ()
	{
		startpoint = this.transform.position;
		endpoint = new Vector3(-22, 25, -5.746f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKey(KeyCode.Alpha2))
		{
			iTween.MoveTo(gameObject, iTween.Hash("position", endpoint, "time", time, "easetype", iTween.EaseType.linear));
		}
		if (Input.GetKey(KeyCode.Alpha1))
		{
			transform.position = startpoint;
		}
	}
}
