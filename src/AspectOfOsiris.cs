/*
 * Defines an aspect with three effects. A weapon hit that will kill a non-boss enemy attaches a
 * delayed explosion counter to it. Every eighth room completion spawns a spirit. Spells gain
 * damage from the target's missing health, and a trail is spawned on cast. The room count is
 * per-instance state, while the icon is static and shared.
 */
using UnityEngine;


public class AspectOfOsiris : Aspect
{
    //OSIRIS
    private const float WEAPON_DAMAGE_PERCENTAGE = 0.5f;
    private const float WEAPON_EXPOLISION_TIME = 4.0f;
    private const float WEAPON_EXPLOSION_RADIUS = 15.0f;
    
    /// <summary>
    /// A spirit is granted whenever the running count is a multiple of this value, that is, on the
    /// 8th, 16th and later clears.
    /// </summary>
    private const int PLAYER_ROOM_CLEARS = 8;
    private static Texture2D s_aspectIcon = null;

    //spell
    private const float SPELL_DAMAGE_PERCENTAGE = 0.02f;

    
    //player
    private int m_roomCount;

	public AspectOfOsiris()
	{
        m_type = AspectType.ASPECT_Osiris;

        if (s_aspectIcon != null)
            m_icon = s_aspectIcon;
        else
        {
            m_icon = Resources.Load("AspectIcons/aspect_osiris") as Texture2D;
            s_aspectIcon = m_icon;
        }
        // The count starts at zero in each new instance, so a fresh instance needs eight more
        // clears before its first spirit.
        m_roomCount = 0;
    }

    public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
    {
        // Lethality is predicted before damage is applied: current health minus pending damage
        // must be at or below zero. For example, 30 health hit for 30 qualifies, while a hit for
        // 29 does not.
        if (a_hitCharacter != null && a_hitCharacter.IsBoss == false && a_owner != null && FactionManager.IsEnemy(a_owner, a_hitCharacter) && a_hitCharacter.CurrentHealth - a_damage <= 0)
        {
            // The counter is attached to the particle spawn point's object rather than the
            // character's root object.
            OsirisWeaponCounter counter = a_hitCharacter.AilmentParticleSpawnPoint.gameObject.AddComponent<OsirisWeaponCounter>();           

            // The explosion deals half the victim's total max health, scaled and rounded, after a
            // 4 second fuse within a 15 unit radius. For example, 200 max health with a factor of
            // 1 gives 100.
            counter.Initialize(a_owner, a_hitCharacter, WEAPON_EXPOLISION_TIME, Mathf.RoundToInt(a_hitCharacter.GetTotalMaxHealth() * WEAPON_DAMAGE_PERCENTAGE * GetDamageIncrease(a_owner)), WEAPON_EXPLOSION_RADIUS);
        }
    }

    public override void UpdateRoomCompletionCount(Character a_character)
    {
        m_roomCount++;
        if (m_roomCount % PLAYER_ROOM_CLEARS == 0)
        {
            ParticleManager.SpawnOsirisGetSpirit(a_character.collider.bounds.center);
            // The spirit drops 5 units above the character's center, while the particle plays at
            // the center.
            LootManager.GetSpirit(a_character.collider.bounds.center + Vector3.up * 5.0f, false, false);
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_ItemPoofIn);
        }
    }

    public override void SpellCast(SpellMovement a_spellProjectle)
    {
        if (a_spellProjectle != null)
        {
            ParticleManager.SpawnOsirisTrail(a_spellProjectle.gameObject);
        }
    }

    public override void SpellHit(SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection)
    {
        if (a_hitObject != null)
        {
            Character killableUnit = a_hitObject.GetComponent<Character>();
            if (killableUnit != null && a_spell != null && a_spell.Caster != null &&  FactionManager.IsEnemy(a_spell.Caster, killableUnit))
            {
                int missingHealth = killableUnit.GetTotalMaxHealth() - killableUnit.CurrentHealth;
                // For example, 500 max health and 200 current leave 300 missing; 300 times 0.02
                // adds 6 damage at a factor of 1, and an undamaged target adds nothing.
                a_damage += Mathf.RoundToInt(missingHealth * SPELL_DAMAGE_PERCENTAGE * GetDamageIncrease(a_spell.Caster));
            }
        }
    }

    public override string GetAspectNameInfo()
    {
        return Localize.String("Blessing of Osiris");
    }
    public override string GetAspectWeaponInfo()
    {
        return Localize.String("Enemies slain by your weapon will explode");
    }
    public override string GetAspectSpellInfo()
    {
        return Localize.String("Spells do increased damage to wounded enemies");
    }
    public override string GetAspectPlayerInfo()
    {
        return Localize.String("Occasionally grants a spirit on room completion");
    }
    public override string GetAspectFlavorInfo()
    {
        return Localize.String("\"Many souls enter the underworld, but only those who prove just may consort with the Lord of Silence.\"");
    }
    public static Texture2D GetAspectIcon()
    {
        if (s_aspectIcon == null)
            s_aspectIcon = Resources.Load("AspectIcons/aspect_osiris") as Texture2D;
        return s_aspectIcon;
    }
}
