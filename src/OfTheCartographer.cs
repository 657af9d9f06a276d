/*
 * Attachment whose only effect is RevealMap returning true. The rest supplies its name,
 * description, colours and cached spirit icon.
 */
using UnityEngine;

// Reveal yo map
public class OfTheCartographer : WeaponAttachment
{
	private static Texture2D s_spiritIcon = null;
	
	public OfTheCartographer()
	{
		m_type = AttachmentType.ATTACHMENT_TheCartographer;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 0.000f, 1.000f, 0.000f, 1 );
		m_outerColor = new Color( 0.000f, 0.000f, 0.000f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_cartographer");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Cartographer's ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of the Cartographer" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Reveals the map" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Map revealed" );
	}
	
	/// <summary>
	/// The answer does not depend on any state, so it holds for as long as the attachment is
	/// queried.
	/// </summary>
	public override bool RevealMap()
	{
		return true;
	}
}
