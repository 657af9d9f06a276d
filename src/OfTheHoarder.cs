/*
 * A suffix attachment whose description ties damage to influence. It returns a fixed factor of
 * 0.0015 from HoardingBoost, and the caller combines it with the influence total.
 */
using UnityEngine;

public class OfTheHoarder : WeaponAttachment
{
	/// <summary>
	/// A small per-unit factor. Any scaling by the influence amount happens where HoardingBoost is
	/// read, not here.
	/// </summary>
	private const float DAMAGE_BOOST		= 0.0015f;
	private static Texture2D s_spiritIcon	= null;
	
	public OfTheHoarder()
	{
		m_type	= AttachmentType.ATTACHMENT_TheHoarder;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 1.0f, 0.0f, 0.0f, 1.0f );
		m_outerColor	= new Color( 0.0f, 0.0f, 0.0f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_hoarder" );
		}
		
		m_spiritIcon = s_spiritIcon;	
	}

	public override string GetPrefix() { return Localize.String( "Hoarder's " ); }
	public override string GetSuffix() { return Localize.String( " of the Hoarder" ); }

	public override string GetDescription() { return Localize.String( "Increases damage based on influence" ); }

	public override string GetShortDescription() { return Localize.String( "Influence = damage" ); }

	public override float HoardingBoost() { return DAMAGE_BOOST; }
}
