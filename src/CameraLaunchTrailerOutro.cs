/*
 * Pressing minus starts a linear iTween move to a fixed point over 20 s. It also sets a flag that,
 * each frame, widens every orthographic child camera from 14.2 to 22.5 by the same elapsed
 * fraction, so the pan and the zoom finish together.
 */
using UnityEngine;

public class CameraLaunchTrailerOutro : MonoBehaviour {
	
	Vector3 startPoint;
	Vector3 endPoint;
	
	float timer;
	
	bool cameraMoving;
	
	float startSize = 14.2f;
	float endSize = 22.5f;
	
	float time = 20f;
	
	// Use this for initialization
	void Start () 
	{
		startPoint = this.transform.position;
		endPoint = new Vector3 (-41.6f, 19.3f, -69f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (Input.GetKey(KeyCode.Minus))
		{
			cameraMoving = true;
			iTween.MoveTo(gameObject, iTween.Hash("position", endPoint, "time", time, "easetype", iTween.EaseType.linear));
		}
		
		if (cameraMoving)
		{
			timer += Time.deltaTime;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					// Mathf.Lerp clamps timer/time to 0..1, so at 10 s of 20 the size is 14.2 +
					// 0.5 * 8.3 = 18.35.
					_camera.orthographicSize = Mathf.Lerp(startSize, endSize, timer/time);
				}
			}
			
			if (timer > time)
			{
				cameraMoving = false;
			}
		}
	}
	
	void ZoomOutOverTime(float time)
	{
	}
}
