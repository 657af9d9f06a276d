/*
 * Attachment that supplies two blessing bonuses: a 0.05 on-hit chance increase through
 * OnHitIncrease and a 0.10 damage buff through AspectDamageBuff. Its icon is cached statically and
 * can also be fetched without an instance through GetIcon.
 */
using UnityEngine;

// Increased chance on Blessings
public class OfTheBrave : WeaponAttachment
{
	/// <summary>
	/// Half of the 0.1 that OfTheBlessed returns from the same override.
	/// </summary>
	private const float ON_HIT_CHANCE_INCREASE = 0.05f;
	/// <summary>
	/// Returned by AspectDamageBuff, which the description ties to blessing damage sources.
	/// </summary>
	private const float DAMAGE_BUFF = 0.10f;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheBrave()
	{
		m_type = AttachmentType.ATTACHMENT_TheBrave;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 0.746f, 0.218f, 0.094f, 1 );
		m_outerColor = new Color( 0.746f, 0.218f, 0.094f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_brave");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Brave ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of the Brave" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Increased effect chance on blessings and Increased Damage from Blessing damage sources" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Blessing on hit chance and damage up" );
	}
	
	public static Texture2D GetIcon()
	{
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_brave");
		}
		return s_spiritIcon;
	}
	
	public override float OnHitIncrease()
	{
		return ON_HIT_CHANCE_INCREASE;
	}
	
	public override float AspectDamageBuff()
	{
		return DAMAGE_BUFF;
	}
}
