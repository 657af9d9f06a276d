/*
 * Attachment that asks for the player to be shrunk through ShrinkPlayer. To go with it, it adds a
 * small jump bonus of 5 through JumpModifier.
 */
using UnityEngine;

// Change the characters scale, Increase Jump height slightly
public class OfTheDwarf : WeaponAttachment
{
	/// <summary>
	/// Smaller than the 16 that OfTheDragoon and the 8 that OfTheHare return from JumpModifier.
	/// </summary>
	private const float JUMP_HEIGHT_COMPENSANTION = 5;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheDwarf()
	{
		m_type = AttachmentType.ATTACHMENT_TheDwarf;
		m_fix = AttachmentFix.FIX_Pre;
		m_innerColor = new Color( 0.000f, 1.000f, 1.000f, 1 );
		m_outerColor = new Color( 1.000f, 1.000f, 1.000f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_dwarf");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Dwarfish ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of the Dwarf" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Shrinkage" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Everything's bigger?" );
	}
	
	/// <summary>
	/// Only reports the request; the scaling itself is done by whatever reads ShrinkPlayer.
	/// </summary>
	public override bool ShrinkPlayer()
	{
		return true;
	}
	
	public override float JumpModifier()
	{
		return JUMP_HEIGHT_COMPENSANTION;
	}
}
