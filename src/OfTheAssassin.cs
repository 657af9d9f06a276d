/*
 * Attachment that reports a backstab damage boost through DamageBoostFromBehind and quotes that
 * boost as a percentage in its description.
 */
using UnityEngine;

// Damage boost from behind
public class OfTheAssassin : WeaponAttachment
{
	/// <summary>
	/// 1.0 appears as 100% in the description; how the returned factor is applied is decided by the
	/// caller.
	/// </summary>
	private const float DAMAGE_BOOST = 1.0f;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheAssassin()
	{
		m_type = AttachmentType.ATTACHMENT_TheAssassin;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 1, 0, 1, 1 );
		m_outerColor = new Color( 0.300f, 0.300f, 0.300f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_assassin");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Assassin's ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of The Assassin" );
	}
	
	public override string GetDescription()
	{
		// The number is joined into the text before Localize.String runs, so the lookup string
		// changes with DAMAGE_BOOST.
		return Localize.String( "Striking Enemies from behind gives a " + (DAMAGE_BOOST * 100) + "% Damage Boost" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Backstab!" );
	}
	
	public override float DamageBoostFromBehind()
	{
		return DAMAGE_BOOST;
	}
}
