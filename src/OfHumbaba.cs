/*
 * Gives a weapon a small chance, on each melee or spell hit against an enemy, to spawn a frozen
 * orb above the struck character. The orb is marked as an ally and removed after a fixed time. The
 * orb prefab and the spirit icon are loaded into static fields on first construction and shared by
 * every instance. OnWeaponHit and OnSpellHit run identical code, so a change to one needs the same
 * change in the other.
 */
using UnityEngine;

// Friendly Frozen Orb spawns on Weapon Hit
public class OfHumbaba : WeaponAttachment
{
	/// <summary>
	/// Random.Range(0, 1f) can return 1, so a roll at or under 0.05 fires on about one hit in
	/// twenty.
	/// </summary>
	private const float CHANCE_TO_SPAWN = 0.05f;
	private const float ORB_LIFETIME = 45f;
	
	/// <summary>
	/// Shared by all instances and loaded only while null, so a failed load is retried by the next
	/// constructor.
	/// </summary>
	private static GameObject s_orb;
	
	private static Texture2D s_spiritIcon = null;
	
	public OfHumbaba()
	{
		m_type = AttachmentType.ATTACHMENT_Humbaba;
		m_fix = AttachmentFix.FIX_Suf;
		m_innerColor = new Color( 0.000f, 0.500f, 1.000f, 1 );
		m_outerColor = new Color( 0.350f, 0.000f, 0.400f, 1 );
		
		if( s_orb == null )
		{
			s_orb = Resources.Load<GameObject>("Characters/Enemies/FrozenOrb");
		}
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_humbaba");
		}
		
		m_spiritIcon = s_spiritIcon;
	}
	
	public override string GetPrefix()
	{
		return Localize.String( "Humbaba's ");
	}
	
	public override string GetSuffix()
	{
		return Localize.String( " of Humbaba" );
	}
	
	public override string GetDescription()
	{
		return Localize.String( "Chance on weapon or spell hits to spawn a friendly frozen orb" );
	}
	
	public override string GetShortDescription()
	{
		return Localize.String( "Summon orbs on hit" );
	}
	
	/// <summary>
	/// Static, so a caller can get the icon without building an attachment; it fills the same cache
	/// the constructor uses.
	/// </summary>
	public static Texture2D GetIcon()
	{
		if( s_spiritIcon == null )
		{
			s_spiritIcon = Resources.Load<Texture2D>("SpiritIcons/spirit_humbaba");
		}
		return s_spiritIcon;
	}
	
	public override void OnWeaponHit( Character a_source, Character a_hitCharacter )
	{
		// Null checks come first so IsEnemy never receives a null character, and the random roll
		// happens only for enemy hits.
		if( a_source != null && a_hitCharacter != null && FactionManager.IsEnemy( a_source, a_hitCharacter ) && UnityEngine.Random.Range( 0, 1f ) <= CHANCE_TO_SPAWN )
		{
			// The orb appears one unit above the top corner of the hit character's collider
			// bounds.
			FrozenOrb orb = (UnityEngine.Object.Instantiate( s_orb, a_hitCharacter.collider.bounds.max + Vector3.up, Quaternion.identity ) as GameObject).GetComponent<FrozenOrb>();
			// Removal is scheduled for 45 seconds after the spawn.
			UnityEngine.Object.Destroy( orb.gameObject, ORB_LIFETIME );
			if( orb.m_startSpell != null && orb.m_startSpell.GetComponent<Spell>() != null )
			{
				orb.m_startSpell.GetComponent<Spell>().m_spellDamage = 200;
			}
			orb.Faction = 1;
			orb.MinimapIconObject.GetComponent<MinimapIcon>().Type = MinimapIcon.IconType.ICON_Ally;
			// Faction, minimap icon type and tag are set on the spawned instance, not on the
			// loaded prefab.
			orb.tag = "CleanUp";
		}
	}
	
	public override void OnSpellHit( Character a_source, Character a_hitCharacter )
	{
		if( a_source != null && a_hitCharacter != null && FactionManager.IsEnemy( a_source, a_hitCharacter ) && UnityEngine.Random.Range( 0, 1f ) <= CHANCE_TO_SPAWN )
		{
			FrozenOrb orb = (UnityEngine.Object.Instantiate( s_orb, a_hitCharacter.collider.bounds.max + Vector3.up, Quaternion.identity ) as GameObject).GetComponent<FrozenOrb>();
			UnityEngine.Object.Destroy( orb.gameObject, ORB_LIFETIME );
			if( orb.m_startSpell != null && orb.m_startSpell.GetComponent<Spell>() != null )
			{
				orb.m_startSpell.GetComponent<Spell>().m_spellDamage = 200;
			}
			orb.Faction = 1;
			orb.MinimapIconObject.GetComponent<MinimapIcon>().Type = MinimapIcon.IconType.ICON_Ally;
			orb.tag = "CleanUp";
		}
	}
}
