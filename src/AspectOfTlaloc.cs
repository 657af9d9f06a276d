/*
 * Implements the Tlaloc aspect. A weapon hit may start or renew a hailstorm tied to the owner, a
 * spell hit may drop a small storm where the spell is, and an enemy death may leave a
 * quarter-heart pickup with a rain effect above it. The icon and both storm prefabs are loaded
 * once into statics shared across instances. The element is left at the base default,
 * ELEMENT_None.
 */
using UnityEngine;

public class AspectOfTlaloc : Aspect
{
    private const float WEAPON_RAIN_LIFETIME = 8f;
    private const int WEAPON_RAIN_DAMAGE = 20;
    private const float WEAPON_CHANCE_FOR_RAIN = 0.15f;

    private const float PLAYER_HEART_CHANCE = 0.14f;

    private const float SPELL_RAIN_LIFETIME = 8f;
    private const int SPELL_RAIN_DAMAGE = 10;
    private const float SPELL_CHANCE_FOR_STORM = 0.1f;

    /// <summary>
    /// Size handed to each new weapon storm through Initialize.
    /// </summary>
    private readonly Vector3 WEAPON_STORM_SIZE = new Vector3(24f, 14f, 2f);

    private static Texture2D s_aspectIcon;

    /// <summary>
    /// Prefabs cached on first construction. WeaponHit and SpellHit instantiate copies of them.
    /// </summary>
    private static GameObject s_weaponRain;
    private static GameObject s_spellRain;

    public AspectOfTlaloc()
    {
        m_type = AspectType.ASPECT_Tlaloc;

        if (s_aspectIcon != null)
        {
            m_icon = s_aspectIcon;
        }
        else
        {
            m_icon = Resources.Load("AspectIcons/aspect_tlaloc") as Texture2D;
            s_aspectIcon = m_icon;
        }

        if (s_weaponRain == null)
        {
            s_weaponRain = Resources.Load("AspectObjects/TlalocWeaponRain") as GameObject;
        }

        if (s_spellRain == null)
        {
            s_spellRain = Resources.Load("AspectObjects/TlalocSpellRain") as GameObject;
        }
    }

    public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
    {
        if (a_owner != null
         && a_hitCharacter != null
         && FactionManager.IsEnemy( a_owner, a_hitCharacter )
         && Random.Range(0f, 1f) <= WEAPON_CHANCE_FOR_RAIN + GetHitChanceIncrease(a_owner))
        {
            // If the owner's ailment spawn point already holds a weapon storm, its timer is reset
            // instead of a second storm being created.
            if (a_owner.AilmentParticleSpawnPoint.GetComponentInChildren<TlalocWeaponRain>() != null)
            {
                a_owner.AilmentParticleSpawnPoint.GetComponentInChildren<TlalocWeaponRain>().ResetTimer();
            }
            else
            {
                GameObject storm = UnityEngine.Object.Instantiate(s_weaponRain) as GameObject;
                TlalocWeaponRain rain = storm.GetComponent<TlalocWeaponRain>();
                // A new storm lasts 8 seconds and deals 20 times the multiplier, rounded to the
                // nearest integer, so a multiplier of 1.13 gives 22.6, which becomes 23.
                rain.Initialize(a_owner, WEAPON_RAIN_LIFETIME, Mathf.RoundToInt(WEAPON_RAIN_DAMAGE * GetDamageIncrease(a_owner)), WEAPON_STORM_SIZE);
            }
        }
    }

    public override void OnEnemyDeath(Character a_source, Character a_deadCharacter)
    {
        // The heart chance is a flat 0.14, with no hit-chance bonus added.
        if (a_source != null
         && a_deadCharacter != null
         && FactionManager.IsEnemy(a_source, a_deadCharacter)
         && Random.Range(0f, 1f) <= PLAYER_HEART_CHANCE)
        {
            Pickup pickup = LootManager.GetQuarterHeart(a_deadCharacter.collider.bounds.center, false, false);

            pickup.renderer.material.SetFloat("_Dissolve", 0f);
            pickup.DissolveIn = true;

            // The rain effect is placed 6 units above the pickup and 2.5 units to its right.
            GameObject storm = ParticleManager.SpawnTlalocPlayerRain(pickup.transform.position + Vector3.up * 6f + Vector3.right * 2.5f);
            TlalocPlayerRain tRain = storm.AddComponent<TlalocPlayerRain>();
            tRain.Initialize();
        }
    }

    public override void SpellHit(SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection)
    {
        if (a_hitObject != null)
        {
            Character character = a_hitObject.GetComponent<Character>();

            // character is null for non-character objects, which still qualify; only a hit on the
            // caster itself is excluded. The chance is 0.1 plus the caster's hit-chance bonus.
            if (a_spell != null && a_spell.Caster != null && a_spell.Caster != character && Random.Range(0f, 1f) <= SPELL_CHANCE_FOR_STORM + GetHitChanceIncrease(a_spell.Caster))
            {
                // The storm spawns at the spell's root position passed through DravalixMath.ZeroZ,
                // with no rotation.
                GameObject storm = UnityEngine.Object.Instantiate(s_spellRain, DravalixMath.ZeroZ(a_spell.transform.root.position), Quaternion.identity) as GameObject;
                TlalocSpellRain rain = storm.GetComponent<TlalocSpellRain>();
                // Spell storms receive the fixed damage of 10 without the damage multiplier,
                // unlike weapon storms.
                rain.Initialize(a_spell.Caster, SPELL_RAIN_LIFETIME, SPELL_RAIN_DAMAGE);
            }
        }
    }

    public override string GetAspectNameInfo()
    {
        return Localize.String("Blessing of Tlaloc");
    }

    public override string GetAspectWeaponInfo()
    {
        return Localize.String("Attacks may summon a hailstorm that follows you");
    }

    public override string GetAspectSpellInfo()
    {
        return Localize.String("Spells may summon a small hailstorm on contact");
    }

    public override string GetAspectPlayerInfo()
    {
        return Localize.String("Slain enemies may drop health.");
    }

    public override string GetAspectFlavorInfo()
    {
        return Localize.String("\"The high priest adorned in the flayed skin of a drowned child screamed at the sky and tlaloc screamed back.\"");
    }

    public static Texture2D GetAspectIcon()
    {
        if (s_aspectIcon == null)
        {
            s_aspectIcon = Resources.Load("AspectIcons/aspect_tlaloc") as Texture2D;
        }

        return s_aspectIcon;
    }
}
