/*
 * A suffix attachment that heals its holder by 50 health units and plays a pickup sound whenever
 * OnUnlock is called with a character.
 */
using UnityEngine;

public class OfTheJailor : WeaponAttachment
{
	/// <summary>
	/// The description calls 50 half a heart, which matches 100 units per heart.
	/// </summary>
	private const int HEAL_AMOUNT			= 50;
	private static Texture2D s_spiritIcon	= null;

	public OfTheJailor()
	{
		m_type	= AttachmentType.ATTACHMENT_TheJailor;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.0f, 1.0f, 0.0f, 1.0f );
		m_outerColor	= new Color( 0.3f, 0.3f, 0.3f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_jailor" );
		}
		
		m_spiritIcon = s_spiritIcon;	
	}

	public override string GetPrefix() { return Localize.String( "Jailer's " ); }
	public override string GetSuffix() { return Localize.String( " of The Jailer" ); }

	public override string GetDescription() { return Localize.String( "Heal for half a heart after unlocking a locked door or chest" ); }

	public override string GetShortDescription() { return Localize.String( "Heal after unlocking" ); }

	// Summary:
	//     Assign character to use in handling unlock buffs
	public override void OnUnlock( Character a_character )
	{
		// With no character, neither the heal nor the sound happens.
		if ( a_character != null )
		{
			a_character.AdjustHealth( HEAL_AMOUNT );
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_HalfHealthPickup );
		}
	}
}
