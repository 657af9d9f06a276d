/*
 * Weapon attachment that reports a fixed blink attack range bonus through MagnetModifier,
 * alongside its display text, colours and cached spirit icon.
 */
using UnityEngine;

// Bigger blink attack range
public class OfMagnetism : WeaponAttachment
{
	/// <summary>
	/// The integer 15 is returned as-is; its units and any stacking are decided where
	/// MagnetModifier is read.
	/// </summary>
	private const int MAGNET_DISTANCE_BUFF = 15;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfMagnetism()
	{
		m_type = AttachmentType.ATTACHMENT_Magnetism;
		m_fix = AttachmentFix.FIX_Pre;
		m_innerColor = new Color( 0.000f, 0.000f, 0.000f, 1 );
		m_outerColor = new Color( 1.000f, 1.000f, 1.000f, 1 );
		
		if( s_spiritIcon == null )
		{
			// Loaded once into the static field and reused by later instances.
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_magnetism");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Magnetic ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of Magnetism" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Increased blink attack range" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Blink range up" );
	}
	
	public override int MagnetModifier()
	{
		return MAGNET_DISTANCE_BUFF;
	}
}
