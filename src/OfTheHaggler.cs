/*
 * Attachment that reports a shop price factor of 0.8 through PurchaseDiscount, alongside its
 * display text, colours and cached icon.
 */
using UnityEngine;

// Discounts on shop items
public class OfTheHaggler : WeaponAttachment
{
	/// <summary>
	/// Returned unchanged; whether 0.8 is the share paid or the share removed depends on the code
	/// that reads PurchaseDiscount.
	/// </summary>
	private const float DISCOUNT = 0.8f;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheHaggler()
	{
		m_type = AttachmentType.ATTACHMENT_TheHaggler;
		m_fix = AttachmentFix.FIX_Pre;
		m_innerColor = new Color( 0.000f, 1.000f, 0.500f, 1 );
		m_outerColor = new Color( 1.000f, 1.000f, 1.000f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_haggler");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Haggler's ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of Haggling" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Reduces shop prices" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Shop Discount" );
	}
	
	public override float PurchaseDiscount()
	{
		return DISCOUNT;
	}
}
