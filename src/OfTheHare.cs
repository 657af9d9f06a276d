/*
 * Attachment that adds both a movement bonus of 5 through MovementModifier and a jump bonus of 8
 * through JumpModifier.
 */
using UnityEngine;

// Jump boost. 
public class OfTheHare : WeaponAttachment
{
	/// <summary>
	/// Units and how it combines with base speed are decided by the caller of MovementModifier.
	/// </summary>
	private const float MOVEMENT_MODIFIER = 5;
	/// <summary>
	/// Half of OfTheDragoon's 16, matching the slight increase named in the description.
	/// </summary>
	private const float JUMP_HEIGHT_BUFF = 8;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheHare()
	{
		m_type = AttachmentType.ATTACHMENT_TheHare;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 0.000f, 1.000f, 1.000f, 1 );
		m_outerColor = new Color( 0.000f, 0.000f, 0.000f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_hare");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Hare's ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of the Hare" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Slightly increased jump height and run speed" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Speed & Jump up" );
	}
	
	public override float MovementModifier()
	{
		return MOVEMENT_MODIFIER;
	}
	
	public override float JumpModifier()
	{
		return JUMP_HEIGHT_BUFF;
	}
}
