/*
 * A suffix attachment whose only gameplay value is a heart drop rate increase of 0.2, returned
 * from HeartRateBuff for whatever drop code reads it.
 */
using UnityEngine;

public class OfTheHealer : WeaponAttachment
{
	private const float HEART_RATE_INCREASE	= 0.2f;
	private static Texture2D s_spiritIcon	= null;
	
	public OfTheHealer()
	{
		m_type	= AttachmentType.ATTACHMENT_TheHealer;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.0f, 1.0f, 0.5f, 1.0f );
		m_outerColor	= new Color( 0.3f, 0.3f, 0.3f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_healer" );
		}
		
		m_spiritIcon = s_spiritIcon;	
	}

	public override string GetPrefix() { return Localize.String( "Healer's " ); }
	public override string GetSuffix() { return Localize.String( " of The Healer" ); }

	public override string GetDescription() { return Localize.String( "Increased Chance For Heart Drops From Pots and Room Chests" ); }

	public override string GetShortDescription() { return Localize.String( "More health drops" ); }

	/// <summary>
	/// The 0.2 is returned unscaled; whether it is added to or multiplied with a base drop chance
	/// depends on the caller.
	/// </summary>
	public override float HeartRateBuff() { return HEART_RATE_INCREASE; }
}
