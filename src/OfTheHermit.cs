/*
 * A suffix attachment tied to armored health ups. It keeps no armor amount of its own: ArmorUp
 * plays a sound and returns true, and the caller decides what extra armor that grants. GetIcon
 * shares the constructor's static icon cache.
 */
using UnityEngine;

public class OfTheHermit : WeaponAttachment
{
	private static Texture2D s_spiritIcon	= null;
	
	public OfTheHermit()
	{
		m_type	= AttachmentType.ATTACHMENT_TheHermit;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 1.0f, 0.0f, 0.0f, 1.0f );
		m_outerColor	= new Color( 0.35f, 0.0f, 0.4f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_hermit" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix() { return Localize.String( "Hermit's " ); }
	public override string GetSuffix() { return Localize.String( " of The Hermit" ); }
	
	public override string GetDescription() { return Localize.String( "Gain additional Armor on armored health ups" ); }

	public override string GetShortDescription() { return Localize.String( "Extra Armor" ); }

	public static Texture2D GetIcon()
	{
		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_hermit" );
		}
		return s_spiritIcon;
	}

	/// <summary>
	/// Returns true on every call, so the flag alone marks this attachment as armor-granting. The
	/// sound call passes 0.5 as a second argument.
	/// </summary>
	public override bool ArmorUp()
	{
		SoundManager.PlayOneShotAudioClip( SoundType.SOUND_ArmorHearts, 0.5f );
		return true;
	}
}
