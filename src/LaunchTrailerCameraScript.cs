/*
 * Keys drive a trailer camera rig. M and V start linear and ease-in-out iTween moves to two fixed
 * points. W starts a 2 s move to the enemy shot while widening orthographic child cameras from 13
 * to 25. Keys 1 to 3 snap position and size to preset framings. The W zoom has its own flag and
 * timer, so the M and V moves never change camera size.
 */
using UnityEngine;

public class LaunchTrailerCameraScript : MonoBehaviour {
	
	Vector3 startPoint;
	Vector3 ZoomPoint2;
	Vector3 ZoomPoint3;
	Vector3 endPoint;
	Vector3 endPointEnemyShot;
	Vector3 endPointEnemyPoint;
	
	Vector3 capeZoomPoint;
	Vector3 capeZoomEndPoint;
	
	float speed = 1F;
	float smooth = 5f;//1f for titan wars and ghat, 5f for gilgamesh
	float startTime;
	float cameraZoomTime = 5f;
	float cameraZoomJumpTime = 4f;
	float timeM = 8f;
	
	/// <summary>
	/// This value is both the starting size of the W zoom and the size key 1 restores, so changing
	/// it shifts both.
	/// </summary>
	float startSize = 13f;		//camera default zoom is 26.8
	
	float capeTime = 8f;
	float capeZoomSize = 1.5f;
	
	float enemyPointTime = 2f;
	float enemyZoomSize = 25f;
	
	float Point3Size = 25f;
	
	float journeyLength;
	bool cameraMoving;
	bool cameraEnemyReveal;
	float timer;
	float timer2;
	
	float timerCapeZoomMove;
	float timerEnemyReveal;
	
	// Use this for initialization
	void Start () 
	{
		startPoint = this.transform.position;
		ZoomPoint2 = new Vector3 (-379.5f, 95f, 31f);
		ZoomPoint3 = new Vector3 (-375f, 95f, 31f);
		
		capeZoomPoint = new Vector3 (-379.2f, 91.5f, 31f);
		capeZoomEndPoint = new Vector3 (-170f, 91.5f, 31f);
		
		endPointEnemyShot = new Vector3(-140f, 104, 31f);
		endPoint = new Vector3 (-170f, 95f, 31f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey(KeyCode.M))
		{
			iTween.MoveTo(gameObject, iTween.Hash("position", endPoint, "time", timeM, "easetype", iTween.EaseType.linear));
		}
		
		if (Input.GetKey(KeyCode.V))
		{
			iTween.MoveTo(gameObject, iTween.Hash("position", capeZoomEndPoint, "time", capeTime, "easetype", iTween.EaseType.easeInOutQuad));
		}
		
		if (Input.GetKey(KeyCode.W))
		{
			cameraEnemyReveal = true;
			iTween.MoveTo(gameObject, iTween.Hash("position", endPointEnemyShot, "time", enemyPointTime, "easetype", iTween.EaseType.easeInOutQuad));
		}
		
		if (cameraEnemyReveal)
		{
			timerEnemyReveal += Time.deltaTime;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					// At 1 s of 2 the size is 13 + 0.5 * (25 - 13) = 19; Lerp clamps the ratio so
					// the size stops at 25.
					_camera.orthographicSize = Mathf.Lerp(startSize, enemyZoomSize, timerEnemyReveal/enemyPointTime);
				}
			}
			
			if (timerEnemyReveal >= enemyPointTime)
			{
				cameraEnemyReveal = false;
			}
		}
		
		// The snaps below run after the zoom step, so a held key overrides that frame's lerped
		// size. While the reveal flag is still set, the next frame's zoom writes over it.
		if (Input.GetKey(KeyCode.Alpha1))
		{
			transform.position = startPoint;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					_camera.orthographicSize = startSize;
				}
			}
		}
		
		if (Input.GetKey(KeyCode.Alpha2))
		{
			transform.position = capeZoomPoint;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					_camera.orthographicSize = capeZoomSize;
				}
			}
		}	
		
		if (Input.GetKey(KeyCode.Alpha3))
		{
			// Key 3 places the camera at the W move's end point with Point3Size, which equals
			// enemyZoomSize (25), matching the finished reveal framing.
			transform.position = endPointEnemyShot;
			
			Camera[] cameras = GetComponentsInChildren<Camera>();
			
			foreach (Camera _camera in cameras)
			{
				if (_camera.isOrthoGraphic)
				{
					_camera.orthographicSize = Point3Size;
				}
			}
		}
	}
}
