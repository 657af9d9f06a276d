/*
 * Start sets the killGil clip to normal speed. Q eases this object to a fixed local position over
 * 0.5 s, and W snaps it back to the world position it had at Start.
 */
using UnityEngine;

public class WormHalfSpeedAnim : MonoBehaviour {

	Vector3 startPoint;
	Vector3 endPoint;
	
	float time = 0.5f;
	
	// Use this for initialization
	void Start () 
	{
		animation["killGil"].speed = 1f;
		endPoint = new Vector3(9.682f, -11.422f, 58.839f);
		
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
