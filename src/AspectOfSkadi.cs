/*
 * Ice effects through the Aspect hooks. Spell projectiles get an ice trail, and spell hits slow
 * enemies that are neither already slow nor bosses. A launch hit freezes a non-boss target, and
 * descent while casting is slowed. The icon is cached in a static field, and the element is set to
 * ice.
 */
using System;
using UnityEngine;

public class AspectOfSkadi : Aspect
{
	private static Texture2D s_aspectIcon;

	private float m_spellHitSlowChance;

	private float m_spellHitMoveSpeedModifier;

	private float m_spellHitMoveSpeedModTime;

	private float m_weaponHitOnLaunchDamageModifier;

	public AspectOfSkadi()
	{
		this.m_type = Aspect.AspectType.ASPECT_Skadi;
		this.m_elementType = Aspect.AspectElementType.ELEMENT_Ice;
		if (AspectOfSkadi.s_aspectIcon != null)
		{
			this.m_icon = AspectOfSkadi.s_aspectIcon;
		}
		else
		{
			this.m_icon = (UnityEngine.Resources.Load("AspectIcons/aspect_skadi") as Texture2D);
			AspectOfSkadi.s_aspectIcon = this.m_icon;
		}
		// A base of 1 makes the slow roll pass whenever GetHitChanceIncrease is not negative.
		this.m_spellHitSlowChance = 1f;
		// Move speed modifier and duration in seconds passed to GiveSlowEffect.
		this.m_spellHitMoveSpeedModifier = 0.35f;
		this.m_spellHitMoveSpeedModTime = 3f;
		this.m_weaponHitOnLaunchDamageModifier = 2f;
	}

	public override void SpellCast(SpellMovement a_spellProjectle)
	{
		if (a_spellProjectle != null)
		{
			ParticleManager.SpawnSkadiTrail(a_spellProjectle.gameObject);
		}
	}

	public override void SpellHit(SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection)
	{
		if (a_hitObject != null)
		{
			Character component = a_hitObject.GetComponent<Character>();
			if (component != null && a_spell != null && a_spell.Caster != null && FactionManager.IsEnemy(a_spell.Caster, component))
			{
				// Checked before the roll, so a slow already in place is not refreshed or stacked,
				// and bosses are never slowed here.
				if (!component.IsSlow && !component.IsBoss)
				{
					if (UnityEngine.Random.Range(0f, 1f) <= this.m_spellHitSlowChance + this.GetHitChanceIncrease(a_spell.Caster))
					{
						// Three sounds play together, the last with a different second argument.
						component.GiveSlowEffect(this.m_spellHitMoveSpeedModifier, this.m_spellHitMoveSpeedModTime, true, false);
						SoundManager.PlayOneShotAudioClip(SoundType.Sound_IceHit);
						SoundManager.PlayOneShotAudioClip(SoundType.SOUND_SkadiSword);
						SoundManager.PlayOneShotAudioClip(SoundType.SOUND_SkadiSword, 0.2f);
					}
				}
			}
		}
	}

	public override void WeaponHitOnLaunch(Character a_hitCharacter)
	{
		// Bosses are skipped, matching the spell slow rule.
		if (a_hitCharacter != null && !a_hitCharacter.IsBoss)
		{
			a_hitCharacter.FreezeCharacter(this.m_weaponHitOnLaunchDamageModifier);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_SkadiSword);
		}
	}

	/// <summary>
	/// Returning true opts this aspect into the slowed descent that the base class asks about.
	/// </summary>
	public override bool SlowedSpellStanceDescent()
	{
		return true;
	}

	public override string GetAspectNameInfo()
	{
		return Localize.String("Blessing of Skadi");
	}

	public override string GetAspectWeaponInfo()
	{
		return Localize.String("Launched foes freeze an area around their impact point");
	}

	public override string GetAspectSpellInfo()
	{
		return Localize.String("Spells chill and slow foes");
	}

	public override string GetAspectPlayerInfo()
	{
		return Localize.String("Greatly slows air Descent while casting spells");
	}

	public override string GetAspectFlavorInfo()
	{
		return Localize.String("\"The blizzard howled like a thousand hungry wolves, and Skadi was at peace.\"");
	}

	public static Texture2D GetAspectIcon()
	{
		if (AspectOfSkadi.s_aspectIcon == null)
		{
			AspectOfSkadi.s_aspectIcon = (UnityEngine.Resources.Load("AspectIcons/aspect_skadi") as Texture2D);
		}
		return AspectOfSkadi.s_aspectIcon;
	}
}
