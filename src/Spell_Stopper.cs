/*
 * Holds the UI data for the Astral Mine spell scroll. Awake tags the spell type and sets a scroll
 * texture by tier. The getters return localized name, description and flavor text, plus a portrait
 * that is loaded lazily and kept per instance. m_stopTime is a public tuning value with a default
 * of 0.3.
 */
using UnityEngine;

public class Spell_Stopper : Spell
{
	public float m_stopTime = 0.3f;
	
	protected override void Awake()
	{
		base.Awake();
		
		m_spellType = SpellType.SPELL_Stopper;
		
		// Every listed tier loads the same scroll texture. A tier outside these three leaves the
		// material's texture unchanged.
		switch(m_tier)
		{
		case Spell.SpellTier.TIER_I: 	m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Mine_Scroll") as Texture2D; break;
		case Spell.SpellTier.TIER_II: 	m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Mine_Scroll") as Texture2D; break;
		case Spell.SpellTier.TIER_III: 	m_material.mainTexture = Resources.Load("SpellIcons/ScrollTextures/RANGE_Mine_Scroll") as Texture2D; break;
		}
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("Watch your step.");
	}
	
	public override string GetSpellDescription()
	{
		switch(m_tier)
		{
		case SpellTier.TIER_I:		return Localize.String ("Fires a spell that stops in place and damages enemies on contact."); 
		case SpellTier.TIER_II:		return Localize.String ("Fires a spell that stops in place and damages enemies on contact."); 
		case SpellTier.TIER_III:	return Localize.String ("Fires a spell that stops in place and damages enemies on contact."); 
		}
		
		// Fallback for an unlisted tier; its text is the same as every tier's.
		return Localize.String ("Fires a spell that stops in place and damages enemies on contact.");
	}
	
	public override string GetSpellName()
	{
		switch(m_tier)
		{
		case Spell.SpellTier.TIER_I: 	return Localize.String("Lesser Astral Mine");
		case Spell.SpellTier.TIER_II: 	return Localize.String("Astral Mine");
		case Spell.SpellTier.TIER_III: 	return Localize.String("Greater Astral Mine");
		}
		
		// Reached only for a tier outside TIER_I to TIER_III.
		return Localize.String("Astral Mine X");
	}
	
	public override Texture2D GetSpellIcon()
	{
		// The portrait loads once and is cached in m_spellIcon. An unlisted tier leaves the cache
		// null, so the load is tried again on every call.
		if(m_spellIcon == null)
		{
			switch(m_tier)
			{
			case Spell.SpellTier.TIER_I: 	m_spellIcon = Resources.Load("SpellIcons/Mine1_Portrait") as Texture2D; 	break;
			case Spell.SpellTier.TIER_II: 	m_spellIcon = Resources.Load("SpellIcons/Mine2_Portrait") as Texture2D;		break;
			case Spell.SpellTier.TIER_III: 	m_spellIcon = Resources.Load("SpellIcons/Mine3_Portrait") as Texture2D;		break;
			}
		}

		return m_spellIcon;
	}
}
