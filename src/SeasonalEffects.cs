using UnityEngine;

/// <summary>
/// The seasons' weather over the view, on the camera: each season's effects, shown one at a time.
/// </summary>
public class SeasonalEffects : MonoBehaviour
{
	public GameObject m_springEffects;
	public GameObject m_summerEffects;
	public GameObject m_fallEffects;
	public GameObject m_winterEffects;
	public GameObject m_astralEffects;

	public void DisableAllEffects()
	{
		foreach (GameObject effects in new[] { m_springEffects, m_summerEffects, m_fallEffects, m_winterEffects, m_astralEffects })
		{
			effects.SetActive(false);
		}
	}

	public void EnableSpringEffects()
	{
		m_springEffects.SetActive(true);
	}

	public void EnableSummerEffects()
	{
		m_summerEffects.SetActive(true);
	}

	public void EnableFallEffects()
	{
		m_fallEffects.SetActive(true);
	}

	public void EnableWinterEffects()
	{
		m_winterEffects.SetActive(true);
	}

	public void EnableAstralEffects()
	{
		m_astralEffects.SetActive(true);
	}
}
