/*
 * A suffix attachment that raises the pot loot chance, returning 0.15 from PotDropRateBuff for the
 * pot drop code to apply.
 */
using UnityEngine;

public class OfTheScavenger : WeaponAttachment
{
	/// <summary>
	/// The 0.15 is returned raw; whether it adds to or multiplies a base chance depends on the
	/// caller.
	/// </summary>
	private const float INCREASED_CHANCE	= 0.15f;
	private static Texture2D s_spiritIcon	= null;

	public OfTheScavenger()
	{
		m_type	= AttachmentType.ATTACHMENT_TheScavenger;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.5f, 1.0f, 0.0f, 1.0f );
		m_outerColor	= new Color( 0.3f, 0.3f, 0.3f, 1.0f );

		if ( s_spiritIcon == null )
		{
			// The resource path is spelled as the asset is named; if the path and asset name
			// differ, the load returns null and no icon is shown.
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_scavanger" );
		}
		
		m_spiritIcon = s_spiritIcon;	
	}

	public override string GetPrefix() { return Localize.String( "Scavenger's " ); }
	public override string GetSuffix() { return Localize.String( " of The Scavenger" ); }

	public override string GetDescription() { return Localize.String( "Increased Chance For Pots To Drop Loot" ); }

	public override string GetShortDescription() { return Localize.String( "No pot is safe!" ); }

	// Summary:
	//     Increase chance for pots to drop loot
	public override float PotDropRateBuff() { return INCREASED_CHANCE; }
}
