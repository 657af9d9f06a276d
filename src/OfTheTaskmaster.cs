using UnityEngine;

/// <summary>
/// On weapon or spell hits, may turn a hostile fly to the player's side.
/// </summary>
public class OfTheTaskmaster : WeaponAttachment
{
    /// <summary>
    /// A roll of Random.Range(0,1) at or below 0.1 converts, so about one hit in ten.
    /// </summary>
    private const float CHANCE_TO_CONVERT       = 0.1f;

    private static Texture2D s_spiritIcon;

    //Constructor that sets values to default
    public OfTheTaskmaster() : base()
    {
        m_type          = AttachmentType.ATTACHMENT_TheTaskmaster;
        m_fix           = AttachmentFix.FIX_Suf;

        m_innerColor    = new Color( 1.0f, 0.0f, 0.5f, 1.0f );
        m_outerColor    = new Color( 0.3f, 0.3f, 0.3f, 1.0f );

        if (s_spiritIcon == null)
        {
            s_spiritIcon = Resources.Load<Texture2D>( ICON_PATH + "taskmaster" );
        }

        m_spiritIcon    = s_spiritIcon;
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a prefix
    /// </summary>
    /// <returns>A string for the prefix of the weapon</returns>
    public override string GetPrefix()
    {
        return Localize.String( "Taskmaster's " );
    }

    /// <summary>
    /// Gets the string for how the weapon's name will be affected as a suffix
    /// </summary>
    /// <returns>A string for the suffix of the weapon</returns>
    public override string GetSuffix()
    {
        return Localize.String( " of The Taskmaster" );
    }

    /// <summary>
    /// Gets the description of the spirit
    /// </summary>
    /// <returns>A string containing the description of the spirit</returns>
    public override string GetDescription()
    {
        return Localize.String( "Chance On Weapon and Spell Hits To Convert Flies To Fight On Your Side" );
    }

    /// <summary>
    /// Gets the string for a short description of what the spirit will be doing
    /// </summary>
    /// <returns>A string containing the short description</returns>
    public override string GetShortDescription()
    {
        return Localize.String( "Tame flies" );
    }

    /// <summary>
    /// Same body as OnSpellHit; a change to one should be made to both.
    /// </summary>
    public override void OnWeaponHit(Character a_source, Character a_hitCharacter)
    {
        if (a_hitCharacter != null)
        {
            // Only Fly and SpitFly can convert; the cast to Enemy below relies on these types
            // deriving from Enemy.
            if (a_hitCharacter is Fly || a_hitCharacter is SpitFly)
            {
                // The IsEnemy check means a fly already converted cannot be converted again.
                if (Random.Range(0.0f, 1.0f) <= CHANCE_TO_CONVERT &&
                    FactionManager.IsEnemy(a_source, a_hitCharacter))
                {
                    a_hitCharacter.Faction = FactionManager.Faction.FACTION_Friendly;
                    // Minimap icon is switched to ally alongside the faction change so the map
                    // matches.
                    a_hitCharacter.MapIcon.GetComponent<MinimapIcon>().Type = MinimapIcon.IconType.ICON_Ally;
                    (a_hitCharacter as Enemy).DifficultyLevel = 8;

                    //Signal the poof particle
                    ParticleManager.SpawnItemPoofParticle(a_hitCharacter.collider.bounds.center);

                    //Color the flies white to indidicate an ally
                    a_hitCharacter.transform.FindChild("Renderer").renderer.material.SetColor("_PrimaryColor",   Color.white);
                    a_hitCharacter.transform.FindChild("Renderer").renderer.material.SetColor("_SecondaryColor", Color.white);
                    // The outline is set to green while primary and secondary go white.
                    a_hitCharacter.transform.FindChild("Renderer").renderer.material.SetColor("_OutlineColor",   new Color(0.0f, 0.5803922f, 0.0f));
                    // Clears the target picked while hostile so the fly stops chasing the player.
                    a_hitCharacter.GetComponent<EnemyAI>().ClearTarget();

                    //Remove the fire if the flies have it
                    if (a_hitCharacter.GetComponentInChildren<Fire>() != null)
                    {
                        // The firefly effect is found through the Fire component's parent, so it
                        // must be destroyed before the Fire object itself.
                        GameObject.Destroy(a_hitCharacter.GetComponentInChildren<Fire>().transform.parent.FindChild("FX_Firefly").gameObject);
                        GameObject.Destroy(a_hitCharacter.GetComponentInChildren<Fire>().gameObject);
                    }

                    // Retags the fly and then recounts the room so the converted fly is not
                    // counted as an enemy left alive.
                    a_hitCharacter.transform.tag = "CleanUp";
                    GameObject.FindWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule.UpdateCurrentEnemyRoomCount(null);
                }
            }
        }
    }

    /// <summary>
    /// Spell-hit twin of OnWeaponHit with the same 10% roll and conversion steps.
    /// </summary>
    public override void OnSpellHit(Character a_source, Character a_hitCharacter)
    {
        if (a_hitCharacter != null)
        {
            if (a_hitCharacter is Fly || a_hitCharacter is SpitFly)
            {
                if (Random.Range(0.0f, 1.0f) <= CHANCE_TO_CONVERT &&
                    FactionManager.IsEnemy(a_source, a_hitCharacter))
                {
                    a_hitCharacter.Faction = FactionManager.Faction.FACTION_Friendly;
                    a_hitCharacter.MapIcon.GetComponent<MinimapIcon>().Type = MinimapIcon.IconType.ICON_Ally;
                    (a_hitCharacter as Enemy).DifficultyLevel = 8;

                    //Signal the poof particle
                    ParticleManager.SpawnItemPoofParticle(a_hitCharacter.collider.bounds.center);

                    //Color the flies white to indidicate an ally
                    a_hitCharacter.transform.FindChild("Renderer").renderer.material.SetColor("_PrimaryColor", Color.white);
                    a_hitCharacter.transform.FindChild("Renderer").renderer.material.SetColor("_SecondaryColor", Color.white);
                    a_hitCharacter.transform.FindChild("Renderer").renderer.material.SetColor("_OutlineColor", new Color(0.0f, 0.5803922f, 0.0f));
                    a_hitCharacter.GetComponent<EnemyAI>().ClearTarget();

                    //Remove the fire if the flies have it
                    if (a_hitCharacter.GetComponentInChildren<Fire>() != null)
                    {
                        GameObject.Destroy(a_hitCharacter.GetComponentInChildren<Fire>().transform.parent.FindChild("FX_Firefly").gameObject);
                        GameObject.Destroy(a_hitCharacter.GetComponentInChildren<Fire>().gameObject);
                    }

                    a_hitCharacter.transform.tag = "CleanUp";
                    GameObject.FindWithTag("GameManager").GetComponent<GameManager>().Level.CurrentModule.UpdateCurrentEnemyRoomCount(null);
                }
            }
        }
    }
}
