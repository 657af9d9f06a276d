/*
 * A suffix attachment that heals its holder when OnBossClear is called. The constructor sets the
 * type, colors and cached icon. The static GetIcon serves the same cached texture without an
 * instance, and the text methods build the displayed names and descriptions.
 */
using UnityEngine;

public class OfTheHeadstrong : WeaponAttachment
{
	private const int HEAL_AMOUNT			= 200;
	private static Texture2D s_spiritIcon	= null;

	public OfTheHeadstrong()
	{
		m_type	= AttachmentType.ATTACHMENT_TheHeadstrong;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.247f, 0.275f, 0.098f, 1.0f );
		m_outerColor	= new Color( 0.746f, 0.218f, 0.094f, 1.0f );

		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_headStrong" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix() { return Localize.String( "Headstrong " ); }
	public override string GetSuffix() { return Localize.String( " of the Headstrong" ); }
	
	/// <summary>
	/// Integer division turns 200 into 2, so the text reads 2 hearts, which treats 100 health units
	/// as one heart. The number is formatted in before Localize.String sees the text.
	/// </summary>
	public override string GetDescription() { return Localize.String( string.Format( "Heal for {0} hearts after defeating a boss", (int)( HEAL_AMOUNT / 100 ) ) ); }

	public override string GetShortDescription() { return Localize.String( "Heal after killing bosses" ); }

	/// <summary>
	/// Fills the same static cache the constructor uses, whichever runs first.
	/// </summary>
	public static Texture2D GetIcon()
	{
		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_headStrong" );
		}
		return s_spiritIcon;
	}

	public override void OnBossClear( Character a_character )
	{
		// A null character skips both the heal and the sound.
		if ( a_character != null )
		{
			a_character.AdjustHealth( HEAL_AMOUNT );
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_WholeHealthPickup );
		}
	}
}
