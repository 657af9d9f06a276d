/*
 * A prefix attachment that returns an invulnerability time modifier of 1.0 from
 * InvulnerableTimeModifier for the code that sets post-hit invulnerability. Its suffix reads " of
 * Resolve".
 */
using UnityEngine;

public class OfTheResolute : WeaponAttachment
{
	/// <summary>
	/// The value is returned as is; whether it is added to or multiplied with the base time is up
	/// to the caller.
	/// </summary>
	private const float INVULNERABLE_BUFF	= 1.0f;
	private static Texture2D s_spiritIcon	= null;
	
	public OfTheResolute()
	{
		m_type	= AttachmentType.ATTACHMENT_TheResolute;
		m_fix	= AttachmentFix.FIX_Pre;
		
		m_innerColor	= new Color( 0.0f, 0.5f, 1.0f, 1.0f );
		m_outerColor	= new Color( 1.0f, 1.0f, 1.0f, 1.0f );
		
		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_resolute" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}

	public override string GetPrefix() { return Localize.String( "Resolute " ); }
	public override string GetSuffix() { return Localize.String( " of Resolve" ); }

	public override string GetDescription() { return Localize.String( "Grants bonus invulnerability time after being hit" ); }

	public override string GetShortDescription() { return Localize.String( "Increased Invulnerability Time" ); }

	public override float InvulnerableTimeModifier() { return INVULNERABLE_BUFF; }
}
