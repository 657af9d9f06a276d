/*
 * Defines an aspect that raises outgoing damage in steps of missing health. It gives weapon hits
 * on enemies a chance to buff the attacker and spell hits a chance to madden the target. A player
 * effect is added on equip and removed on unequip. The icon is a static field shared by all
 * instances.
 */
using UnityEngine;

public class AspectOfLyssa : Aspect
{
    private static Texture2D s_aspectIcon = null;

    //Lyssa
    private float m_playerDamagePercBoost;//5% for every 25 of health lost   
    private float m_weaponChanceToBuff;  
    /// <summary>
    /// This is a 70% base chance plus the caster's hit-chance increase; a total of 1 or more makes
    /// madness certain on every enemy spell hit.
    /// </summary>
    private float m_spellChanceToMad;
    /// <summary>
    /// Duration passed to GiveMadEffect on each successful roll.
    /// </summary>
    private float m_spellMadTime;

    public AspectOfLyssa()
    {
        m_type = AspectType.ASPECT_Lyssa;
        if (s_aspectIcon != null)
            m_icon = s_aspectIcon;
        else
        {
            m_icon = Resources.Load("AspectIcons/aspect_lyssa") as Texture2D;
            s_aspectIcon = m_icon;
        }
        m_playerDamagePercBoost = 0.05f;
        m_weaponChanceToBuff = 0.50f;
        m_spellChanceToMad = 0.70f;
        m_spellMadTime = 10.0f;
    }
    public override void DamageBuff(Character a_character, int a_baseDamage, ref int a_damage)
    {
        if (a_character != null)
        {
            // Missing health is an int divided by 25, so only whole steps count. For example, max
            // 200 and current 140 leave 60 missing, giving 2 steps and 0.10, so a base of 80 gains
            // 8; at 24 missing there is no bonus.
            float incAmount = ((a_character.GetTotalMaxHealth() - a_character.CurrentHealth) / 25) * m_playerDamagePercBoost;
            // The bonus comes from the base damage, not the already modified damage, so other
            // buffs do not compound it.
            a_damage += Mathf.RoundToInt(a_baseDamage * incAmount);
        }
    }
    public override void OnPlayerEquip(Character a_character)
    {
        if (a_character != null)
        {
            a_character.GiveLyssaPlayerEffect();
            SoundManager.PlayOneShotAudioClip(SoundType.SOUnD_LyssaBody);
        }
    }
    public override void OnPlayerUnEquip(Character a_character)
    {
        if (a_character != null)
        {
            // This undoes the effect given in OnPlayerEquip; the two calls must stay paired, or
            // the player keeps the effect after unequipping.
            a_character.RemoveLyssaPlayerEffect();
        }
    }
    public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
    {
        if (a_owner != null && a_hitCharacter != null && FactionManager.IsEnemy(a_owner, a_hitCharacter) && Random.Range(0.0f, 1.0f) <= (m_weaponChanceToBuff + GetHitChanceIncrease(a_owner)))
        {
            // The buff goes to the attacker, not to the enemy that was hit.
            a_owner.GiveLyssaPlayerBuff();
        }
    }
    public override void SpellHit(SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection)
    {
        if (a_hitObject != null)
        {
            Character killableUnit = a_hitObject.GetComponent<Character>();
            if (killableUnit != null && a_spell != null && a_spell.Caster != null && FactionManager.IsEnemy(a_spell.Caster, killableUnit)
                && Random.Range(0.0f, 1.0f) <= (m_spellChanceToMad + GetHitChanceIncrease(a_spell.Caster)))
            {
                killableUnit.GiveMadEffect(m_spellMadTime);
            }
        }
    }
    public override string GetAspectNameInfo()
    {
        return Localize.String("Blessing of Lyssa");
    }
    public override string GetAspectWeaponInfo()
    {
        return Localize.String("Attacks raise attack and movement speeds");
    }
    public override string GetAspectSpellInfo()
    {
        return Localize.String("Spells can madden foes into harmimg themselves");
    }
    public override string GetAspectPlayerInfo()
    {
        return Localize.String("Gain bonus damage equal to health lost");
    }
    public override string GetAspectFlavorInfo()
    {
        return Localize.String("\"The only salvation from madness is in its embrace.\"");
    }
    public static Texture2D GetAspectIcon()
    {
        if (s_aspectIcon == null)
            s_aspectIcon = Resources.Load("AspectIcons/aspect_lyssa") as Texture2D;
        return s_aspectIcon;
    }
}
