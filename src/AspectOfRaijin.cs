/*
 * Defines an aspect with three effects. Dashing through enemies deals fixed stagger damage with a
 * lightning effect. Weapon and spell hits on enemies each have a chance to spawn a chain object,
 * initialized with the caster, the struck enemy and scaled damage. The chain prefab and the icon
 * are static, loaded on first construction and shared by all instances.
 */
using UnityEngine;
public class AspectOfRaijin : Aspect
{
    private static Texture2D s_aspectIcon = null;
    //Raijin
    private int m_playerDashStaggerDamage;

    private float m_weaponChainChance;//percent of attack chaining
    private int m_weaponChainDamage;

    private float m_spellChainChance;//percent of attack chaining
    private int m_spellChainDamage;
    private static GameObject s_chainObject = null;
    
    public AspectOfRaijin()
	{
        m_type = AspectType.ASPECT_Raijin;
        if (s_aspectIcon != null)
            m_icon = s_aspectIcon;
        else
        {
            m_icon = Resources.Load("AspectIcons/aspect_raijin") as Texture2D;
            s_aspectIcon = m_icon;
        }
        // These values are per instance: 500 stagger, 10% base chain chances, and 200 weapon and
        // 150 spell chain damage before scaling.
        m_playerDashStaggerDamage = 500;
        m_weaponChainChance = 0.10f;
        m_weaponChainDamage = 200;

        m_spellChainChance = 0.10f;
        m_spellChainDamage = 150;
        if(s_chainObject == null)
        {
            s_chainObject = Resources.Load("AspectObjects/RaijinChain") as GameObject;
        }
    }
    public override void OnDashHit(Character a_dashingCharacter, Character a_hitCharacter)
    {
        if (a_dashingCharacter != null && a_hitCharacter != null && FactionManager.IsEnemy(a_dashingCharacter, a_hitCharacter))
        {
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_RaiginBody);
            // Dash stagger is fixed and is not scaled by GetDamageIncrease, unlike the chain
            // damage below.
            a_hitCharacter.TakeStaggerDamage(a_dashingCharacter, m_playerDashStaggerDamage);
            ParticleManager.SpawnRaijinLightning(a_hitCharacter.AilmentParticleSpawnPoint.position, a_hitCharacter.gameObject);
        }
    }
    public override void WeaponHit(Character a_hitCharacter, Character a_owner, int a_baseDamage, ref int a_damage)
    {
        if (a_owner != null && a_hitCharacter != null && FactionManager.IsEnemy(a_owner, a_hitCharacter) && Random.Range(0.0f, 1.0f) <= (m_weaponChainChance + GetHitChanceIncrease(a_owner)))
        {
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_RaijinZap);
            // The chain object spawns at the struck enemy's position, and its RaijinChain
            // component receives the owner, the first target and the damage.
            RaijinChain lightning = (Object.Instantiate(s_chainObject, a_hitCharacter.transform.position, Quaternion.identity) as GameObject).GetComponent<RaijinChain>();
            // CeilToInt rounds up, so a factor of 1.1 gives 220 exactly, and for spells a factor
            // of 1.05 turns 157.5 into 158.
            lightning.Initialize(a_owner, a_hitCharacter, Mathf.CeilToInt(m_weaponChainDamage * GetDamageIncrease(a_owner)));
        }
    }
    public override void SpellHit(SpellMovement a_spell, GameObject a_hitObject, ref int a_damage, ref int a_staggerDamage, ref Vector3 a_launchDirection)
    {
        if (a_hitObject != null)
        {
            Character killableUnit = a_hitObject.GetComponent<Character>();
            if (a_spell != null && a_spell.Caster != null && killableUnit != null && FactionManager.IsEnemy(a_spell.Caster, killableUnit) && Random.Range(0.0f, 1.0f) <= (m_spellChainChance + GetHitChanceIncrease(a_spell.Caster)))
            {
                SoundManager.PlayOneShotAudioClip(SoundType.SOUND_RaijinZap);
                // This path instantiates at the world origin; only the Initialize arguments tie
                // the chain to the struck unit.
                RaijinChain lightning = (Object.Instantiate(s_chainObject, Vector3.zero, Quaternion.identity) as GameObject).GetComponent<RaijinChain>();
                lightning.Initialize(a_spell.Caster, killableUnit, Mathf.CeilToInt(m_spellChainDamage * GetDamageIncrease(a_spell.Caster)));
            }
        }
    }
    public override string GetAspectNameInfo()
    {
        return Localize.String("Blessing of Raijin");
    }
    public override string GetAspectWeaponInfo()
    {
        return Localize.String("Attacks may summon chain lightning");
    }
    public override string GetAspectSpellInfo()
    {
        return Localize.String("Spells may summon chain lightning");
    }
    public override string GetAspectPlayerInfo()
    {
        return Localize.String("Dashing through foes deals stagger damage");
    }
    public override string GetAspectFlavorInfo()
    {
        return Localize.String("\"He who is struck by the lightning doesn't hear the thunder.\"");
    }
    public static Texture2D GetAspectIcon()
    {
        // Loading the icon lazily here lets callers get it without constructing an instance, and
        // it fills the same cache the constructor uses.
        if (s_aspectIcon == null)
            s_aspectIcon = Resources.Load("AspectIcons/aspect_raijin") as Texture2D;
        return s_aspectIcon;
    }
}
