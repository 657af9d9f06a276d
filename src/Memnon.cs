/*
 * Defines the Memnon player: two weapon, two player and one spell blessing slots, red-orange
 * colours, localized texts and cached portrait icons. It sets no stats of its own beyond what the
 * base Player sets up.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class Memnon : Player {
    static Texture2D s_icon = null;
    static Texture2D s_lockedIcon = null;

    protected override void Awake() {
        // The name is set first so base.Awake runs with it already in place.
        m_name = "Memnon";
        base.Awake();
    }

    protected override void Start() {
        m_weaponAspectSlots = 2;
        m_playerAspectSlots = 2;
        m_spellAspectSlots = 1;
        base.Start();
        m_playerType = PlayerType.PLAYER_Memnon;

        // A portrait that is already assigned is kept; otherwise the Resources load also fills the
        // static icon shared with GetCharacterIcon.
        if ( m_characterPortrait == null ) {
            m_characterPortrait = Resources.Load( "CharacterPortraits/Portrait_Memnon" ) as Texture2D;
            s_icon = m_characterPortrait;
        }

        m_primaryColor = new Color( 0.746f, 0.218f, 0.094f );
        m_secondaryColor = new Color( 0.863f, 0.34f, 0.215f );
    }

    /// overrides
    public override string GetPlayerDescriptionText() {
        return Localize.String( "+ Healthy\n-  Possesses no disadvantage" );
    }

    public override string GetPlayerFlavorText() {
        return Localize.String( "\"...so Memnon slew and ever slew; in panic stricken rout his enemies fled.\"" );
    }

    public override string GetCurrentGodDesciptionText() {
        return Localize.String( "While in control of the world, Memnon grants increased health to his followers. Health pickups will heal for extra while Memnon rules." );
    }

    /// returns the icon for this player
    public static Texture2D GetCharacterIcon() {
        // Cached in a static, so every Memnon instance and caller share one loaded texture.
        if ( s_icon == null ) {
            s_icon = Resources.Load( "CharacterPortraits/Portrait_Memnon" ) as Texture2D;
        }

        return s_icon;
    }

    /// returns the locked icon for this player
    public static Texture2D GetLockedCharacterIcon() {
        // The grey locked portrait uses the same caching.
        if ( s_lockedIcon == null ) {
            s_lockedIcon = Resources.Load( "CharacterPortraits/GREY_Portrait_Memnon" ) as Texture2D;
        }

        return s_lockedIcon;
    }
}
