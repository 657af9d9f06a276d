/*
 * Attachment that raises blessing effect chance by returning a flat 0.1 from OnHitIncrease, plus
 * its display text, colours and cached icon.
 */
using UnityEngine;

// Increased chance on Blessings
public class OfTheBlessed : WeaponAttachment
{
	/// <summary>
	/// Returned as 0.1; whether it is added to or multiplied with a chance depends on the code
	/// reading OnHitIncrease.
	/// </summary>
	private const float ON_HIT_CHANCE_INCREASE = 0.1f;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheBlessed()
	{
		m_type = AttachmentType.ATTACHMENT_TheBlessed;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 1, 0, 0.500f, 1 );
		m_outerColor = new Color( 0, 0, 0, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_blessed");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Blessed ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of The Blessed" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Increased effect chance on blessings" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Blessing on hit chance up" );
	}
	
	public override float OnHitIncrease()
	{
		return ON_HIT_CHANCE_INCREASE;
	}
}
