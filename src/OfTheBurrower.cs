/*
 * Attachment that acts when the holder dashes through a non-boss enemy: it sends that enemy a
 * zero-damage hit and plays the enemy hit sound. It adds no stat modifiers, and its icon is cached
 * in a static field.
 */
using UnityEngine;

// Flinch enemies on contact
public class OfTheBurrower : WeaponAttachment
{
	private static Texture2D s_spiritIcon = null;
	
	public OfTheBurrower()
	{
		m_type = AttachmentType.ATTACHMENT_TheBurrower;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 0.500f, 1.000f, 1.000f, 1 );
		m_outerColor = new Color( 0.350f, 0.000f, 0.400f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_burrower");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Burrower's ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of The Burrower" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Flinch enemies when dashing through them" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Dashes Flinch Foes" );
	}
	
	public static Texture2D GetIcon()
	{
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_burrower");
		}
		return s_spiritIcon;
	}
	
	public override void OnDashHit( Character a_source, Character a_target )
	{
		// Skips bosses, null characters and targets that IsEnemy does not report as hostile.
		if( a_source != null && a_target != null && !a_target.IsBoss && FactionManager.IsEnemy( a_source, a_target ) )
		{
			// Both damage values are 0 with DamageType.DAMAGE_None, so the call carries no damage
			// amount; the description calls the result a flinch.
			a_target.TakeDamage( a_source, DamageType.DAMAGE_None, 0, 0, Vector3.zero, 0.25f, true, true );
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_EnemyWeaponHit );
		}
	}
}
