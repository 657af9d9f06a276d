/*
 * Defines the Midas player: two weapon, three player and two spell blessing slots, a luck value of
 * 1, gold-brown colours, localized texts and cached portrait icons. Slot counts go in before
 * base.Start, while luck and colours are set after it.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class Midas : Player {
    static Texture2D s_icon = null;
    static Texture2D s_lockedIcon = null;

    protected override void Awake() {
        m_name = "Midas";
        base.Awake();
    }

    protected override void Start() {
        m_weaponAspectSlots = 2;
        m_playerAspectSlots = 3;
        m_spellAspectSlots = 2;
        base.Start();
        m_playerType = PlayerType.PLAYER_Midas;

        if ( m_characterPortrait == null ) {
            m_characterPortrait = Resources.Load( "CharacterPortraits/Portrait_Midas" ) as Texture2D;
            s_icon = m_characterPortrait;
        }

        // Assigned after base.Start, so it takes the place of any luck value the base setup left.
        m_luck = 1;
        // Blue is 0 in both colours; the secondary is the primary with red and green each lowered
        // by 0.2.
        m_primaryColor = new Color( 0.7f, 0.54f, 0 );
        m_secondaryColor = new Color( 0.5f, 0.34f, 0 );
    }

    /// overrides
    public override string GetPlayerDescriptionText() {
        return Localize.String( "+ Double influence gains\n+ Lucky\n-  Stat Boosts may turn to Influence" );
    }

    public override string GetPlayerFlavorText() {
        return Localize.String( "\"Lifting his hands and shining arms to the heavens, Midas cursed the gods.\"" );
    }

    public override string GetCurrentGodDesciptionText() {
        return Localize.String( "While in control of the world, Midas cuts your influence gains in half. Event rooms appear more frequently under Midas's rule." );
    }

    /// returns the icon for this player
    public static Texture2D GetCharacterIcon() {
        // Loaded on the first call and reused afterwards; Start also writes this field when it
        // loads the portrait.
        if ( s_icon == null ) {
            s_icon = Resources.Load( "CharacterPortraits/Portrait_Midas" ) as Texture2D;
        }

        return s_icon;
    }

    /// returns the locked icon for this player
    public static Texture2D GetLockedCharacterIcon() {
        if ( s_lockedIcon == null ) {
            s_lockedIcon = Resources.Load( "CharacterPortraits/GREY_Portrait_Midas" ) as Texture2D;
        }

        return s_lockedIcon;
    }
}
