/*
 * A prefix attachment for a speed burst after dashing. It returns a speed modifier of 2.0 from
 * DashSpeedModifier and a time modifier of 0.65 from DashTimeModifier, and the dash code applies
 * both.
 */
using UnityEngine;

public class OfTheNimble : WeaponAttachment
{
	/// <summary>
	/// Whether these values multiply, add to or replace base dash values is decided by the caller.
	/// </summary>
	private const float SPEED_MODIFIER		= 2.0f;
	private const float TIME_MODIFIER		= 0.65f;
	private static Texture2D s_spiritIcon	= null;

	public OfTheNimble()
	{
		m_type	= AttachmentType.ATTACHMENT_TheNimble;
		m_fix	= AttachmentFix.FIX_Pre;
		
		m_innerColor	= new Color( 1.0f, 1.0f, 0.0f, 1.0f );
		m_outerColor	= new Color( 1.0f, 1.0f, 1.0f, 1.0f );
		
		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_nimble" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}

	public override string GetPrefix() { return Localize.String( "Nimble " ); }
	public override string GetSuffix() { return Localize.String( " of the Nimble" ); }

	public override string GetDescription() { return Localize.String( "Grants a burst of speed after dashing" ); }

	public override string GetShortDescription() { return Localize.String( "Speed boost after dash" ); }

	public override float DashSpeedModifier() { return SPEED_MODIFIER; }
	public override float DashTimeModifier() { return TIME_MODIFIER; }
}
