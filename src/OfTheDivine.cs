/*
 * Attachment that answers true from GiveWeaponProficiency, which its description ties to granting
 * all standard weapon proficiencies. The spirit icon sits in a static cache filled by the
 * constructor or by GetIcon, whichever runs first.
 */
using UnityEngine;

// Rewards Weapon Proficiency to the player
public class OfTheDivine : WeaponAttachment
{
	private static Texture2D s_spiritIcon = null;
	
	public OfTheDivine()
	{
		m_type = AttachmentType.ATTACHMENT_TheDivine;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 0.000f, 0.000f, 0.000f, 1 );
		m_outerColor = new Color( 0.746f, 0.218f, 0.094f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_divine");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Divine ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of the Divine" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Grants All standard weapon proficiencies" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Get All Weapon Proficiencies" );
	}
	
	/// <summary>
	/// Lets callers show the icon without creating an attachment; a null cache triggers a fresh
	/// load.
	/// </summary>
	public static Texture2D GetIcon()
	{
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_divine");
		}
		return s_spiritIcon;
	}
	
	public override bool GiveWeaponProficiency()
	{
		return true;
	}
}
