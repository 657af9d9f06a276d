using UnityEngine;

/// <summary>
/// Q tweens the worm body to a local end point in 0.5 s; W snaps it back.
/// </summary>
public class WormBodyMove : MonoBehaviour {
	
	Vector3 endPoint;
	Vector3 endPointRotation;
	Vector3 startPoint;
	
	float time = 0.5f;
	
	// Use this for initialization
	void Start () 
	{
		//in local position
		endPoint = new Vector3(0.457f, -1.225f, 59.011f);
		
		// Start captures the world position and W restores it in world space, while Q moves in
		// local space.
		startPoint = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey(KeyCode.Q))
		{
			iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "position", endPoint, "time", time, "easetype", iTween.EaseType.easeInOutQuad));
		}
		
		if (Input.GetKey(KeyCode.W))
		{
			this.transform.position = startPoint;
		}
	}
}
