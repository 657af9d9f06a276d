/*
 * Weapon attachment that adds a fixed amount of luck through LuckIncrease. Otherwise it only
 * supplies its names, description, colours and a shared spirit icon.
 */
using UnityEngine;

// Gain Luck
public class OfLuck : WeaponAttachment
{
	/// <summary>
	/// Returned unchanged by LuckIncrease; how it combines with other sources is decided by the
	/// caller.
	/// </summary>
	private const int LUCK_AMOUNT = 1;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfLuck()
	{
		m_type = AttachmentType.ATTACHMENT_Luck;
		m_fix = AttachmentFix.FIX_Pre;
		m_innerColor = new Color( 0.000f, 1.000f, 0.000f, 1 );
		m_outerColor = new Color( 1.000f, 1.000f, 1.000f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_luck");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Lucky ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of Luck" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "You feel lucky" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "You feel lucky" );
	}
	
	public override int LuckIncrease()
	{
		return LUCK_AMOUNT;
	}
}
