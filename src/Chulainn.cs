/*
 * Defines the Chulainn player: blessing slot counts, portrait, colours, localized texts, and melee
 * and spell power that grow as health falls. Start sets the slots before base.Start, and sets the
 * type, portrait and colours after it. The portrait that Start loads also fills the static icon
 * that GetCharacterIcon returns.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class Chulainn : Player {
    static Texture2D s_icon = null;
    static Texture2D s_lockedIcon = null;

    protected override void Awake() {
        m_name = "Chulainn";
        base.Awake();
    }

    protected override void Start() {
        m_weaponAspectSlots = 3;
        m_playerAspectSlots = 1;
        m_spellAspectSlots = 3;
        base.Start();
        m_playerType = PlayerType.PLAYER_Chulainn;

        if ( m_characterPortrait == null ) {
            m_characterPortrait = Resources.Load( "CharacterPortraits/Portrait_Chulainn" ) as Texture2D;
            s_icon = m_characterPortrait;
        }

        m_primaryColor = new Color( 0.434f, 0.066f, 0.422f );
        m_secondaryColor = new Color( 0.504f, 0.215f, 0.863f );
    }

    /// overrides
    public override string GetPlayerDescriptionText() {
        return Localize.String( "+ Gains damage the closer he gets to death\n-  Shorter invulnerability after being hit" );
    }

    public override string GetPlayerFlavorText() {
        return Localize.String( "\"Chulainn... The Hound of Ulster, a monstrous thing, shapeless and unheard of.\"" );
    }

    public override string GetCurrentGodDesciptionText() {
        return Localize.String( "While in control of the world, Chulainn lowers the health gained from pickups. Armored health pickups will grant bonus armor while Chulainn rules." );
    }

    public override int GetTotalMeleePower() {
        int curBase = GetBaseMeleePower();
        int basePower = base.GetTotalMeleePower();
        // Adds 5% of base melee power for each 25 missing health. For example, max 100 and current
        // 50 give 2 steps, or 10%, so a base of 40 adds 4 on top of the base total.
        float percent = ( 0.05f * ( ( GetTotalMaxHealth() - m_currentHealth ) / 25 ) );
        basePower += Mathf.RoundToInt( curBase * percent );

        return basePower;
    }

    public override int GetTotalSpellPower() {
        int curBase = GetBaseSpellPower();
        int basePower = base.GetTotalSpellPower();
        // Uses the same health scaling as melee, applied to base spell power.
        float percent = ( 0.05f * ( ( GetTotalMaxHealth() - m_currentHealth ) / 25 ) );
        basePower += Mathf.RoundToInt( curBase * percent );

        return basePower;
    }

    /// returns the icon for this player
    public static Texture2D GetCharacterIcon() {
        // Loaded on the first call and reused while the static stays non-null; Start's portrait
        // load also writes this field.
        if ( s_icon == null ) {
            s_icon = Resources.Load( "CharacterPortraits/Portrait_Chulainn" ) as Texture2D;
        }

        return s_icon;
    }

    /// returns the locked icon for this player
    public static Texture2D GetLockedCharacterIcon() {
        // The locked icon has its own static cache, filled from the grey portrait on the first
        // call.
        if ( s_lockedIcon == null ) {
            s_lockedIcon = Resources.Load( "CharacterPortraits/GREY_Portrait_Chulainn" ) as Texture2D;
        }

        return s_lockedIcon;
    }
}
