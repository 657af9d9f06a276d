using UnityEngine;

/// <summary>
/// A character's mark on the minimap: a foe's or an ally's.
/// </summary>
public class MinimapIcon : MonoBehaviour
{
	public enum IconType
	{
		ICON_Enemy,
		ICON_Ally,
	}

	private IconType m_type;

	public IconType Type
	{
		get
		{
			return m_type;
		}
		set
		{
			m_type = value;
		}
	}
}
