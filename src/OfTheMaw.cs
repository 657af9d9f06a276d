/*
 * A suffix attachment that sometimes summons a Dancing Slimeball when its holder hits an enemy.
 * Melee hits go through OnWeaponHit and spell hits through OnSpellHit, with the same checks. The
 * slimeball prefab and the icon are loaded once into static fields that every instance shares.
 */
using UnityEngine;

public class OfTheMaw : WeaponAttachment
{
	/// <summary>
	/// A 5% chance per qualifying hit. DAMAGE is the value written into each spawned slimeball's
	/// DamageZone.
	/// </summary>
	private const float CHANCE_TO_SPAWN	= 0.05f;
	private const int DAMAGE			= 3;
	
	/// <summary>
	/// The prefab is cached like the icon, so each spawn instantiates the same loaded asset.
	/// </summary>
	private static GameObject s_slimeball	= null;
	private static Texture2D s_spiritIcon	= null;

	public OfTheMaw()
	{
		m_type	= AttachmentType.ATTACHMENT_TheMaw;
		m_fix	= AttachmentFix.FIX_Suf;
		
		m_innerColor	= new Color( 0.0f, 1.0f, 1.0f, 1.0f );
		m_outerColor	= new Color( 0.35f, 0.0f, 0.4f, 1.0f );

		if ( s_slimeball == null )
		{
			s_slimeball = Resources.Load<GameObject>( "CustomSpells/DancingSlimeball" );
		}
		
		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_maw" );
		}
		
		m_spiritIcon = s_spiritIcon;
	}

	public override string GetPrefix() { return Localize.String( "Maw's " ); }
	public override string GetSuffix() { return Localize.String( " of The Maw" ); }

	public override string GetDescription() { return Localize.String( "Chance to summon a Dancing Slimeball on weapon or spell hits" ); }

	public override string GetShortDescription() { return Localize.String( "Summon Slimeballs on hit" ); }

	public static Texture2D GetIcon()
	{
		if ( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>( "SpiritIcons/spirit_maw" );
		}
		return s_spiritIcon;
	}

	// Summary:
	//     Spawn slimeball on Melee attack
	public override void OnWeaponHit( Character a_source, Character a_hitCharacter )
	{
		// Both characters must be present and FactionManager must report them as enemies, so hits
		// on allies never roll for a spawn.
		if ( a_source != null && a_hitCharacter != null && FactionManager.IsEnemy( a_source, a_hitCharacter ) == true )
		{
			// Random.Range with floats returns a value from 0 to 1 inclusive; only values under
			// 0.05 spawn.
			if ( Random.Range( 0.0f, 1.0f ) < CHANCE_TO_SPAWN )
			{
				// The ball appears at the center of the hit character's collider bounds, with no
				// rotation.
				GameObject ball	= Object.Instantiate( s_slimeball, a_hitCharacter.collider.bounds.center, Quaternion.identity ) as GameObject;
				// The damage zone is taken from the ball's children and given 3 damage. Its source
				// is set to the attacker, so the zone's hits belong to the attacker.
				DamageZone zone	= ball.GetComponentInChildren<DamageZone>();
				zone.Damage		= DAMAGE;
				zone.Source		= a_source;
			}
		}
	}

	// Summary:
	//     Spawn slimeball on spell hit
	public override void OnSpellHit( Character a_source, Character a_hitCharacter )
	{
		// Same checks, roll and spawn as OnWeaponHit, reached from spell hits instead of melee.
		if ( a_source != null && a_hitCharacter != null && FactionManager.IsEnemy( a_source, a_hitCharacter ) == true )
		{
			if ( Random.Range( 0.0f, 1.0f ) < CHANCE_TO_SPAWN )
			{
				GameObject ball	= Object.Instantiate( s_slimeball, a_hitCharacter.collider.bounds.center, Quaternion.identity ) as GameObject;
				DamageZone zone	= ball.GetComponentInChildren<DamageZone>();
				zone.Damage		= DAMAGE;
				zone.Source		= a_source;
			}
		}
	}
}
