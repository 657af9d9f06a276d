/*
 * Fire effects through the Aspect hooks. A dash gives the dasher a damaging trail. A weapon hit on
 * a launched enemy sets it burning. A burning launched enemy ignites any enemy of its launcher
 * that it strikes mid-flight. A spell hit on an enemy may add the caster's scaled base spell power
 * to the damage. Damage values are multiplied by GetDamageIncrease of the responsible character
 * and rounded up with CeilToInt; the icon is cached in a static field.
 */
using System;
using UnityEngine;

public class AspectOfShamash : Aspect
{
	private static Texture2D s_aspectIcon;

	private float m_playerDashTrailLifetime;

	private float m_playerDashDamageRate;

	private int m_playerDashDamageAmount;

	private float m_weaponFireDOTLength;

	private float m_weaponFireDOTRate;

	private int m_weaponFireDOTDamage;

	private float m_spellCritChance;

	public AspectOfShamash()
	{
		this.m_type = Aspect.AspectType.ASPECT_Shamash;
		if (AspectOfShamash.s_aspectIcon != null)
		{
			this.m_icon = AspectOfShamash.s_aspectIcon;
		}
		else
		{
			this.m_icon = (UnityEngine.Resources.Load("AspectIcons/aspect_shamash") as Texture2D);
			AspectOfShamash.s_aspectIcon = this.m_icon;
		}
		this.m_playerDashTrailLifetime = 5f;
		this.m_playerDashDamageRate = 0.1f;
		this.m_playerDashDamageAmount = 10;
		this.m_weaponFireDOTLength = 4f;
		this.m_weaponFireDOTRate = 1f;
		// The same length, rate and damage are used both for direct launch hits and for fire
		// spread during a launch.
		this.m_weaponFireDOTDamage = 125;
		this.m_spellCritChance = 0.25f;
	}

	public override void OnDash(Character a_dashingCharacter, Character.ForwardDirection a_dashDirection)
	{
		if (a_dashingCharacter != null)
		{
			a_dashingCharacter.GiveShamashDashEffect(this.m_playerDashTrailLifetime, this.m_playerDashDamageRate, Mathf.CeilToInt((float)this.m_playerDashDamageAmount * this.GetDamageIncrease(a_dashingCharacter)));
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ShamashLaunchIgnite);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ShamashFire, 1.1f);
		}
	}

	public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
	{
		// Only enemies already flagged WasLaunched are ignited; ordinary hits get no fire.
		if (a_hitCharacter != null && a_owner != null && FactionManager.IsEnemy(a_owner, a_hitCharacter) && a_hitCharacter.WasLaunched)
		{
			a_hitCharacter.GiveFireDOTEffect(true, this.m_weaponFireDOTLength, this.m_weaponFireDOTRate, Mathf.CeilToInt((float)this.m_weaponFireDOTDamage * this.GetDamageIncrease(a_owner)));
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ShamashLaunchIgnite);
		}
	}

	public override void WeaponHitDuringLaunch(Character a_launchedCharacter, Character a_hitCharacter)
	{
		// Requires the launched character to carry a damage-over-time effect as reported by
		// EffectedByDOT, so spreading continues from any DOT, not only fire.
		if (a_launchedCharacter != null && a_launchedCharacter.WasLaunched && a_launchedCharacter.EffectedByDOT)
		{
			// Faction and damage scaling come from WasLaunchedBy, the character who launched, not
			// from the launched character itself.
			if (a_hitCharacter != null && FactionManager.IsEnemy(a_launchedCharacter.WasLaunchedBy, a_hitCharacter))
			{
				a_hitCharacter.GiveFireDOTEffect(true, this.m_weaponFireDOTLength, this.m_weaponFireDOTRate, Mathf.CeilToInt((float)this.m_weaponFireDOTDamage * this.GetDamageIncrease(a_launchedCharacter.WasLaunchedBy)));
			}
		}
	}

	public override void SpellCast(SpellMovement a_spellProjectle)
	{
		if (a_spellProjectle != null)
		{
			ParticleManager.SpawnShamashSpellTrail(a_spellProjectle.gameObject);
		}
	}

	public override void SpellHit(SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection)
	{
		if (a_hitObject != null)
		{
			Character component = a_hitObject.GetComponent<Character>();
			// 25% base chance, plus the caster's hit chance increase.
			if (component != null && a_spell != null && a_spell.Caster != null && FactionManager.IsEnemy(a_spell.Caster, component) && UnityEngine.Random.Range(0f, 1f) <= this.m_spellCritChance + this.GetHitChanceIncrease(a_spell.Caster))
			{
				// The bonus ignores the incoming a_damage and adds the caster's base spell power,
				// e.g. power 40 with increase 1.5 adds 60.
				a_damage += Mathf.CeilToInt((float)a_spell.Caster.GetBaseSpellPower() * this.GetDamageIncrease(a_spell.Caster));
				SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ShivaDoubleDamage);
			}
		}
	}

	public override string GetAspectNameInfo()
	{
		return Localize.String("Blessing of Shamash");
	}

	public override string GetAspectWeaponInfo()
	{
		return Localize.String("Launched enemies cause a fiery explosion on impact");
	}

	public override string GetAspectSpellInfo()
	{
		return Localize.String("Spells have a chance to do double damage");
	}

	public override string GetAspectPlayerInfo()
	{
		return Localize.String("Dashing leaves a trail of fire");
	}

	public override string GetAspectFlavorInfo()
	{
		return Localize.String("\"Shamash is the sun that disperses darkness, bringing injustice to light.\"");
	}

	public static Texture2D GetAspectIcon()
	{
		if (AspectOfShamash.s_aspectIcon == null)
		{
			AspectOfShamash.s_aspectIcon = (UnityEngine.Resources.Load("AspectIcons/aspect_shamash") as Texture2D);
		}
		return AspectOfShamash.s_aspectIcon;
	}
}
