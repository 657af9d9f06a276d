/*
 * Rotates its object every frame around the world X, Y and Z axes, each axis enabled by its own
 * flag, at speeds in degrees per second.
 */
using UnityEngine;

public class SpellSpin : MonoBehaviour {
	public bool m_RotateOnX;
	public float m_SpeedX;
	public bool m_RotateOnY;
	public float m_SpeedY;
	public bool m_RotateOnZ;
	public float m_SpeedZ;
	
	void Start () 
	{
		// An X speed strictly between 866 and 868, for example 867, is replaced once at start by a
		// random speed from 800 to 1300.
		if( m_SpeedX >866.0f &&
			m_SpeedX <868.0f)
		{
			m_SpeedX = Random.Range(800.0f,1300.0f);
		}
	}
	
	void Update () 
	{
		if(m_RotateOnX)
		{
			transform.Rotate(Vector3.right, m_SpeedX * Time.deltaTime, Space.World);
		}
		if(m_RotateOnY)
		{
			transform.Rotate(Vector3.up, m_SpeedY * Time.deltaTime, Space.World);
		}
		if(m_RotateOnZ)
		{
			transform.Rotate(Vector3.forward, m_SpeedZ * Time.deltaTime, Space.World);
		}
	}
}
