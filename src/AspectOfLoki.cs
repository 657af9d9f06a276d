/*
 * Defines an aspect that gives each enemy weapon hit a chance to attach an earthquake component to
 * the attacker. It marks spells as bouncing with a lifetime increase and flags increased dash
 * length and speed. The icon is a static field loaded on first need and shared by all instances.
 */
using UnityEngine;

public class AspectOfLoki : Aspect
{
    //earthquake
    private const float QUAKE_DURATION = 1f;
    private const float QUAKE_RADIUS = 20f;
    private const float QUAKE_INTENSITY = 2f;
    /// <summary>
    /// The four quake constants go unchanged to LokiBreathEffect.Initialize in the order duration,
    /// stagger rate, intensity, radius.
    /// </summary>
    private const float STAGGER_RATE = 2.5f;

    //projectile lifetime increase
    private const float SPELL_LIFETIME_INCREASE = 1.5f;
    private static Texture2D s_aspectIcon = null;

    /// <summary>
    /// This is a 10% base chance; the owner's GetHitChanceIncrease is added on top, so a bonus of
    /// 0.05 gives 0.15.
    /// </summary>
    private float m_weaponHitQuakeChance;

    public AspectOfLoki()
    {
        m_type = AspectType.ASPECT_Loki;
        m_elementType = AspectElementType.ELEMENT_Chaos;
        if (s_aspectIcon != null)
            m_icon = s_aspectIcon;
        else
        {
            m_icon = Resources.Load("AspectIcons/aspect_loki") as Texture2D;
            s_aspectIcon = m_icon;
        }
        m_weaponHitQuakeChance = 0.10f;
    }
    public override void SpellCast(SpellMovement a_spellProjectle)
    {
        if (a_spellProjectle != null)
        {
            ParticleManager.SpawnChaosTrail(a_spellProjectle.gameObject);
        }
    }
    public override bool Bounces()
    {
        return true;
    }
    public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
    {
        if (a_hitCharacter != null && a_owner != null && FactionManager.IsEnemy(a_owner, a_hitCharacter))
        {
            if (Random.Range(0.0f, 1.0f) <= (m_weaponHitQuakeChance + GetHitChanceIncrease(a_owner)))
            {
                // Each successful roll adds a new component to the owner rather than reusing one,
                // so hits in quick succession can leave several effects running at once.
                LokiBreathEffect breath = a_owner.gameObject.AddComponent<LokiBreathEffect>();
                breath.Initialize(a_owner, QUAKE_DURATION, STAGGER_RATE, QUAKE_INTENSITY, QUAKE_RADIUS);
            }
        }
    }
    public override bool IncreasedDashLength()
    {
        return true;
    }
    public override bool IncreasedDashSpeed()
    {
        return true;
    }
    public override float IncreasedLifetime()
    {
        // Returns the constant 1.5 for every caller, independent of the spell.
        return SPELL_LIFETIME_INCREASE;
    }
    public override string GetAspectNameInfo()
    {
        return Localize.String("Blessing of Loki");
    }
    public override string GetAspectWeaponInfo()
    {
        return Localize.String("Attacks can cause a localized earthquake");
    }
    public override string GetAspectSpellInfo()
    {
        return Localize.String("Spells last longer and bounce off of surfaces");
    }
    public override string GetAspectPlayerInfo()
    {
        return Localize.String("Bestows increased dash length");
    }
    public override string GetAspectFlavorInfo()
    {
        return Localize.String("\"Bale and Hatred, I bring to the Gods!\"");
    }
    public static Texture2D GetAspectIcon()
    {
        if (s_aspectIcon == null)
            s_aspectIcon = Resources.Load("AspectIcons/aspect_loki") as Texture2D;
        return s_aspectIcon;
    }
}
