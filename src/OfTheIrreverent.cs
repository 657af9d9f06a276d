/*
 * A suffix attachment that adds bonus damage against staggered enemies. StaggerBonusDamage returns
 * the fraction 0.25, and GetDescription shows it as a percentage. GetIcon shares the static icon
 * cache with the constructor.
 */
using UnityEngine;

public class OfTheIrreverent : WeaponAttachment
{
	private const float DAMAGE_BUFF			= 0.25f;
	private static Texture2D s_spiritIcon	= null;
	
	public OfTheIrreverent()
	{
		m_type	= AttachmentType.ATTACHMENT_TheIrreverent;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.195f, 0.266f, 0.625f, 1.0f );
		m_outerColor	= new Color( 0.746f, 0.218f, 0.094f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_irreverent" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix() { return Localize.String( "Irreverent " ); }
	public override string GetSuffix() { return Localize.String( " of the Irreverent" ); }
	
	/// <summary>
	/// Unlike the files that format first, this localizes the template with {0} still in it and
	/// fills the number in afterward, so 0.25 × 100 shows as "25%".
	/// </summary>
	public override string GetDescription() { return string.Format( Localize.String( "Deal an additional {0}% damage against staggered enemies" ), DAMAGE_BUFF * 100.0f ); }

	public override string GetShortDescription() { return Localize.String( "Damage up on staggered foes" ); }

	public static Texture2D GetIcon()
	{
		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_irreverent" );
		}
		return s_spiritIcon;
	}

	/// <summary>
	/// Returns the raw fraction 0.25, not the displayed 25.
	/// </summary>
	public override float StaggerBonusDamage() { return DAMAGE_BUFF; }
}
