/*
 * Drives a camera rig through an outward zoom, a return and a fixed fireball framing, under a
 * global time scale that starts at 0.25. Minus tweens to endPoint while widening orthographic
 * child cameras from 3.5 to 21.5. P tweens back to the Start position while narrowing from 21.5 to
 * 3.5, and O snaps to a preset point and size. Keys 1 and 2 switch Time.timeScale between 1 and
 * 0.25.
 */
using UnityEngine;

public class CameraZoomOverTimeMemnon : MonoBehaviour {
	
	Vector3 startPoint;
	Vector3 endPoint;
	Vector3 fireballEndPoint;
	
	float speed = 1F;
	float smooth = 5f;//1f for titan wars and ghat, 5f for gilgamesh
	float startTime;
	float time = 6f;
	
	float startSize = 3.5f;
	float endSize = 21.5f; //titan wars and gilgamesh boss fight: 21`
	float fireballEndSize = 14.27f;
	float journeyLength;
	bool cameraMoving;
	bool cameraReturn;
	float timer;
	
	float timeSlow = 0.25f;
	float timeNormal = 1.0f;
	
	// Use this for initialization
	void Start () 
	{
		startPoint = this.transform.position;
		endPoint = new Vector3 (-50f, 29.32f, -69f);
		fireballEndPoint = new Vector3 (-50.51f, 35.42f, -69f);
		
		Time.timeScale = timeSlow;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey(KeyCode.Minus))
		{
			cameraMoving = true;
			iTween.MoveTo(gameObject, iTween.Hash("position", endPoint, "time", time, "easetype", iTween.EaseType.easeInOutQuad));
		}
		
		if(Input.GetKey(KeyCode.P))
		{
			cameraReturn = true;
			iTween.MoveTo(gameObject, iTween.Hash("position", startPoint, "time", time, "easetype", iTween.EaseType.easeInOutQuad));
		}
		
		if(Input.GetKey(KeyCode.O))
		{
			transform.position = fireballEndPoint;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					_camera.orthographicSize = fireballEndSize;
				}
			}
		}
		
		if (Input.GetKey(KeyCode.Alpha1))
		{
			Time.timeScale = timeNormal;
		}
		
		if (Input.GetKey(KeyCode.Alpha2))
		{
			Time.timeScale = timeSlow;
		}	

		// The return and outward phases share timer, and each clears it to 0 when it ends so the
		// next phase starts from zero. If both flags are set, timer gains two deltaTime per frame
		// and the outward block writes the size last.
		if (cameraReturn)
		{
			timer += Time.deltaTime;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					// The bounds are reversed here, so at 3 s of 6 the size is 21.5 + 0.5 * (3.5 -
					// 21.5) = 12.5.
					_camera.orthographicSize = Mathf.Lerp(endSize, startSize, timer/time);
				}
			}
			
			if (timer >= time)
			{
				cameraReturn = false;
				timer = 0;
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
					_camera.orthographicSize = Mathf.Lerp(startSize, endSize, timer/time);
				}
			}
			
			if (timer >= time)
			{
				cameraMoving = false;
				timer = 0;
			}
		}
	}
}
