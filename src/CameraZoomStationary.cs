/*
 * Each of three keys picks a duration and a target: minus gives 20 s, 0 gives 18 s and 9 gives 16
 * s. The key starts a linear iTween move and flags a zoom that widens every orthographic child
 * camera from 2 to 4 over that duration. The three start points all hold the same Start position.
 * The zoom divides by the shared time field, so the last key pressed sets its pace.
 */
using UnityEngine;

public class CameraZoomStationary : MonoBehaviour {
	
	Vector3 startPointGhat;
	Vector3 endPointGhat;
	Vector3 startPointGil;
	Vector3 endPointGil;
	Vector3 startPointMem;
	Vector3 endPointMem;
	
	float startSize = 2F;
	float endSize = 4f;
	
	float timeGhat = 20;
	float timeGil = 18;
	float timeMem = 16;
	
	float time;
	float timer;
	
	bool cameraMoving;
	
	// Use this for initialization
	void Start () 
	{
		startPointGhat = this.transform.position;
		startPointGil = this.transform.position;
		startPointMem = this.transform.position;
		
		endPointGhat = new Vector3 (-47.5f, 14.4f, -69f);
		endPointGil = new Vector3 (-25.5f, 14.77f, -69f);
		endPointMem = new Vector3 (-51.6f, 42.65f, -69f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey(KeyCode.Minus))
		{
			time = timeGhat;
			cameraMoving = true;
			iTween.MoveTo(gameObject, iTween.Hash("position", endPointGhat, "time", time, "easetype", iTween.EaseType.linear));
		}
		if(Input.GetKey(KeyCode.Alpha0))
		{
			time = timeGil;
			cameraMoving = true;
			iTween.MoveTo(gameObject, iTween.Hash("position", endPointGil, "time", time, "easetype", iTween.EaseType.linear));
		}
		if(Input.GetKey(KeyCode.Alpha9))
		{
			time = timeMem;
			cameraMoving = true;
			iTween.MoveTo(gameObject, iTween.Hash("position", endPointMem, "time", time, "easetype", iTween.EaseType.linear));
		}
		
		if (cameraMoving)
		{
			timer += Time.deltaTime;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					// With time at 16 s, at 4 s the size is 2 + 0.25 * 2 = 2.5. This block only
					// runs after a key has set time, so it never divides by the initial 0.
					_camera.orthographicSize = Mathf.Lerp(startSize, endSize, timer/time);
				}
			}
			
			// The test is strictly greater, so the flag clears on the first frame past the
			// duration; by then Lerp has already clamped the size to 4.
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
