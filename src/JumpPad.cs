using UnityEngine;

/// <summary>
/// Throws whoever steps on it up into the air; the higher m_jumpHeight, the higher the throw.
/// </summary>
public class JumpPad : MonoBehaviour
{
	public int m_jumpHeight = 220;

	void OnTriggerEnter(Collider a_other)
	{
		Character character = a_other.GetComponent<Character>();
		if (character != null && character.CharacterMovement != null)
		{
			character.CharacterMovement.MoveDirection = Vector3.up * m_jumpHeight * 0.1f;
		}
	}
}
