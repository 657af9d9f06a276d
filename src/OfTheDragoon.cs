/*
 * Attachment that raises jump height by returning 16 from JumpModifier, with its display text,
 * colours and cached icon.
 */
using UnityEngine;

// Jump boost. Effectively makes you a Dragoon.
public class OfTheDragoon : WeaponAttachment
{
	/// <summary>
	/// Twice OfTheHare's 8 and more than three times OfTheDwarf's 5, all returned through the same
	/// override.
	/// </summary>
	private const float JUMP_HEIGHT_BUFF = 16;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheDragoon()
	{
		m_type = AttachmentType.ATTACHMENT_TheDragoon;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 0.500f, 1.000f, 0.000f, 1 );
		m_outerColor = new Color( 1.000f, 1.000f, 1.000f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_dragoon");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Dragoon's ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of the Dragoon" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Increased jump height" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Jump height up" );
	}
	
	public override float JumpModifier()
	{
		return JUMP_HEIGHT_BUFF;
	}
}
