/*
 * A weapon attachment shown as a name prefix, with an orange-on-white glow and a cached spirit
 * icon. Its only gameplay hook reports one extra dash through AdditionalDashes, and the code that
 * reads that count decides how it is used.
 */
using UnityEngine;

public class OfTheHarpy : WeaponAttachment
{
	private const int ADDITIONAL_DASHES	= 1;
	private static Texture2D s_spiritIcon	= null;

	public OfTheHarpy()
	{
		m_type	= AttachmentType.ATTACHMENT_TheHarpy;
		m_fix	= AttachmentFix.FIX_Pre;
		
		m_innerColor	= new Color( 1.0f, 0.5f, 0.0f, 1.0f );
		m_outerColor	= new Color( 1.0f, 1.0f, 1.0f, 1.0f );

		// The icon is held in a static field, so Resources.Load runs once for all instances; if
		// the load returns null, the next constructor tries again.
		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_harpy" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}

	public override string GetPrefix() { return Localize.String( "Harpy's " ); }
	public override string GetSuffix() { return Localize.String( " of the Harpy" ); }

	public override string GetDescription() { return Localize.String( "Grants a bonus air dash" ); }

	public override string GetShortDescription() { return Localize.String( "Extra Air dash" ); }

	public override int AdditionalDashes() { return ADDITIONAL_DASHES; }
}
