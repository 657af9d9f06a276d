/*
 * A suffix attachment that heals 25 health units and plays a pickup sound whenever
 * OnPickupStatBoost is called with a character.
 */
using UnityEngine;

public class OfThePupil : WeaponAttachment
{
	/// <summary>
	/// The description calls 25 a quarter heart, which matches 100 units per heart.
	/// </summary>
	private const int HEAL_AMOUNT			= 25;
	private static Texture2D s_spiritIcon	= null;

	public OfThePupil()
	{
		m_type	= AttachmentType.ATTACHMENT_ThePupil;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.0f, 0.0f, 1.0f, 1.0f );
		m_outerColor	= new Color( 0.3f, 0.3f, 0.3f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_pupil" );
		}
		
		m_spiritIcon = s_spiritIcon;	
	}

	public override string GetPrefix() { return Localize.String( "Pupil's " ); }
	public override string GetSuffix() { return Localize.String( " of The Pupil" ); }

	public override string GetDescription() { return Localize.String( "Heal a quarter heart after picking up a stat boost" ); }

	public override string GetShortDescription() { return Localize.String( "Heal on stat pickups" ); }

	// Summary:
	//     Assign character to use in handling stat boost related buffs
	public override void OnPickupStatBoost( Character a_character )
	{
		// With no character, the heal and the sound are both skipped. The half-health pickup sound
		// is used even though the heal is a quarter heart.
		if ( a_character != null )
		{
			a_character.AdjustHealth( HEAL_AMOUNT );
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_HalfHealthPickup );
		}
	}
}
