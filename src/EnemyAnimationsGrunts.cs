using UnityEngine;
using System.Collections;

/// <summary>
/// W sends each child enemy 50 units along -x, with moves staggered 0.025 s apart so the grunts do
/// not move in lockstep.
/// </summary>
public class EnemyAnimationsGrunts : MonoBehaviour {
	
	float moveTimeMin = 2;
	float moveTimeMax = 4;
	float moveTimeRandom;
	float enemyMoveDistance = 50f;
	float timer;
	
	Vector3 enemyEndPosition;
	
	// Use this for initialization
	void Start () 
	{
		enemyEndPosition = new Vector3();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.W))
		{
			// A new coroutine starts only on the frame W is pressed, so each press gives one
			// staggered run.
			StartCoroutine("UnysncGruntAnim");
		}
	}
	
	IEnumerator UnysncGruntAnim ()
	{
		Animation[] enemies = GetComponentsInChildren<Animation>();
		
		foreach (Animation _enemy in enemies)
		{
			enemyEndPosition = new Vector3(_enemy.transform.position.x - enemyMoveDistance, _enemy.transform.position.y, _enemy.transform.position.z);
			// Floor over a 2 to 4 float range gives 2 or 3 s; 4 is not produced.
			moveTimeRandom = Mathf.Floor(Random.Range(moveTimeMin, moveTimeMax));
			_enemy.animation.Play("run");
			// The end point is a world position, matching how it is built.
			iTween.MoveTo(_enemy.gameObject, iTween.Hash("islocal", false, "position", enemyEndPosition, "time", moveTimeRandom, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.025f);
		}
	}
}
