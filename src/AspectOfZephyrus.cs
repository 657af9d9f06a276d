/*
 * Gives the wind aspect its spell and weapon effects, an extra jump and its text. The icon loads
 * once into a static field, which the constructor and GetAspectIcon share. SpellCast adds a trail
 * to each projectile. SpellHit pushes and staggers enemy characters, or sends dynamic objects
 * flying with no damage. WeaponHitAfterDamage sometimes knocks a living, non-boss enemy skyward.
 * HitSFX is the one sound path the spell-hit branches share.
 */
using UnityEngine;

public class AspectOfZephyrus : Aspect
{
	/// <summary>
	/// Chance of a weapon-hit launch. The roll passes when Random.Range(0,1) is at most 0.15, so
	/// about 15% of qualifying hits.
	/// </summary>
	private const float LAUNCH_PERC = 0.15f;

	/// <summary>
	/// Shared by every instance and by GetAspectIcon, so the resource is loaded once. If the load
	/// gives null, the next caller tries again.
	/// </summary>
	private static Texture2D s_aspectIcon;

	/// <summary>
	/// Strength of the push in SpellHit. Used as a signed horizontal force on characters and as the
	/// scale of the launch vector for dynamic objects.
	/// </summary>
	private float m_spellHitForwardForce;

	public AspectOfZephyrus()
	{
		m_type = AspectType.ASPECT_Zephyrus;
        m_elementType = AspectElementType.ELEMENT_Wind;

		// Reuse the icon another instance or GetAspectIcon already loaded. Otherwise load it here
		// and cache it for later callers.
		if (s_aspectIcon != null)
		{
			m_icon = s_aspectIcon;
		}
		else
		{
			m_icon = Resources.Load("AspectIcons/aspect_zephyrus") as Texture2D;
			s_aspectIcon = m_icon;
		}

        m_spellHitForwardForce = 50f;
    }

    public override void SpellCast(SpellMovement a_spellProjectle)
    {
        if (a_spellProjectle != null)
        {
            // Caster.Forward is cast to int before it is passed on with the projectile.
            ParticleManager.SpawnZephyrusTrail(a_spellProjectle.gameObject, (int)a_spellProjectle.Caster.Forward);
        }
    }

    public override void SpellHit(SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection)
    {
        if (a_hitObject != null)
        {
            Character character = a_hitObject.GetComponent<Character>();

            // Pushes only an enemy of the caster that is not a boss and does not resist outside
            // movement. A character that fails any check falls through to the DynamicObject test
            // below.
            if (character != null && a_spell != null && a_spell.Caster != null && FactionManager.IsEnemy(a_spell.Caster, character) && !character.ResistsExternalMovementForces && !character.IsBoss)
            {
                // The push follows the sign of the spell's horizontal direction. For example,
                // Direction.x = -0.7 gives Sign -1 and a ForwardForce of -50.
                character.CharacterMovement.ForwardForce = m_spellHitForwardForce * Mathf.Sign(a_spell.Direction.x);
                character.TakeStaggerDamage(a_spell.Caster, 500);
                HitSFX(a_spell);
            }
            else if (a_hitObject.CompareTag("DynamicObject") == true)
            {
                // Dynamic objects take no damage here. They are launched by adding 50 times the
                // unit vector of (direction + up) to the launch direction. For example, direction
                // (1,0,0) gives (1,1,0) normalized, which adds about (35.4, 35.4, 0).
                a_damage = 0;
                a_launchDirection = a_launchDirection + (m_spellHitForwardForce * (a_spell.Direction + Vector3.up).normalized);
                HitSFX(a_spell);
            }
        }
    }

    /// <summary>
    /// Plays the wind hit sound. For the burst and shotgun spell types (and their boomerang forms)
    /// it plays only when the roll is above 0.3, about 70% of hits. Every other spell type always
    /// plays it.
    /// </summary>
    private static void HitSFX(SpellMovement a_spell)
    {
        float rando = UnityEngine.Random.Range(0f, 1f);

        switch (a_spell.Type)
        {
            case Spell.SpellType.SPELL_Burst:
            case Spell.SpellType.SPELL_Bursterang:
                if (rando > 0.3f)
                {
                    SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ZephyrusSpell);
                }
                break;
            case Spell.SpellType.SPELL_Shotgun:
            case Spell.SpellType.SPELL_Shotgunerang:
                if (rando > 0.3f)
                {
                    SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ZephyrusSpell);
                }
                break;
            default:
                SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ZephyrusSpell);
                break;
        }
    }

    public override void WeaponHitAfterDamage(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
    {
        // The conditions short-circuit in order, so the random roll is made only after the owner,
        // target, boss, faction and health checks all pass.
        if (a_owner != null
         && a_hitCharacter != null
         && !a_hitCharacter.IsBoss
         && FactionManager.IsEnemy( a_owner, a_hitCharacter )
         && a_hitCharacter.CurrentHealth > 0
         && UnityEngine.Random.Range(0f, 1f) <= LAUNCH_PERC)
        {
            ParticleManager.SpawnZephyrusKnockupEffectEnemy(a_hitCharacter.transform.position);
            ParticleManager.SpawnZephyrusKnockupEffectPlayer(a_owner.transform.position + Vector3.up * 2f);
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ZephyrusSword);

            // The launch flags and the launcher are set before TakeDamage runs, so they are
            // already in place during that call.
            a_hitCharacter.WasLaunched = true;
            a_hitCharacter.WasLaunchedBy = a_owner;
            // The hit does zero damage and zero stagger. Its effect is the straight-up force of
            // 120, with 0.25 passed as the next argument.
            a_hitCharacter.TakeDamage(a_owner, DamageType.DAMAGE_GenericAspect, 0, 0, Vector3.up * 120f, 0.25f, false, false);

            EnemyLaunchCollider launcher = a_hitCharacter.GetComponentInChildren<EnemyLaunchCollider>();

            if (launcher != null)
            {
                // Runs only when the hit character has an EnemyLaunchCollider in its children.
                // Characters without one are still launched.
                launcher.IgnoreCollidersNoMore();
            }
        }
    }

    public override int IncreasedJumps()
    {
        // Adds one jump to whatever the base count is.
        return 1;
    }

    public override string GetAspectNameInfo()
    {
        return Localize.String("Blessing of Zephyrus");
    }

    public override string GetAspectWeaponInfo()
    {
        return Localize.String("Basic attacks may launch foes skyward");
    }

    public override string GetAspectSpellInfo()
    {
        return Localize.String("Spells push foes back and Stagger them");
    }

    public override string GetAspectPlayerInfo()
    {
        return Localize.String("Bestows an additional jump");
    }

    public override string GetAspectFlavorInfo()
    {
        return Localize.String("\"Through hatred and spite, rage and jealousy, the winds of Zephyrus blow.\"");
    }

    /// <summary>
    /// Static entry to the same cached icon as the constructor, so the icon can be fetched without
    /// creating an aspect.
    /// </summary>
    public static Texture2D GetAspectIcon()
    {
        if (s_aspectIcon == null)
        {
            s_aspectIcon = Resources.Load("AspectIcons/aspect_zephyrus") as Texture2D;
        }

        return s_aspectIcon;
    }
}
