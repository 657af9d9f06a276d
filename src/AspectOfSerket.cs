/*
 * Gives a character poison effects through the Aspect hooks. A dash hands the dasher a trail, slow
 * and damage-over-time package. A weapon hit on an enemy can poison every enemy collider inside a
 * sphere around the target, and a spell hit poisons the struck enemy. Each damage figure is a base
 * field times GetDamageIncrease of the acting character, rounded up with CeilToInt. Each roll
 * compares a uniform 0–1 draw against a base chance plus GetHitChanceIncrease. The icon texture is
 * loaded once and shared through a static field by the constructor and GetAspectIcon.
 */
using System;
using UnityEngine;

public class AspectOfSerket : Aspect
{
	/// <summary>
	/// Shared by all instances; filled by whichever of the constructor or GetAspectIcon first finds
	/// it null, and retried on the next call if the load yields no Texture2D.
	/// </summary>
	private static Texture2D s_aspectIcon;

	private float m_playerDashTrailTime;

	private float m_playerSpeedModifier;

	private float m_playerSpeedModTime;

	private float m_playerDOTTotalTime;

	private float m_playerDOTRate;

	private int m_playerDOTDamage;

	private float m_weaponChanceToCauseAOE;

	private float m_weaponAOERange;

	private float m_weaponDOTTotalTime;

	private float m_weaponDOTRate;

	private int m_weaponDOTDamage;

	private float m_spellHitDOTChance;

	private float m_spellHitDOTTotalTime;

	private float m_spellHitDOTRate;

	private int m_spellHitDOTDamage;

	public AspectOfSerket()
	{
		this.m_type = Aspect.AspectType.ASPECT_Serket;
		// Reusing the cached texture keeps later instances from calling Resources.Load again.
		if (AspectOfSerket.s_aspectIcon != null)
		{
			this.m_icon = AspectOfSerket.s_aspectIcon;
		}
		else
		{
			this.m_icon = (UnityEngine.Resources.Load("AspectIcons/aspect_serket") as Texture2D);
			AspectOfSerket.s_aspectIcon = this.m_icon;
		}
		this.m_playerDashTrailTime = 3f;
		this.m_playerSpeedModifier = 0.5f;
		this.m_playerSpeedModTime = 3f;
		this.m_playerDOTTotalTime = 3f;
		this.m_playerDOTRate = 0.5f;
		this.m_playerDOTDamage = 20;
		// 15% base chance per enemy weapon hit, with GetHitChanceIncrease added on top.
		this.m_weaponChanceToCauseAOE = 0.15f;
		this.m_weaponAOERange = 30f;
		this.m_weaponDOTTotalTime = 3f;
		this.m_weaponDOTRate = 0.2f;
		this.m_weaponDOTDamage = 20;
		// A base of 1 means the spell roll passes whenever GetHitChanceIncrease is not negative,
		// because Random.Range(0f, 1f) never returns more than 1.
		this.m_spellHitDOTChance = 1f;
		this.m_spellHitDOTTotalTime = 6f;
		this.m_spellHitDOTRate = 0.2f;
		this.m_spellHitDOTDamage = 2;
	}

	public override void OnDash(Character a_dashingCharacter, Character.ForwardDirection a_dashDirection)
	{
		if (a_dashingCharacter != null)
		{
			// Damage per tick is scaled and rounded up, e.g. 20 * 1.25 = 25, or 20 * 1.03 = 20.6
			// which becomes 21.
			a_dashingCharacter.GiveSerketDashEffect(this.m_playerDashTrailTime, this.m_playerSpeedModifier, this.m_playerSpeedModTime, this.m_playerDOTTotalTime, this.m_playerDOTRate, Mathf.CeilToInt((float)this.m_playerDOTDamage * this.GetDamageIncrease(a_dashingCharacter)));
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_SerketBody, 0.3f);
		}
	}

	public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
	{
		// The && chain short-circuits, so the random draw happens only for enemy hits; with `<=` a
		// base of 0.15 plus an increase of 0.05 passes on any draw up to 0.2.
		if (a_hitCharacter != null && a_owner != null && FactionManager.IsEnemy(a_owner, a_hitCharacter) && UnityEngine.Random.Range(0f, 1f) <= this.m_weaponChanceToCauseAOE + this.GetHitChanceIncrease(a_owner))
		{
			// The centre of the struck character's controller bounds anchors both the clouds and
			// the damage sphere.
			Vector3 position = a_hitCharacter.CharacterMovement.Controller.bounds.center;
			ParticleManager.SpawnSerketPoisonCloud(position);
			// The four extra clouds sit 10 units up or down and 10 left or right of the centre;
			// they are visual only, since damage comes from the 30-unit overlap sphere below.
			ParticleManager.SpawnSerketPoisonCloud(position + Vector3.up * 10f + Vector3.right * 10f);
			ParticleManager.SpawnSerketPoisonCloud(position + Vector3.up * 10f + Vector3.left * 10f);
			ParticleManager.SpawnSerketPoisonCloud(position + Vector3.down * 10f + Vector3.right * 10f);
			ParticleManager.SpawnSerketPoisonCloud(position + Vector3.down * 10f + Vector3.left * 10f);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_SerketSword);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_SerketSword, 0.08f);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_SerketSpell, 0.12f);
			// The struck character is also poisoned when its own collider is returned, because the
			// sphere is centred on it. Each collider is handled separately, so two colliders on
			// one Character's GameObject each apply the effect.
			Collider[] array = Physics.OverlapSphere(position, this.m_weaponAOERange);
			foreach (Collider collider in array)
			{
				Character component = collider.GetComponent<Character>();
				if (component != null && FactionManager.IsEnemy(a_owner, component))
				{
					// Argument order here is rate, damage, total time, unlike the dash call's
					// layout.
					component.GivePoisonDOTEffect(this.m_weaponDOTRate, Mathf.CeilToInt((float)this.m_weaponDOTDamage * this.GetDamageIncrease(a_owner)), this.m_weaponDOTTotalTime);
				}
			}
		}
	}

	public override void SpellCast(SpellMovement a_spellProjectle)
	{
		if (a_spellProjectle != null)
		{
			ParticleManager.SpawnSerketTrail(a_spellProjectle.gameObject);
		}
	}

	public override void SpellHit(SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection)
	{
		if (a_hitObject != null)
		{
			Character component = a_hitObject.GetComponent<Character>();
			// The same gate as the weapon roll, but the chance is the base of 1 plus the caster's
			// hit chance increase.
			if (component != null && a_spell != null && a_spell.Caster != null && FactionManager.IsEnemy(a_spell.Caster, component) && UnityEngine.Random.Range(0f, 1f) <= this.m_spellHitDOTChance + this.GetHitChanceIncrease(a_spell.Caster))
			{
				component.GivePoisonDOTEffect(this.m_spellHitDOTRate, Mathf.CeilToInt((float)this.m_spellHitDOTDamage * this.GetDamageIncrease(a_spell.Caster)), this.m_spellHitDOTTotalTime);
			}
		}
	}

	public override string GetAspectNameInfo()
	{
		return Localize.String("Blessing of Serket");
	}

	public override string GetAspectWeaponInfo()
	{
		return Localize.String("Attacks can create a poisonous cloud");
	}

	public override string GetAspectSpellInfo()
	{
		return Localize.String("Each hit posions foes with increasing potency");
	}

	public override string GetAspectPlayerInfo()
	{
		return Localize.String("Dashing leaves a trail of poison");
	}

	public override string GetAspectFlavorInfo()
	{
		return Localize.String("\"It is she, Serket, who tightens the throat and stings the unrighteous.\"");
	}

	/// <summary>
	/// Lets callers get the icon without creating an instance, using the same lazy cache as the
	/// constructor.
	/// </summary>
	public static Texture2D GetAspectIcon()
	{
		if (AspectOfSerket.s_aspectIcon == null)
		{
			AspectOfSerket.s_aspectIcon = (UnityEngine.Resources.Load("AspectIcons/aspect_serket") as Texture2D);
		}
		return AspectOfSerket.s_aspectIcon;
	}
}
