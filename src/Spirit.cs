/// <summary>
/// A spirit a character has taken in: it lends the character its weapon attachment's effects.
/// </summary>
public class Spirit
{
	private WeaponAttachment m_attachment;

	public Spirit(WeaponAttachment a_attachment)
	{
		m_attachment = a_attachment;
	}

	public WeaponAttachment Attachment
	{
		get
		{
			return m_attachment;
		}
	}
}
