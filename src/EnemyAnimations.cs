/*
 * Holding W halves Time.timeScale, starts walk or run on every child Animation, and tweens this
 * object linearly to a fixed point over 3 s.
 */
using UnityEngine;

public class EnemyAnimations : MonoBehaviour {
	
	float moveTime = 3;
	float enemyMoveDistance = 40f;
	
	float timer;
	
	Vector3 enemyEndPosition;
	
	// Use this for initialization
	void Start () 
	{
		enemyEndPosition = new Vector3(-143f, 96.5f, -31f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey(KeyCode.W))
		{
			Time.timeScale = 0.5f;

			Animation[] enemies = GetComponentsInChildren<Animation>();

			foreach (Animation _enemy in enemies)
			{
				// Indexing by name gives the walk state only if that clip exists; its bool
				// conversion chooses walk, and otherwise run is played.
				if (_enemy.animation["walk"])
				{
					_enemy.animation.Play("walk");
				}
				else
				{
					_enemy.animation.Play("run");
				}
			}
			iTween.MoveTo(gameObject, iTween.Hash("position", enemyEndPosition, "time", moveTime, "easetype", iTween.EaseType.linear));
		}
	}
}
