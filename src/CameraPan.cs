/*
 * Maps keys to pans and animations on this object. M and V both tween to endPointM over 8 s, M
 * linearly and V with ease-in-out; C tweens to an identical point over 5 s. Q and X cross-fade
 * clips on the object's Animation component, and 1 snaps back to the Start position and plays run.
 */
using UnityEngine;

public class CameraPan : MonoBehaviour {
	
	Vector3 endPointM;
	Vector3 endPointC;
	Vector3 startPoint;
	
	float timer;
	
	float timeM = 8f;
	float timeV = 8f;
	float timeC = 5f;
	float timeSlowCounter = 2f;
	
	bool timeSlow;
	
	// Use this for initialization
	void Start () 
	{
		startPoint = this.transform.position;
		endPointM = new Vector3 (-170f, 87.5f, 100f);
		endPointC = new Vector3 (-170f, 87.5f, 100f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey(KeyCode.M))
		{
			// GetKey is true on every frame the key is held, so the MoveTo call is issued again on
			// each of those frames.
			iTween.MoveTo(gameObject, iTween.Hash("position", endPointM, "time", timeM, "easetype", iTween.EaseType.linear));
		}
		
		if (Input.GetKey(KeyCode.V))
		{
			iTween.MoveTo(gameObject, iTween.Hash("position", endPointM, "time", timeV, "easetype", iTween.EaseType.easeInOutQuad));
		}
		
		if (Input.GetKey(KeyCode.C))
		{
			iTween.MoveTo(gameObject, iTween.Hash("position", endPointC, "time", timeC, "easetype", iTween.EaseType.easeInOutQuad));
		}
		
		if (Input.GetKey(KeyCode.Q))
		{
			animation.CrossFade("idle");
		}
		
		if (Input.GetKey(KeyCode.X))
		{
			timeSlow = true;
			animation.CrossFade("poseMemnon");
		}
		
		if (Input.GetKey(KeyCode.Alpha1))
		{
			// startPoint is captured in Start, so this returns to wherever the object stood when
			// the scene began.
			transform.position = startPoint;
			animation.CrossFade("run");
		}
	}
}
