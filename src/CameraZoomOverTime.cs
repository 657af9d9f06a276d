/*
 * Minus starts an ease-in-out iTween move to endPoint over 24 s. It also flags a zoom that, each
 * frame, sets every orthographic child camera to a size lerped from 3.5 to 26.8 by elapsed time. P
 * instead snaps the position to crushPoint and the size to 15.3 at once.
 */
using UnityEngine;

public class CameraZoomOverTime : MonoBehaviour {
	
	Vector3 startPoint;
	Vector3 endPoint;
	Vector3 crushPoint;
	
	float speed = 1F;
	float smooth = 5f;//1f for titan wars and ghat, 5f for gilgamesh
	float startTime;
	float time = 24f;
	
	float startSize = 3.5f;
	float endSize = 26.8f; //titan wars and gilgamesh boss fight: 21`
	float crushSize = 15.3f;
	
	float journeyLength;
	bool cameraMoving;
	float timer;
	
	// Use this for initialization
	void Start () 
	{
		startPoint = new Vector3 (-49.6f, 15.75f, -69f);
		endPoint = new Vector3 (-38f, 30.6f, -69f);
		
		crushPoint = new Vector3 (-43.1f, 22f, -69f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey(KeyCode.Minus))
		{
			cameraMoving = true;
			iTween.MoveTo(gameObject, iTween.Hash("position", endPoint, "time", time, "easetype", iTween.EaseType.easeInOutQuad));
		}
		if (Input.GetKey(KeyCode.P))
		{
			transform.position = crushPoint;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					_camera.orthographicSize = crushSize;
				}
			}
		}
		
		if (cameraMoving)
		{
			timer += Time.deltaTime;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					// The size follows time linearly even though the move eases, so at 12 s of 24
					// the size is 3.5 + 0.5 * 23.3 = 15.15.
					_camera.orthographicSize = Mathf.Lerp(startSize, endSize, timer/time);
				}
			}
			
			if (timer >= time)
			{
				cameraMoving = false;
			}
		}
	}
}
