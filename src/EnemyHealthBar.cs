/*
 * Draws health and stagger meters above an enemy as screen-space GUITextures and removes them once
 * the enemy is gone. Start finds the bars and the enemy, then detaches everything; Update
 * repositions the bars and resizes them each frame.
 */
using UnityEngine;

public class EnemyHealthBar : MonoBehaviour
{
	private const float MAX_WIDTH = 128.0f;
	
	private GUITexture m_healthBar;
	private GUITexture m_staggerBar;
	private GUITexture m_backBar;
	
	private Enemy m_enemy;
	private Transform m_target;
	
	private void Start()
	{
		m_healthBar = transform.FindChild("MeterForegroundHealth").GetComponent<GUITexture>();
		m_staggerBar = transform.FindChild("MeterForegroundStagger").GetComponent<GUITexture>();
		m_backBar = transform.FindChild("MeterBackground").GetComponent<GUITexture>();
		m_enemy = transform.root.GetComponent<Enemy>();
		m_target = transform.root;
		// Detached so the bars stop following the enemy's hierarchy and outlive it long enough to
		// remove themselves.
		transform.parent = null;
		m_healthBar.transform.parent = null;
		m_staggerBar.transform.parent = null;
		m_backBar.transform.parent = null;
	}
	
	private void Update()
	{
		// Unity reports a destroyed Enemy as null.
		if( m_enemy == null )
		{
			Destroy(m_healthBar.gameObject);
			Destroy(m_staggerBar.gameObject);
			Destroy(m_backBar.gameObject);
			Destroy(gameObject);
			return;
		}
		
		m_healthBar.transform.position = Camera.main.WorldToViewportPoint(m_target.position + Vector3.up * 10.5f);
		m_staggerBar.transform.position = Camera.main.WorldToViewportPoint(m_target.position + Vector3.up * 10.0f);
		// Shifted 0.001 along world -forward, giving the background a slightly different viewport
		// depth.
		m_backBar.transform.position = Camera.main.WorldToViewportPoint(m_target.position + Vector3.up * 10.0f - Vector3.forward * 0.001f);
		
		if( m_enemy.CurrentHealth == 0 )
		{
			m_healthBar.pixelInset = new Rect(-64.0f, -29.0f, 0.0f, 8.0f);
		}
		else
		{
			// Scales the 128-pixel maximum by the ratio, e.g. 30 of 120 gives 32 pixels; the -64
			// offset centers a full bar.
			m_healthBar.pixelInset = new Rect(-64.0f, -29.0f, MAX_WIDTH * (m_enemy.CurrentHealth / (float)m_enemy.MaxHealth), 8.0f);
		}
		
		if( m_enemy.CurrentStagger == 0 )
		{
			m_staggerBar.pixelInset = new Rect(-64.0f, -29.0f, 0.0f, 8.0f);
		}
		else
		{
			m_staggerBar.pixelInset = new Rect(-64.0f, -29.0f, MAX_WIDTH * (m_enemy.CurrentStagger / (float)m_enemy.MaxStagger), 8.0f);
		}
	}
	
	private void OnDestroy()
	{
	}
}
