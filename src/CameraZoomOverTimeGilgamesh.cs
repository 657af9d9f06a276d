/*
 * From Start the whole game runs at quarter speed through the global Time.timeScale, until key 1
 * sets it back to 1. Minus tweens to endPoint over 6 s with ease-in-out while each frame lerps
 * orthographic child cameras from 3.5 to 21.5. P snaps to roarPoint at size 11.36.
 */
using UnityEngine;

public class CameraZoomOverTimeGilgamesh : MonoBehaviour {
	
	Vector3 startPoint;
	Vector3 endPoint;
	Vector3 roarPoint;
	
	float speed = 1F;
	float smooth = 5f;//1f for titan wars and ghat, 5f for gilgamesh
	float startTime;
	float time = 6f;
	
	float startSize = 3.5f;
	float endSize = 21.5f; //titan wars and gilgamesh boss fight: 21`
	float roarSize = 11.36f;
	float journeyLength;
	bool cameraMoving;
	float timer;
	
	float timeSlow = 0.25f;
	float timeNormal = 1.0f;
	
	// Use this for initialization
	void Start () 
	{
		startPoint = new Vector3 (-23f, -53.25f);
		endPoint = new Vector3 (-30.75f, 23.5f, -69f);
		
		roarPoint = new Vector3(-26.7f, 20f, -69f);
		
		// Time.timeScale is global, so it also scales the Time.deltaTime used below. At 0.25, the
		// 6 s zoom timer takes about 24 real seconds.
		Time.timeScale = timeSlow;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey(KeyCode.Minus))
		{
			cameraMoving = true;
			iTween.MoveTo(gameObject, iTween.Hash("position", endPoint, "time", time, "easetype", iTween.EaseType.easeInOutQuad));
		}
		
		if (cameraMoving)
		{
			timer += Time.deltaTime;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					_camera.orthographicSize = Mathf.Lerp(startSize, endSize, timer/time);
				}
			}
			
			if (timer >= time)
			{
				cameraMoving = false;
			}
		}
		
		if (Input.GetKey(KeyCode.Alpha1))
		{
			Time.timeScale = timeNormal;
		}
		
		// This runs after the zoom step, so while a zoom is active a held P wins for that frame,
		// but the next frame's lerp overwrites the size again.
		if(Input.GetKey(KeyCode.P))
		{
			transform.position = roarPoint;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					_camera.orthographicSize = roarSize;
				}
			}
		}
	}
}
