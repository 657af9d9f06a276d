/*
 * Attachment that reports 10 mana restored through ManaRestoration. Its description ties this to
 * melee attacks, but the restoring is done by the caller.
 */
using UnityEngine;

// Restores Mana
public class OfTheConduit : WeaponAttachment
{
	/// <summary>
	/// An integer amount, returned as-is each time ManaRestoration is called.
	/// </summary>
	private const int MANA_RESTORATION = 10;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheConduit()
	{
		m_type = AttachmentType.ATTACHMENT_TheConduit;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 0.500f, 0.000f, 1.000f, 1 );
		m_outerColor = new Color( 0.000f, 0.000f, 0.000f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_conduit");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Conductive ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of The Conduit" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Melee attacks restore mana" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Melee hits restore mana" );
	}
	
	public override int ManaRestoration()
	{
		return MANA_RESTORATION;
	}
}
