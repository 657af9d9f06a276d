/*
 * Holds the tuning values and UI data for the Shakti Volley spell. Awake stores the spawn chance
 * as a percentage and sets a fixed scroll texture. Read-only properties expose spawn chance, rate,
 * burst time and projectile prefab.
 */
using UnityEngine;

public class Spell_Turst : Spell
{
	public float m_spawnChance = 0.05f;
	public float m_spawnRate = 0.1f;
	public float m_burstTime = 0.1f;
	public GameObject m_spawnedProjectile;
	/// <summary>
	/// Computed once in Awake, so 0.05 becomes 5; later changes to m_spawnChance do not update the
	/// description.
	/// </summary>
	private float m_spawnChanceInPercent;

	/// <summary>
	/// Static cache, so GetIcon can return the portrait without an instance; it is kept apart from
	/// m_spellIcon.
	/// </summary>
	private static Texture2D s_spellIcon;

	protected override void Awake()
	{
		base.Awake();
		m_spellType = SpellType.SPELL_Turst;
		m_spawnChanceInPercent = m_spawnChance * 100;
		m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_TurstT3_Scroll") as Texture2D;
	}
	
	public override string GetSpellFlavorText()
	{
		return Localize.String("The only spell Ghatotkacha ever feared...");
	}
	
	public override string GetSpellDescription()
	{
		// With the defaults, this reads "Has a 5% chance to fire a burst of N projectiles randomly
		// every 0.1 seconds", where N is m_numProjectiles.
		return Localize.String("Has a ")  + m_spawnChanceInPercent + Localize.String("% chance to fire a burst of ")  + m_numProjectiles + Localize.String(" projectiles randomly every ") + m_spawnRate + Localize.String(" seconds");
	}
	
	public override string GetSpellName()
	{
		return Localize.String("Shakti Volley");
	}
	
	public override Texture2D GetSpellIcon()
	{
		if(m_spellIcon == null)
		{
			m_spellIcon = Resources.Load("SpellIcons/TurstT4_Portrait") as Texture2D;
		}

		return m_spellIcon;
	}
	
	public static Texture2D GetIcon()
	{
		if(s_spellIcon == null)
		{
			s_spellIcon = Resources.Load("SpellIcons/TurstT4_Portrait") as Texture2D;
		}
		
		return s_spellIcon;
	}
	
	public float SpawnChance
	{
		get	 { return m_spawnChance; }
	}
	
	public float SpawnRate
	{
		get { return m_spawnRate; }
	}
	
	public float BurstTime
	{
		get { return m_burstTime; }
	}
	
	public GameObject SpawnedProjectile
	{
		get { return m_spawnedProjectile; }
	}
}
