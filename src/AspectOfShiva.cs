/*
 * Destruction effects through the Aspect hooks. Equipping gives the character a damage aura and
 * unequipping removes it. A weapon crit takes two calls in order: WeaponReplaceHitParticle rolls
 * and sets m_weaponUseCrit, then WeaponHit consumes and clears it. GetCustomSpell may replace a
 * spell with a fresh copy of the Spell_Shiva prefab, loaded once into a static field.
 */
using System;
using UnityEngine;

public class AspectOfShiva : Aspect
{
	private static Texture2D s_aspectIcon;

	private float m_playerDamageRate;

	private int m_playerDamageAmount;

	private float m_weaponCritChance;

	/// <summary>
	/// Carries the crit roll from WeaponReplaceHitParticle to the next WeaponHit on this instance.
	/// </summary>
	private bool m_weaponUseCrit;

	private float m_spellChanceToSpawnShiva;

	/// <summary>
	/// Static, so the prefab is loaded by the first constructor and shared by every instance.
	/// </summary>
	private static GameObject m_spellProjectile;

	public AspectOfShiva()
	{
		this.m_type = Aspect.AspectType.ASPECT_Shiva;
		if (AspectOfShiva.s_aspectIcon != null)
		{
			this.m_icon = AspectOfShiva.s_aspectIcon;
		}
		else
		{
			this.m_icon = (UnityEngine.Resources.Load("AspectIcons/aspect_shiva") as Texture2D);
			AspectOfShiva.s_aspectIcon = this.m_icon;
		}
		this.m_playerDamageRate = 0.1f;
		this.m_playerDamageAmount = 10;
		this.m_weaponCritChance = 0.25f;
		this.m_weaponUseCrit = false;
		this.m_spellChanceToSpawnShiva = 0.1f;
		if (AspectOfShiva.m_spellProjectile == null)
		{
			AspectOfShiva.m_spellProjectile = (UnityEngine.Resources.Load("CustomSpells/Spell_Shiva") as GameObject);
		}
	}

	public override void OnPlayerEquip(Character a_character)
	{
		if (a_character != null)
		{
			// The aura damage is scaled once at equip time and passed as a fixed number.
			a_character.GiveShivaPlayerEffect(this.m_playerDamageRate, Mathf.CeilToInt((float)this.m_playerDamageAmount * this.GetDamageIncrease(a_character)), 0f, false);
		}
	}

	public override void OnPlayerUnEquip(Character a_character)
	{
		if (a_character != null)
		{
			a_character.RemoveShivaPlayerEffect(true, null);
		}
	}

	public override bool WeaponReplaceHitParticle(ref Aspect.AspectType a_type)
	{
		// Unlike the other rolls, this 25% chance gets no GetHitChanceIncrease.
		if (UnityEngine.Random.Range(0f, 1f) <= this.m_weaponCritChance)
		{
			this.m_weaponUseCrit = true;
			a_type = this.m_type;
			return true;
		}
		return false;
	}

	public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseAmount, ref int a_damage)
	{
		if (a_hitCharacter != null && a_owner != null && FactionManager.IsEnemy(a_owner, a_hitCharacter) && this.m_weaponUseCrit)
		{
			// Adds the scaled base amount; with an increase of 1 and a base of 30, a 30 damage hit
			// becomes 60.
			a_damage += Mathf.CeilToInt((float)a_baseAmount * this.GetDamageIncrease(a_owner));
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ShivaDoubleDamage);
		}
		// Cleared on every call, so a crit rolled for a hit that is not an enemy is discarded
		// rather than carried to a later hit.
		this.m_weaponUseCrit = false;
	}

	public override Spell GetCustomSpell()
	{
		// 10% chance, with no hit chance increase.
		if (UnityEngine.Random.Range(0f, 1f) <= this.m_spellChanceToSpawnShiva)
		{
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ShivaDoubleDamage);
			// Instantiating the component clones its whole prefab GameObject and returns the
			// copy's Spell_Shiva.
			return UnityEngine.Object.Instantiate(AspectOfShiva.m_spellProjectile.GetComponent<Spell_Shiva>()) as Spell_Shiva;
		}
		return base.GetCustomSpell();
	}

	public override string GetAspectNameInfo()
	{
		return Localize.String("Blessing of Shiva");
	}

	public override string GetAspectWeaponInfo()
	{
		return Localize.String("Attacks may deal double damage");
	}

	public override string GetAspectSpellInfo()
	{
		return Localize.String("Spells may do massive damage");
	}

	public override string GetAspectPlayerInfo()
	{
		return Localize.String("Bestows a destructive aura around the player");
	}

	public override string GetAspectFlavorInfo()
	{
		return Localize.String("\"Shiva's third eye eased open and in its gaze lay an eternity of ash.\"");
	}

	public static Texture2D GetAspectIcon()
	{
		if (AspectOfShiva.s_aspectIcon == null)
		{
			AspectOfShiva.s_aspectIcon = (UnityEngine.Resources.Load("AspectIcons/aspect_shiva") as Texture2D);
		}
		return AspectOfShiva.s_aspectIcon;
	}
}
