/*
 * A suffix attachment with two fixed bonuses: 8.0 added jump height from JumpModifier and 5 range
 * from MagnetModifier. The description calls the second one blink range, and the caller applies
 * both values.
 */
using UnityEngine;

public class OfTheLeopard : WeaponAttachment
{
	/// <summary>
	/// The units of these two values depend on the code that reads them; this class only returns
	/// them.
	/// </summary>
	private const float JUMP_HEIGHT_BUFF = 8.0f;
	private const int MAGNET_DISTANCE_BUFF = 5;
	private static Texture2D s_spiritIcon	= null;

	public OfTheLeopard()
	{
		m_type	= AttachmentType.ATTACHMENT_TheLeopard;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.0f, 1.0f, 1.0f, 1.0f );
		m_outerColor	= new Color( 0.3f, 0.3f, 0.3f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_leopard" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}

	public override string GetPrefix() { return Localize.String( "Leopard's " ); }
	public override string GetSuffix() { return Localize.String( " of The Leopard" ); }

	public override string GetDescription() { return Localize.String( "Slight increase to both jump height and blink range" ); }

	public override string GetShortDescription() { return Localize.String( "jump & blink up" ); }

	// Summary:
	//     Added jump height
	public override float JumpModifier() { return JUMP_HEIGHT_BUFF; }

	// Summary:
	//     Added coin blink range
	public override int MagnetModifier() { return MAGNET_DISTANCE_BUFF; }
}
