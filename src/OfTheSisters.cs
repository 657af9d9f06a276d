using UnityEngine;

/// <summary>
/// On hits against enemies, may drop a friendly egg hatching a fly or a poison cloud.
/// </summary>
public class OfTheSisters : WeaponAttachment
{
    /// <summary>
    /// A roll at or below 0.07, so about seven hits in a hundred spawn an egg.
    /// </summary>
    private const float CHANCE_TO_SPAWN             = 0.07f;
    /// <summary>
    /// Egg prefabs are static and loaded once, shared by every instance.
    /// </summary>
    private static GameObject s_flyEgg;
    private static GameObject s_poisonEgg;

    private static Texture2D s_spiritIcon;

    //Constructor that sets values to default
    public OfTheSisters() : base()
    {
        m_type          = AttachmentType.ATTACHMENT_TheSisters;
        m_fix           = AttachmentFix.FIX_Suf;

        m_innerColor    = new Color( 1.0f, 0.5f, 0.5f, 1.0f );
        m_outerColor    = new Color( 0.35f, 0.0f, 0.4f, 1.0f );

        if (s_flyEgg == null)
        {
            s_flyEgg = Resources.Load<GameObject>( "CustomSpells/SisterEgg" );
        }

        if (s_poisonEgg == null)
        {
            s_poisonEgg = Resources.Load<GameObject>( "CustomSpells/SisterEggPoison" );
        }

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "sisters" );
        }
        
        m_spiritIcon    = s_spiritIcon;
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a prefix
    /// </summary>
    /// <returns>A string for the prefix of the weapon</returns>
    public override string GetPrefix()
    {
        return Localize.String( "Sisters " );
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a suffix
    /// </summary>
    /// <returns>A string for the suffix of the weapon</returns>
    public override string GetSuffix()
    {
        return Localize.String( " of The Sisters" );
    }

    /// <summary>
    /// Gets the description of the spirit
    /// </summary>
    /// <returns>A string containing the description of the spirit</returns>
    public override string GetDescription()
    {
        return Localize.String( "Chance on weapon or spell hits to drop an egg spawning either a friendly fly or a friendly poison cloud" );
    }

    /// <summary>
    /// Gets the string for a short description of what the spirit will be doing
    /// </summary>
    /// <returns>A string containing the short description</returns>
    public override string GetShortDescription()
    {
        return Localize.String( "Your stomach hurts." );
    }

    /// <summary>
    /// Static so the icon can be fetched without an instance; it fills the same cache the
    /// constructor uses.
    /// </summary>
    public static Texture2D GetIcon()
    {
        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "sisters" );
        }

        return s_spiritIcon;
    }

    public override void OnWeaponHit(Character a_source, Character a_hitCharacter)
    {
        // The null checks run before IsEnemy, and the random roll runs only once the target is a
        // hostile character.
        if (a_source != null &&
            a_hitCharacter != null &&
            FactionManager.IsEnemy(a_source, a_hitCharacter) &&
            Random.Range(0.0f, 1.0f) <= CHANCE_TO_SPAWN)
        {
            GameObject egg = null;
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BossSnailBirth);

            // Even split between the fly egg and the poison egg.
            if (DravalixMath.FiftyFifty())
            {
                egg = GameObject.Instantiate(s_flyEgg, a_hitCharacter.collider.bounds.center, Quaternion.identity) as GameObject;
                // This extra sound plays only on weapon hits, not in OnSpellHit.
                SoundManager.PlayOneShotAudioClip(SoundType.SOUND_FlyHurt, 0.12f);
            }
            else
            {
                egg = GameObject.Instantiate(s_poisonEgg, a_hitCharacter.collider.bounds.center, Quaternion.identity) as GameObject;
            }

            // Eggs are tinted white, like converted flies in OfTheTaskmaster, to mark them
            // friendly.
            egg.renderer.material.SetColor("_Color", Color.white);
            egg.GetComponent<Egg>().EggFaction = FactionManager.Faction.FACTION_Friendly;
            // A 0.5 second hatch timer so the ally appears almost at once.
            egg.GetComponent<Egg>().m_hatchTimer = 0.5f;

            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_EggBreak);
        }
    }

    /// <summary>
    /// Same as OnWeaponHit, without the fly sound.
    /// </summary>
    public override void OnSpellHit(Character a_source, Character a_hitCharacter)
    {
        if (a_source != null &&
            a_hitCharacter != null &&
            FactionManager.IsEnemy(a_source, a_hitCharacter) &&
            Random.Range(0.0f, 1.0f) <= CHANCE_TO_SPAWN)
        {
            GameObject egg = null;
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_BossSnailBirth);

            if (DravalixMath.FiftyFifty())
            {
                egg = GameObject.Instantiate(s_flyEgg, a_hitCharacter.collider.bounds.center, Quaternion.identity) as GameObject;
            }
            else
            {
                egg = GameObject.Instantiate(s_poisonEgg, a_hitCharacter.collider.bounds.center, Quaternion.identity) as GameObject;
            }
            
            egg.renderer.material.SetColor("_Color", Color.white);
            egg.GetComponent<Egg>().EggFaction = FactionManager.Faction.FACTION_Friendly;
            egg.GetComponent<Egg>().m_hatchTimer = 0.5f;

            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_EggBreak);
        }
    }
}
