using UnityEngine;

/// <summary>
/// An enemy that keeps to its ground: it stays buried until someone comes into its territory,
/// then surfaces and goes after the intruders alone.
/// </summary>
public class Worm : Enemy
{
	private WormTerritory m_territory;
	private Renderer m_body;

	protected override void Start()
	{
		base.Start();
		m_territory = GetComponentInChildren<WormTerritory>();
		m_territory.Worm = this;
		// The territory stays where the worm was put.
		m_territory.transform.parent = null;
		m_body = GetComponentInChildren<SkinnedMeshRenderer>();
	}

	void Update()
	{
		m_body.enabled = m_territory.Intruders.Count > 0;
	}

	void OnDestroy()
	{
		if (m_territory != null)
		{
			Destroy(m_territory.gameObject);
		}
	}

	public override bool CanReach(Character a_target)
	{
		return m_territory != null && m_territory.Intruders.Contains(a_target);
	}
}
