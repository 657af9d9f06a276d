/*
 * Implements the fire aspect. A spell ending explodes where it is, a weapon hit may set a fire
 * damage-over-time on a foe, and PlayerHit sets off a larger blast centred on the hit character
 * that damages that character's enemies. Chances and damage are scaled through the base class's
 * buff helpers. The icon is loaded once into a static that every instance and GetAspectIcon share.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AspectOfAgni : Aspect
{
    //---- Constants ----//
    private const float AGNI_SPELL_DAMAGE_PERCENTAGE = 0.5f;

    //---- Static Variables ----//
    private static Texture2D s_aspectIcon;

    //---- Private Variables ----//
    private float m_spellHitExplosionRadius;

    /// <summary>
    /// Base chance per weapon hit, to which GetHitChanceIncrease is added before the roll.
    /// </summary>
    private float m_weaponHitDOTChance;
    private float m_weaponHitDOTTime;
    private float m_weaponHitDOTRate;
    private int m_weaponHitDOTDamage;

    private float m_playerHitExplosionRadius;
    private int m_playerHitExplosionDamage;

    /// <summary>
    /// Scratch list for one spell explosion. It stops a character with several colliders in the
    /// sphere from being damaged more than once, and it is cleared after each explosion.
    /// </summary>
    private List<Character> m_hitCharacters;

    //---- Public Methods ----//
    public AspectOfAgni()
    {
        m_type = AspectType.ASPECT_Agni;
        m_elementType = AspectElementType.ELEMENT_Fire;

        // The static cache lets later instances reuse the icon without another Resources.Load.
        if (s_aspectIcon != null)
        {
            m_icon = s_aspectIcon;
        }
        else
        {
            m_icon = Resources.Load(ASPECT_ICON_PATH + "agni") as Texture2D;
            s_aspectIcon = m_icon;
        }

        m_spellHitExplosionRadius = 7.2f;
        m_weaponHitDOTChance = 0.25f;
        m_weaponHitDOTTime = 3.0f;
        m_weaponHitDOTRate = 0.1f;
        m_weaponHitDOTDamage = 25;
        m_playerHitExplosionRadius = 15f;
        m_playerHitExplosionDamage = 800;

        m_hitCharacters = new List<Character>();
    }

    public override void SpellDestroyed(SpellMovement a_spell, Character a_character)
    {
        Vector3 _position = a_spell.transform.position;

        SoundManager.PlayOneShotAudioClip(SoundType.SOUND_AgniExplosion);

        ParticleManager.SpawnTameAgniExplosionParticle(_position);

        Collider[] _cols = Physics.OverlapSphere(_position, m_spellHitExplosionRadius);

        foreach (Collider _col in _cols)
        {
            Character _char = _col.GetComponent<Character>();

            if ((_char != null) && (a_spell != null) && (a_spell.Caster != null) && FactionManager.IsEnemy(a_spell.Caster, _char) && (!m_hitCharacters.Contains(_char)))
            {
                m_hitCharacters.Add(_char);
                // Damage is half the caster's total spell power times the damage multiplier,
                // rounded up. For example, power 75 with multiplier 1 gives ceil(37.5) = 38.
                _char.TakeDamage(a_spell.Caster, DamageType.DAMAGE_GenericAspect, Mathf.CeilToInt(a_spell.Caster.GetTotalSpellPower() * GetDamageIncrease(a_spell.Caster) * AGNI_SPELL_DAMAGE_PERCENTAGE), 0, Vector3.zero, 0.25f, true, true);
            }
        }

        if(m_hitCharacters != null)
        {
            m_hitCharacters.Clear();
        }
    }

    public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
    {
        // Targets already flagged with a DOT are skipped, so this effect is not laid over one. The
        // roll uses <= against base plus bonus, so a total of 1 or more always applies.
        if ((a_hitCharacter != null) && (a_owner != null) && FactionManager.IsEnemy(a_owner, a_hitCharacter) && (!a_hitCharacter.EffectedByDOT) && (UnityEngine.Random.Range(0f, 1f) <= m_weaponHitDOTChance + GetHitChanceIncrease(a_owner)))
        {
            // Per-tick damage is 25 times the multiplier, rounded up, so a multiplier of 1.2 gives
            // 30.
            a_hitCharacter.GiveFireDOTEffect(false, m_weaponHitDOTTime, m_weaponHitDOTRate, Mathf.CeilToInt(m_weaponHitDOTDamage * GetDamageIncrease(a_owner)));
        }
    }

    public override void PlayerHit(Character a_hitCharacter)
    {
        if (a_hitCharacter != null)
        {
            // The blast centres on the character controller's bounds. With the hit character as
            // source, each enemy in the 15-unit sphere takes 800 times the multiplier, rounded up.
            Vector3 _position = a_hitCharacter.CharacterMovement.Controller.bounds.center;

            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_AgniExplosion);

            ParticleManager.SpawnAgniExplosionParticle(_position);

            Collider[] _cols = Physics.OverlapSphere(_position, m_playerHitExplosionRadius);

            foreach (Collider _col in _cols)
            {
                Character _char = _col.GetComponent<Character>();

                if ((_char != null) && FactionManager.IsEnemy(a_hitCharacter, _char))
                {
                    _char.TakeDamage(a_hitCharacter, DamageType.DAMAGE_GenericAspect, Mathf.CeilToInt(m_playerHitExplosionDamage * GetDamageIncrease(a_hitCharacter)), 0, Vector3.zero, 0.25f, true, true);
                }
            }
        }
    }

    public override string GetAspectNameInfo()
    {
        return Localize.String("Blessing of Agni");
    }

    public override string GetAspectWeaponInfo()
    {
        return Localize.String("attacks may set foes ablaze");
    }

    public override string GetAspectSpellInfo()
    {
        return Localize.String("Spells explode on impact");
    }

    public override string GetAspectPlayerInfo()
    {
        return Localize.String("Causes explosions when hit");
    }

    public override string GetAspectFlavorInfo()
    {
        return Localize.String("\"With an effortless roar Agni washed the world in flames, leaving only blackness in his wake.\"");
    }

    /// <summary>
    /// Returns the shared icon without needing an instance, loading it on first use.
    /// </summary>
    public static Texture2D GetAspectIcon()
    {
        if (s_aspectIcon == null)
        {
            s_aspectIcon = Resources.Load(ASPECT_ICON_PATH + "agni") as Texture2D;
        }

        return s_aspectIcon;
    }
}
