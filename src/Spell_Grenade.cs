/*
 * Sets up the grenade scroll spell. Awake runs the base setup, then sets the grenade spell type
 * and puts the scroll texture on the material. The getters return a localized name, description
 * and flavor text, plus a portrait that is loaded on first request.
 */
using UnityEngine;

public class Spell_Grenade : Spell {
	
	private static Texture2D s_spellIcon = null;

	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Grenade;
		m_material.SetTexture("_MainTex", Resources.Load("SpellIcons/ScrollTextures/RANGE_Grenade_Scroll") as Texture2D );
	}

	public override string GetSpellDescription()
	{
		return Localize.String("Fires a projectile that explodes in an area on contact");
	}

	public override string GetSpellFlavorText()
	{
		return Localize.String("A wise man may argue against grenades but only a fool argues with them.");
	}

	public override string GetSpellName()
	{
		return Localize.String("Astral Grenade");
	}

	public override Texture2D GetSpellIcon()
	{
		if(m_spellIcon == null)
			m_spellIcon = Resources.Load("SpellIcons/Grenade_Portrait") as Texture2D;

		return m_spellIcon;
	}
	
	/// <summary>
	/// Needs no instance. It fills the static cache on the first call and returns the same texture
	/// on later calls.
	/// </summary>
	public static Texture2D GetIcon()
	{
		if(s_spellIcon == null)
			s_spellIcon = Resources.Load("SpellIcons/Grenade_Portrait") as Texture2D;
		
		return s_spellIcon;
	}
}
