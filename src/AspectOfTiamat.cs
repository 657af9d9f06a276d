/*
 * Water effects through the Aspect hooks. Dashing through a staggered enemy launches it upward. A
 * weapon hit on an enemy can summon an allied grunt that attacks the struck enemy. GetCustomSpell
 * can swap in a Spell_Tiamat instance. Static fields hold the icon, the spell prefab and two wave
 * textures, loaded on first construction. CastTiamat picks a left or right wave trail from the
 * projectile's horizontal direction.
 */
using System;
using UnityEngine;

public class AspectOfTiamat : Aspect
{
	private static Texture2D s_aspectIcon;

	private float m_playerDashLaunchForce;

	private float m_spellChanceToSpawnTiamat;

	private float m_weaponChanceToSpawnBuddies;

	private static GameObject m_spellProjectile;

	/// <summary>
	/// Public and static; these stay null until the first instance is constructed.
	/// </summary>
	public static Texture2D m_spellTextureLeft;

	public static Texture2D m_spellTextureRight;

	public AspectOfTiamat()
	{
		this.m_type = Aspect.AspectType.ASPECT_Tiamat;
		if (AspectOfTiamat.s_aspectIcon != null)
		{
			this.m_icon = AspectOfTiamat.s_aspectIcon;
		}
		else
		{
			this.m_icon = (UnityEngine.Resources.Load("AspectIcons/aspect_tiamat") as Texture2D);
			AspectOfTiamat.s_aspectIcon = this.m_icon;
		}
		this.m_playerDashLaunchForce = 60f;
		this.m_spellChanceToSpawnTiamat = 0.25f;
		this.m_weaponChanceToSpawnBuddies = 0.05f;
		if (AspectOfTiamat.m_spellProjectile == null)
		{
			AspectOfTiamat.m_spellProjectile = (UnityEngine.Resources.Load("CustomSpells/Spell_Tiamat") as GameObject);
		}
		if (AspectOfTiamat.m_spellTextureLeft == null)
		{
			AspectOfTiamat.m_spellTextureLeft = (UnityEngine.Resources.Load("Particle/Textures/Tiamat/TIAMAT_WavesFlipped") as Texture2D);
		}
		if (AspectOfTiamat.m_spellTextureRight == null)
		{
			AspectOfTiamat.m_spellTextureRight = (UnityEngine.Resources.Load("Particle/Textures/Tiamat/TIAMAT_Waves") as Texture2D);
		}
	}

	public override void OnDashHit(Character a_dashingCharacter, Character a_hitCharacter)
	{
		// Only enemies that are already staggered can be launched by a dash.
		if (a_dashingCharacter != null && a_hitCharacter != null && FactionManager.IsEnemy(a_dashingCharacter, a_hitCharacter) && a_hitCharacter.IsStaggered)
		{
			// The flags are set before TakeDamage so that launch-aware code, such as Shamash's
			// WeaponHit and WeaponHitDuringLaunch, sees the target as launched by the dasher.
			a_hitCharacter.WasLaunched = true;
			a_hitCharacter.WasLaunchedBy = a_dashingCharacter;
			// Zero damage and stagger; the only effect is an upward push of 60 units.
			a_hitCharacter.TakeDamage(a_dashingCharacter, DamageType.DAMAGE_GenericAspect, 0, 0, Vector3.up * this.m_playerDashLaunchForce, 0f, false, false);
			ParticleManager.SpawnTiamatPlayerWave(a_hitCharacter.transform.position);
			SoundManager.PlayOneShotAudioClip(SoundType.SOUND_TimatWave);
		}
	}

	public static void CastTiamat(SpellMovement a_spellProjectle)
	{
		if (a_spellProjectle != null && a_spellProjectle.Caster != null)
		{
			// Negative x picks the left trail; x of exactly 0 goes right.
			if (a_spellProjectle.Direction.x < 0f)
			{
				ParticleManager.SpawnLeftTiamatTrail(a_spellProjectle.gameObject, a_spellProjectle);
			}
			else
			{
				ParticleManager.SpawnRightTiamatTrail(a_spellProjectle.gameObject, a_spellProjectle);
			}
		}
	}

	public override Spell GetCustomSpell()
	{
		// 25% chance with no hit chance increase; otherwise the base class decides.
		if (UnityEngine.Random.Range(0f, 1f) <= this.m_spellChanceToSpawnTiamat)
		{
			return AspectOfTiamat.GetTiamatSpell();
		}
		return base.GetCustomSpell();
	}

	/// <summary>
	/// Static and self-loading, so it works even before any instance has run the constructor.
	/// </summary>
	public static Spell GetTiamatSpell()
	{
		if (AspectOfTiamat.m_spellProjectile == null)
		{
			AspectOfTiamat.m_spellProjectile = (UnityEngine.Resources.Load("CustomSpells/Spell_Tiamat") as GameObject);
		}
		return UnityEngine.Object.Instantiate(AspectOfTiamat.m_spellProjectile.GetComponent<Spell_Tiamat>()) as Spell_Tiamat;
	}

	public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
	{
		// 5% base chance plus the owner's hit chance increase.
		if (a_hitCharacter != null && a_owner != null && FactionManager.IsEnemy(a_owner, a_hitCharacter) && UnityEngine.Random.Range(0f, 1f) <= this.m_weaponChanceToSpawnBuddies + this.GetHitChanceIncrease(a_owner))
		{
			EnemyAI enemyAI = this.SpawnBuddies(a_owner);
			// Guards against the spawned prefab having no EnemyAI component.
			if (enemyAI != null)
			{
				enemyAI.SetAttackTarget(a_hitCharacter);
			}
		}
	}

	private EnemyAI SpawnBuddies(Character a_character)
	{
		string text = string.Empty;
		// An even pick between the mage and plain shield grunt prefabs.
		if (DravalixMath.FiftyFifty())
		{
			text = "Characters/Enemies/ShieldGruntMageTiamat";
		}
		else
		{
			text = "Characters/Enemies/ShieldGruntTiamat";
		}
		// The summon appears at the owner's position, not at the struck enemy.
		GameObject gameObject = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(text) as GameObject, a_character.transform.position, Quaternion.identity) as GameObject;
		Enemy component = gameObject.GetComponent<Enemy>();
		ParticleManager.SpawnItemPoofParticle(a_character.transform.position);
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_GruntHurt, 0.12f);
		SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BossSnailBirth);
		// Difficulty is fixed at 8; the owner's faction makes the summon an ally, and its minimap
		// icon is marked to match.
		component.DifficultyLevel = 8;
		component.Faction = a_character.Faction;
		component.MapIcon.GetComponent<MinimapIcon>().Type = MinimapIcon.IconType.ICON_Ally;
		return component.GetComponent<EnemyAI>();
	}

	public override string GetAspectNameInfo()
	{
		return Localize.String("Blessing of Tiamat");
	}

	public override string GetAspectWeaponInfo()
	{
		return Localize.String("Attacks may summon the spawn of Tiamat to aid you in battle");
	}

	public override string GetAspectSpellInfo()
	{
		return Localize.String("Spells may call forth a powerful wave");
	}

	public override string GetAspectPlayerInfo()
	{
		return Localize.String("Dashing through staggered foes launches them");
	}

	public override string GetAspectFlavorInfo()
	{
		return Localize.String("\"When the skies above were not yet named, nor earth below pronounced by name, maker Tiamat bore them all.\"");
	}

	public static Texture2D GetAspectIcon()
	{
		if (AspectOfTiamat.s_aspectIcon == null)
		{
			AspectOfTiamat.s_aspectIcon = (UnityEngine.Resources.Load("AspectIcons/aspect_tiamat") as Texture2D);
		}
		return AspectOfTiamat.s_aspectIcon;
	}
}
