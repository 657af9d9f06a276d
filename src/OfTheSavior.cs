/*
 * A suffix attachment whose only hook, GrantsArmoredHeart, returns true on every call. The code
 * that reads that flag checks for damage dropping the holder under one heart and grants the
 * armored heart.
 */
using UnityEngine;

public class OfTheSavior : WeaponAttachment
{
	private static Texture2D s_spiritIcon	= null;

	public OfTheSavior()
	{
		m_type	= AttachmentType.ATTACHMENT_TheSavior;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 1.0f, 1.0f, 1.0f, 1.0f );
		m_outerColor	= new Color( 0.3f, 0.3f, 0.3f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_savior" );
		}
		
		m_spiritIcon = s_spiritIcon;	
	}

	public override string GetPrefix() { return Localize.String( "Savior's " ); }
	public override string GetSuffix() { return Localize.String( " of The Savior" ); }

	/// <summary>
	/// The one-heart threshold named in this text does not appear in this class.
	/// </summary>
	public override string GetDescription() { return Localize.String( "Damage that brings you under one heart will grant you an armored heart." ); }

	public override string GetShortDescription() { return Localize.String( "Guardian Angel" ); }

	// Summary:
	//     Will grant an armored heart if near death
	public override bool GrantsArmoredHeart() { return true; }
}
