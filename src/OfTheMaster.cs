/*
 * A suffix attachment set up with only its type, colors, icon and text. It overrides no gameplay
 * hook here, so any proficiency effect depends on other code checking its attachment type.
 */
using UnityEngine;

public class OfTheMaster : WeaponAttachment
{
	private static Texture2D s_spiritIcon	= null;
	
	public OfTheMaster()
	{
		m_type	= AttachmentType.ATTACHMENT_TheMaster;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.0f, 0.5f, 1.0f, 1.0f );
		m_outerColor	= new Color( 0.3f, 0.3f, 0.3f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_master" );
		}
		
		m_spiritIcon = s_spiritIcon;	
	}

	public override string GetPrefix() { return Localize.String( "Master's " ); }
	public override string GetSuffix() { return Localize.String( " of The Master" ); }

	public override string GetDescription() { return Localize.String( "Weapon Proficiencies Have a Greater Effect" ); }

	public override string GetShortDescription() { return Localize.String( "weapon skill up" ); }
}
