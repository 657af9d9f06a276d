/*
 * On a melee or spell hit against an enemy, with a 7% chance, attaches a ShivaBreathEffect
 * component to the attacker or restarts the one already there. This path adds a component only
 * when none exists, so repeated procs restart the effect instead of adding copies. Both handlers
 * share identical code, and the icon is cached statically.
 */
using UnityEngine;

// Laser on weapon hits
public class OfTheAutomaton : WeaponAttachment
{
	private const float CHANCE_TO_SPAWN = 0.07f;
	/// <summary>
	/// LASER_TIME, DAMAGE_RATE and DAMAGE_AMOUNT are used only when a new component is created;
	/// ResetTimer receives none of them.
	/// </summary>
	private const float LASER_TIME = 4f;
	private const float DAMAGE_RATE = 0.1f;
	private const int DAMAGE_AMOUNT = 40;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfTheAutomaton()
	{
		m_type = AttachmentType.ATTACHMENT_TheAutomaton;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 0.000f, 0.000f, 1.000f, 1 );
		m_outerColor = new Color( 0.350f, 0.000f, 0.400f, 1 );
		
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_automaton");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Automaton's ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of The Automaton" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Chance on weapon or spell hits to spawn a damaging laser" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Lasers!" );
	}
	
	public static Texture2D GetIcon()
	{
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_automaton");
		}
		return s_spiritIcon;
	}
	
	public override void OnWeaponHit( Character a_source, Character a_hitCharacter )
	{
		if( a_source != null && a_hitCharacter != null && FactionManager.IsEnemy( a_source, a_hitCharacter ) && UnityEngine.Random.Range( 0, 1f ) <= CHANCE_TO_SPAWN )
		{
			// An existing effect only has its timer reset, so the settings it was initialized with
			// stay in place.
			if( a_source.GetComponent<ShivaBreathEffect>() != null )
			{
				a_source.GetComponent<ShivaBreathEffect>().ResetTimer();
			} else
			{
				// Added to the attacker's GameObject, then initialized right away with the
				// attacker and the three constants.
				ShivaBreathEffect script = a_source.gameObject.AddComponent<ShivaBreathEffect>();
				script.Initialize( a_source, LASER_TIME, DAMAGE_RATE, DAMAGE_AMOUNT );
			}
		}
	}
	
	public override void OnSpellHit( Character a_source, Character a_hitCharacter )
	{
		if( a_source != null && a_hitCharacter != null && FactionManager.IsEnemy( a_source, a_hitCharacter ) && UnityEngine.Random.Range( 0, 1f ) <= CHANCE_TO_SPAWN )
		{
			if( a_source.GetComponent<ShivaBreathEffect>() != null )
			{
				a_source.GetComponent<ShivaBreathEffect>().ResetTimer();
			} else
			{
				ShivaBreathEffect script = a_source.gameObject.AddComponent<ShivaBreathEffect>();
				script.Initialize( a_source, LASER_TIME, DAMAGE_RATE, DAMAGE_AMOUNT );
			}
		}
	}
}
