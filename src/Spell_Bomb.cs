/*
 * Sets up the bomb scroll spell. Awake runs the base setup, then sets the bomb spell type and puts
 * the scroll texture on the material. The getters return a localized name, description and flavor
 * text, plus a portrait that is loaded on first request.
 */
using UnityEngine;

public class Spell_Bomb : Spell {
	
	private static Texture2D s_spellIcon = null;

	protected override void Awake()
	{
		base.Awake();
		m_spellType = Spell.SpellType.SPELL_Bomb;
		m_material.SetTexture("_MainTex", Resources.Load("SpellIcons/ScrollTextures/RANGE_Bomb_Scroll") as Texture2D );
	}
	
	public override string GetSpellFlavorText()
	{
		return Localize.String("When magic meets more traditional means of destruction you end up with something like this.");
	}

	public override string GetSpellDescription()
	{
		return Localize.String("Summons a powerful bomb to use as you see fit...just be careful.");
	}

	public override string GetSpellName()
	{
		return Localize.String("Powder Kegs");
	}

	public override Texture2D GetSpellIcon()
	{
		if(m_spellIcon == null)
			m_spellIcon = Resources.Load("SpellIcons/Bomb_Portrait") as Texture2D;
		
		return m_spellIcon;
	}

	/// <summary>
	/// Needs no instance. It loads the portrait once into the static cache, which is kept apart
	/// from each instance's m_spellIcon.
	/// </summary>
	public static Texture2D GetIcon()
	{
		if(s_spellIcon == null)
			s_spellIcon = Resources.Load("SpellIcons/Bomb_Portrait") as Texture2D;
		
		return s_spellIcon;
	}
}
