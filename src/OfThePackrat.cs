/*
 * A suffix attachment that adds 25 armored health and plays the armor sound whenever OnPickupKey
 * is called with a character.
 */
using UnityEngine;

public class OfThePackrat : WeaponAttachment
{
	/// <summary>
	/// The description calls 25 a quarter armored heart, which matches 100 units per heart. It is
	/// applied through AdjustArmoredHealth, not AdjustHealth.
	/// </summary>
	private const int HEAL_AMOUNT			= 25;
	private static Texture2D s_spiritIcon	= null;

	public OfThePackrat()
	{
		m_type	= AttachmentType.ATTACHMENT_ThePackrat;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 1.0f, 1.0f, 0.0f, 1.0f );
		m_outerColor	= new Color( 0.3f, 0.3f, 0.3f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_packrat" );
		}
		
		m_spiritIcon = s_spiritIcon;	
	}

	public override string GetPrefix() { return Localize.String( "Packrat's " ); }
	public override string GetSuffix() { return Localize.String( " of The Packrat" ); }

	public override string GetDescription() { return Localize.String( "Gain a quarter armored heart when picking up keys" ); }

	public override string GetShortDescription() { return Localize.String( "Keys = Armor" ); }

	// Summary:
	//     Assign character to use in handling key pickup buffs
	public override void OnPickupKey( Character a_character )
	{
		// A null character gets neither the armor nor the sound.
		if ( a_character != null )
		{
			a_character.AdjustArmoredHealth( HEAL_AMOUNT );
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_ArmorHearts );
		}
	}
}
