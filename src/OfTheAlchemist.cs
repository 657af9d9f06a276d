/*
 * On a melee or spell hit against an enemy, rolls a 7% chance to give the attacker a timed damage
 * effect and play a sound. Both hit handlers share the same guard and body. The spirit icon is
 * cached in a static field that either the constructor or the static GetIcon fills on demand.
 */
using UnityEngine;

// Lightning aura on weapon hits
public class OfTheAlchemist : WeaponAttachment
{
	private const float CHANCE_TO_SPAWN = 0.07f;
	/// <summary>
	/// These three values are passed straight to GiveShivaPlayerEffect, in the order rate, amount,
	/// lifetime.
	/// </summary>
	private const float AURA_LIFETIME = 5f;
	private const float DAMAGE_RATE = 0.1f;
	private const int DAMAGE_AMOUNT = 25;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheAlchemist()
	{
		m_type = AttachmentType.ATTACHMENT_TheAlchemist;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 1, 0, 1, 1 );
		m_outerColor = new Color( 0.350f, 0.000f, 0.400f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_alchemist");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Alchemist's ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of The Alchemist" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Chance on weapon or spell hits to spawn a damaging Lightning aura" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Lightning aura on hit" );
	}
	
	public static Texture2D GetIcon()
	{
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_alchemist");
		}
		return s_spiritIcon;
	}
	
	public override void OnWeaponHit( Character a_source, Character a_hitCharacter )
	{
		// Null checks come first so IsEnemy never receives a null character; the roll is made only
		// for enemy hits.
		if( a_source != null && a_hitCharacter != null && FactionManager.IsEnemy( a_source, a_hitCharacter ) && UnityEngine.Random.Range( 0, 1f ) <= CHANCE_TO_SPAWN )
		{
			// The effect goes on a_source, not on the struck character. CeilToInt(25 * 1) gives
			// 25, so the multiplier currently changes nothing.
			a_source.GiveShivaPlayerEffect( DAMAGE_RATE, Mathf.CeilToInt( DAMAGE_AMOUNT * 1 ), AURA_LIFETIME, true );
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_RaiginBody );
		}
	}
	
	public override void OnSpellHit( Character a_source, Character a_hitCharacter )
	{
		if( a_source != null && a_hitCharacter != null && FactionManager.IsEnemy( a_source, a_hitCharacter ) && UnityEngine.Random.Range( 0, 1f ) <= CHANCE_TO_SPAWN )
		{
			a_source.GiveShivaPlayerEffect( DAMAGE_RATE, Mathf.CeilToInt( DAMAGE_AMOUNT * 1 ), AURA_LIFETIME, true );
			SoundManager.PlayOneShotAudioClip( SoundType.SOUND_RaiginBody );
		}
	}
}
