/*
 * A suffix attachment that turns damage taken into influence. OnDamaged works out 5 influence for
 * each 25 damage and hands it to LootManager at the hit position.
 */
using UnityEngine;

public class OfTheMartyr : WeaponAttachment
{
	private const int INFLUENCE_AMOUNT		= 5;
	private const int DAMAGE_INCREMENT		= 25;
	private static Texture2D s_spiritIcon	= null;

	public OfTheMartyr()
	{
		m_type	= AttachmentType.ATTACHMENT_TheMartyr;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 1.0f, 1.0f, 1.0f, 1.0f );
		m_outerColor	= new Color( 0.0f, 0.0f, 0.0f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_martyr" );
		}
		
		m_spiritIcon = s_spiritIcon;	
	}

	public override string GetPrefix() { return Localize.String( "Martyr's " ); }
	public override string GetSuffix() { return Localize.String( " of The Martyr" ); }

	public override string GetDescription() { return Localize.String( "Gain Influence When Taking Damage" ); }

	public override string GetShortDescription() { return Localize.String( "Pain = Influence" ); }

	// Summary:
	//     Gain influence upon recieving damage
	public override void OnDamaged( Character a_character, int a_damageAmount, Vector3 a_position )
	{
		// For example, 60 damage gives 60 / 25 × 5 = 12 influence, and 10 damage gives 2; anything
		// under 5 damage floors to 0.
		int influence = Mathf.FloorToInt( ( (float)a_damageAmount / (float)DAMAGE_INCREMENT ) * (float)INFLUENCE_AMOUNT );
		// Amounts of zero or less are skipped, so no empty influence drop is made.
		if ( influence > 0 )
		{
			LootManager.GetInfluence( a_position, influence );
		}
	}
}
