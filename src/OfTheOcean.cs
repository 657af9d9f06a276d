/*
 * A suffix attachment that scales damage with current mana. GetManaDamageBoost gives one point of
 * boost for each full 10 mana, and the caller supplies the mana value and adds the result.
 */
using UnityEngine;

public class OfTheOcean : WeaponAttachment
{
	private const int BOOST_PER_INCREMENT	= 1;
	private const int MANA_INCREMENT		= 10;
	
	private static Texture2D s_spiritIcon	= null;

	public OfTheOcean()
	{
		m_type	= AttachmentType.ATTACHMENT_TheOcean;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 1.0f, 0.5f, 0.0f, 1.0f );
		m_outerColor	= new Color( 0.0f, 0.0f, 0.0f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_ocean" );
		}
		
		m_spiritIcon = s_spiritIcon;	
	}

	public override string GetPrefix() { return Localize.String( "Ocean's " ); }
	public override string GetSuffix() { return Localize.String( " of The Ocean" ); }

	public override string GetDescription() { return Localize.String( "Damage Increased Based On Current Mana" ); }

	public override string GetShortDescription() { return Localize.String( "Mana = damage" ); }

	// Summary:
	//     Increase damage based upon mana
	public override int GetManaDamageBoost( int a_currentMana )
	{
		// For example, 45 mana gives 45 / 10 × 1 = 4.5, which floors to 4; under 10 mana gives 0.
		return Mathf.FloorToInt( ( (float)a_currentMana / (float)MANA_INCREMENT ) * (float)BOOST_PER_INCREMENT );
	}
}
