/*
 * A suffix attachment that scales melee damage with missing health. GetDamageBoost counts whole
 * 25-unit steps of lost health, turns them into a multiplier, and applies it to the source's base
 * melee power to give a flat bonus. It returns 0 for a null source.
 */
using UnityEngine;

public class OfTheManiac : WeaponAttachment
{
	private const float DAMAGE_BOOST		= 0.025f;
	private const int DAMAGE_INCREMENT		= 25;
	private static Texture2D s_spiritIcon	= null;
	public OfTheManiac()
	{
		m_type	= AttachmentType.ATTACHMENT_TheManiac;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.434f, 0.066f, 0.422f, 1.0f );
		m_outerColor	= new Color( 0.746f, 0.218f, 0.094f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_maniac" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix() { return Localize.String( "Maniac's " ); }
	public override string GetSuffix() { return Localize.String( " of the Maniac" ); }
	
	/// <summary>
	/// The shown percent is 0.025 × 4 × 100 = 10, so four 25-unit steps, one 100-unit heart, are
	/// read as 10% more damage.
	/// </summary>
	public override string GetDescription() { return Localize.String( string.Format( "Deal an additional {0}% damage for every missing heart", DAMAGE_BOOST * 4.0f * 100.0f ) ); }

	public override string GetShortDescription() { return Localize.String( "Low health = high damage" ); }

	public static Texture2D GetIcon()
	{
		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_maniac" );
		}
		return s_spiritIcon;
	}

	public override int GetDamageBoost( Character a_source )
	{
		if ( a_source != null )
		{
			int damage		= (int)a_source.GetBaseMeleePower();
			// The missing health is truncated to whole steps. For example, max 600 and current 350
			// give 250 / 25 = 10 steps and a multiplier of 0.25; at full health it is 0.
			float mult		= DAMAGE_BOOST * ( (int)( ( a_source.GetTotalMaxHealth() - a_source.CurrentHealth	) / DAMAGE_INCREMENT ) );
			// With a base melee power of 40, 40 × 0.25 gives a bonus of 10. The result is rounded
			// to the nearest int.
			int damageBoost	= Mathf.RoundToInt( (float)damage * mult );
			return (int)damageBoost;
		}
		return 0;
	}
}
