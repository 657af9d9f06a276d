/*
 * A suffix attachment that shortens melee swing time, returning 0.02 from MeleeSpeedBuff for the
 * code that times swings.
 */
using UnityEngine;

public class OfTheNinja : WeaponAttachment
{
	private const float INCREASED_MELEE_SWING_SPEED	= 0.02f;
	private static Texture2D s_spiritIcon			= null;
	
	public OfTheNinja()
	{
		m_type	= AttachmentType.ATTACHMENT_TheNinja;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.5f, 0.0f, 1.0f, 1.0f );
		m_outerColor	= new Color( 0.3f, 0.3f, 0.3f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_ninja" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}

	public override string GetPrefix() { return Localize.String( "Ninja's " ); }
	public override string GetSuffix() { return Localize.String( " of The Ninja" ); }

	/// <summary>
	/// The value is formatted into the text before localizing, so the player sees "0.02 seconds"; a
	/// localized template would need that exact formatted string.
	/// </summary>
	public override string GetDescription() { return Localize.String( string.Format( "Melee Swing Time Decreased by {0} seconds", INCREASED_MELEE_SWING_SPEED ) ); }

	public override string GetShortDescription() { return Localize.String( "Attack speed up" ); }

	public override float MeleeSpeedBuff() { return INCREASED_MELEE_SWING_SPEED; }
}
