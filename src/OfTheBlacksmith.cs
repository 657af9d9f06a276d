/*
 * Attachment that reports a 35% chance for heart pickups to become armored hearts through
 * ChanceToTurnArmored. The roll itself happens wherever that value is read.
 */
using UnityEngine;

// Turns hearts into armored hearts
public class OfTheBlacksmith : WeaponAttachment
{
	/// <summary>
	/// Stored as the fraction 0.35, not as a percentage.
	/// </summary>
	private const float CHANCE_TO_TURN = 0.35f;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheBlacksmith()
	{
		m_type = AttachmentType.ATTACHMENT_TheBlacksmith;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 1, 0, 0, 1 );
		m_outerColor = new Color( 0.300f, 0.300f, 0.300f, 1 );
		
		if( s_spiritIcon == null )
		{
			// Loaded only while the static field is null, then shared by every later instance.
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_blacksmith");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Blacksmith's ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of The Blacksmith" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Chance For Heart Pickups to Change To Armored Hearts" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Hearts = Armored Hearts?" );
	}
	
	public override float ChanceToTurnArmored()
	{
		return CHANCE_TO_TURN;
	}
}
