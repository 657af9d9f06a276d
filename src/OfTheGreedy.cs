/*
 * Attachment that enlarges each influence pickup by 40%, rounded up, by changing the amount passed
 * by reference to OnInfluencePickup.
 */
using UnityEngine;

// More Influence
public class OfTheGreedy : WeaponAttachment
{
	private const float INFUENCE_BOOST = 0.4f;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheGreedy()
	{
		m_type = AttachmentType.ATTACHMENT_TheGreedy;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 0.700f, 0.540f, 0.000f, 1 );
		m_outerColor = new Color( 0.746f, 0.218f, 0.094f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_greedy");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Greedy ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of the Greedy" );
	}
	
	public override string GetDescription()
	{
		// The percentage is built from the constant before Localize.String runs, so the lookup
		// string follows INFUENCE_BOOST.
		return Localize.String( "Receive an additional " + (INFUENCE_BOOST * 100) + "% infuence on infuence pickups" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Bonus Influence!" );
	}
	
	public static Texture2D GetIcon()
	{
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_greedy");
		}
		return s_spiritIcon;
	}
	
	public override void OnInfluencePickup( ref int a_amount )
	{
		// Rounds the bonus up: 10 becomes 10 + 4 = 14, 3 becomes 3 + ceil(1.2) = 5, and 0 stays 0.
		a_amount += Mathf.CeilToInt( a_amount * INFUENCE_BOOST );
	}
}
