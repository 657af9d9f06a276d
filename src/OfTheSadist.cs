/*
 * A prefix attachment that, on melee hits, sometimes drops a random 1 to 5 influence at the hit
 * character. OnWeaponHit checks the hit character, rolls the chance, picks an amount and hands it
 * to LootManager.
 */
using UnityEngine;

public class OfTheSadist : WeaponAttachment
{
	private const float CHANCE_TO_DROP_INFLUENCE	= 0.04f; // 4% occurance			
	private const int LOW_RANGE						= 1; // 1 inf
	private const int HIGH_RANGE					= 5; // 5 inf
	private static Texture2D s_spiritIcon	= null;
	
	public OfTheSadist()
	{
		m_type	= AttachmentType.ATTACHMENT_TheSadist;
		m_fix	= AttachmentFix.FIX_Pre;
		
		m_innerColor	= new Color( 1.0f, 1.0f, 1.0f, 1.0f );
		m_outerColor	= new Color( 1.0f, 1.0f, 1.0f, 1.0f );
		
		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_sadist" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}

	public override string GetPrefix() { return Localize.String( "Sadist's " ); }
	public override string GetSuffix() { return Localize.String( " of the Sadist" ); }

	public override string GetDescription() { return Localize.String( "Beat influence out of enemies" ); }

	public override string GetShortDescription() { return Localize.String( "You monster!" ); }

	// Summary:
	//     Will drop influence when hitting enemies with the weapon
	public override void OnWeaponHit( Character a_source, Character a_hitCharacter )
	{
		// Only the hit character is checked. Unlike the Maw's hooks there is no source or faction
		// test, so any non-null target can roll.
		if ( a_hitCharacter != null )
		{
			// The comparison is <=, so a roll of exactly 0.04 also drops influence.
			if ( Random.Range( 0.0f, 1.0f ) <= CHANCE_TO_DROP_INFLUENCE )
			{
				// The drop appears at the hit character's ailment particle spawn point.
				Vector3 dropPosition	= a_hitCharacter.AilmentParticleSpawnPoint.position;
				// The int Random.Range excludes its upper bound, so HIGH_RANGE + 1 makes 5 a
				// possible result: 1 to 5 inclusive.
				int influence			= Random.Range( LOW_RANGE, HIGH_RANGE + 1 );
				LootManager.GetInfluence( dropPosition, influence );
			}
		}
	}
}
