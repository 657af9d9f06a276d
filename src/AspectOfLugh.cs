/*
 * Defines an aspect with three effects. An enemy weapon hit may fire a spear from the struck enemy
 * toward another visible enemy nearby. Dashing through enemies deals melee damage. Spell damage
 * grows with how long the projectile has been flying. The spear prefab and the icon are static,
 * loaded on first construction and shared; ReplaceDashWithComboFive and the spell trail are simple
 * hooks.
 */
using UnityEngine;

public class AspectOfLugh : Aspect
{
    //on hit times
    private const float PLAYER_CHANCE_FOR_SPEAR = 0.15f;
    private const float PLAYER_SEARCH_RADIUS = 25f;

    //spell Base Time
    private const float SPELL_TIME_BASE = 2.0f;

    private static Texture2D s_aspectIcon = null;
    /// <summary>
    /// The prefab's Spell component supplies both the projectile template and the spell data that
    /// every spear is initialized with.
    /// </summary>
    private static GameObject s_playerProjectile = null;

    public AspectOfLugh()
    {
        m_type = AspectType.ASPECT_Lugh;
        if (s_aspectIcon != null)
            m_icon = s_aspectIcon;
        else
        {
            m_icon = Resources.Load("AspectIcons/aspect_lugh") as Texture2D;
            s_aspectIcon = m_icon;
        }
        if( s_playerProjectile == null)
        {
            s_playerProjectile = Resources.Load("CustomSpells/Spell_LughSpear") as GameObject;
        }
    }
    public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
    {
        if(a_owner != null && a_hitCharacter != null 
            && FactionManager.IsEnemy(a_owner, a_hitCharacter) && Random.Range(0.0f, 1.0f) <= (PLAYER_CHANCE_FOR_SPEAR + GetHitChanceIncrease(a_owner)))
        {            
            // The search covers a 25 unit sphere around the struck enemy's collider center.
            // Shuffling the results makes the chosen target random among candidates rather than
            // following physics query order.
            Collider[] hitList = Physics.OverlapSphere(a_hitCharacter.collider.bounds.center, PLAYER_SEARCH_RADIUS);
            hitList.Shuffle<Collider>();
            for (int i = 0; i < hitList.Length; i++)
            {

                Character killableUnit = hitList[i].GetComponent<Character>();

                // The struck enemy itself, colliders without a Character, and characters that are
                // not enemies of the owner are all skipped.
                if (killableUnit != null && killableUnit != a_hitCharacter &&
                    FactionManager.IsEnemy(a_owner, killableUnit))
                {                    
                    // The ray runs from the struck enemy toward the candidate, limited to the
                    // distance between them, and collects every collider along that line.
                    RaycastHit[] results = Physics.RaycastAll(a_hitCharacter.collider.bounds.center, (killableUnit.collider.bounds.center - a_hitCharacter.collider.bounds.center).normalized, Vector3.Distance(a_hitCharacter.collider.bounds.center, killableUnit.collider.bounds.center));

                    bool isCharacterVisible = true;
                    for (int j = 0; j < results.Length; j++)
                    {
                        // Only a collider tagged Seasonal or OneWay, or whose tag contains
                        // Boundary, blocks sight; other colliders on the line, such as characters,
                        // do not.
                        if (results[j].collider.CompareTag("Seasonal") || results[j].collider.CompareTag("OneWay") || results[j].collider.tag.Contains("Boundary"))
                        {
                            isCharacterVisible = false;
                            break;
                        }                        
                    }
                    if (isCharacterVisible == true)
                    {
                        Vector3 directionToTarget = (killableUnit.collider.bounds.center - a_hitCharacter.collider.bounds.center).normalized;
                        // The look rotation is combined with the template projectile's own
                        // rotation so the model keeps its authored orientation along the new
                        // direction.
                        GameObject spell = Object.Instantiate(s_playerProjectile.GetComponent<Spell>().Projectile, a_hitCharacter.collider.bounds.center, Quaternion.LookRotation(directionToTarget) * s_playerProjectile.GetComponent<Spell>().Projectile.transform.rotation) as GameObject;
                        // A look rotation straight up or down is degenerate with the default up
                        // vector. Those exact directions get an extra turn about the world X axis,
                        // signed by the struck character's facing cast to int.
                        if (directionToTarget.Equals(Vector3.up))
                        {
                            spell.transform.Rotate(Vector3.right, -90 * (int)a_hitCharacter.Forward, Space.World);
                        }
                        else if (directionToTarget.Equals(Vector3.down))
                        {
                            spell.transform.Rotate(Vector3.right, 90 * (int)a_hitCharacter.Forward, Space.World);
                        }
                        if (spell.GetComponent<SpellMovement>() != null)
                        {
                            spell.GetComponent<SpellMovement>().InitializeProjectile(a_owner, Spell.SpellType.Spell_LughSpear, directionToTarget, s_playerProjectile.GetComponent<Spell>().Projectile, s_playerProjectile.GetComponent<Spell>(), a_hitCharacter);
                        }
                        else
                        {
                            // A spawned object without SpellMovement cannot be initialized, so it
                            // is destroyed instead of being left in the scene.
                            Object.Destroy(spell);
                        }
                        // At most one spear fires per hit, because the loop stops at the first
                        // visible target.
                        break;
                    }
                }
            }
        }
    }
    public override void OnDashHit(Character a_dashingCharacter, Character a_hitCharacter)
    {
        if( a_dashingCharacter != null && a_hitCharacter != null && FactionManager.IsEnemy(a_dashingCharacter, a_hitCharacter))
        {
            // Damage is total melee power times GetDamageIncrease, rounded; for example, power 40
            // with a factor of 1.25 gives 50.
            a_dashingCharacter.DealMeleeDamage(a_hitCharacter, DamageType.DAMAGE_Melee, Mathf.RoundToInt(a_dashingCharacter.GetTotalMeleePower() * GetDamageIncrease(a_dashingCharacter)), 0, Vector3.zero, 0.25f);
            ParticleManager.SpawnLughHitParticle(a_hitCharacter.collider.bounds.center);
        }
    }
    public override bool ReplaceDashWithComboFive()
    {
        return true;
    }
    public override void SpellCast(SpellMovement a_spellProjectle)
    {
        if (a_spellProjectle != null)
        {
            ParticleManager.SpawnLughSpellTrail(a_spellProjectle.gameObject);
        }
    }
    public override void SpellHit(SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection)
    {
        if (a_hitObject != null)
        {
            Character killableUnit = a_hitObject.GetComponent<Character>();
            if (killableUnit != null && a_spell != null && a_spell.Caster != null && FactionManager.IsEnemy(a_spell.Caster, killableUnit))
            {
                // Flight time is measured against realtimeSinceStartup, so it must be compared
                // with a TimeAtStart taken from the same clock.
                float lifeTime = Time.realtimeSinceStartup - a_spell.TimeAtStart;
                // The bonus is damage times flight time over 2 seconds, capped at the damage
                // itself, so damage at most doubles. For example, 100 damage after 1 second gains
                // 50 and becomes 150, while after 3 seconds the 150 bonus is capped at 100, giving
                // 200.
                a_damage += Mathf.RoundToInt(Mathf.Min(a_damage, (lifeTime / SPELL_TIME_BASE) * 1.0f * a_damage));
            }
        }
    }
    public override string GetAspectNameInfo()
    {
        return Localize.String("Blessing of Lugh");
    }
    public override string GetAspectWeaponInfo()
    {
        return Localize.String("attacks may launch spears at nearby enemies");
    }
    public override string GetAspectSpellInfo()
    {
        return Localize.String("Spells do increased damage based on their travel time");
    }
    public override string GetAspectPlayerInfo()
    {
        return Localize.String("Attacks foes that you dash through");
    }
    public override string GetAspectFlavorInfo()
    {
        return Localize.String("\"With a single shot from his sling lugh drove the evil eye straight through the cursed skull that bore it.\"");
    }
    public static Texture2D GetAspectIcon()
    {
        if (s_aspectIcon == null)
            s_aspectIcon = Resources.Load("AspectIcons/aspect_lugh") as Texture2D;
        return s_aspectIcon;
    }
}
