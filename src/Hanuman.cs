/*
 * Defines the Hanuman player, with three slots of each blessing kind, black and white colours,
 * localized texts and cached portrait icons. Start sets the slots before base.Start, and the type,
 * portrait and colours after it.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class Hanuman : Player {
    static Texture2D s_icon = null;
    static Texture2D s_lockedIcon = null;

    protected override void Awake() {
        m_name = "Hanuman";
        base.Awake();       
    }

    protected override void Start() {
        m_weaponAspectSlots = 3;
        m_playerAspectSlots = 3;
        m_spellAspectSlots = 3;
        base.Start();
        m_playerType = PlayerType.PLAYER_Hanuman;

        if ( m_characterPortrait == null ) {
            m_characterPortrait = Resources.Load( "CharacterPortraits/Portrait_Hanuman" ) as Texture2D;
            s_icon = m_characterPortrait;
        }
        // Colour components run from 0 to 1, so these give a pure black primary and a pure white
        // secondary.
        m_primaryColor = new Color( 0, 0, 0 );
        m_secondaryColor = new Color( 1, 1, 1 );
    }

    /// overrides
    public override string GetPlayerDescriptionText() {
        return Localize.String( "+ Maximum Blessing Slots\n+ All Weapon Proficiencies\n-  Max health cannot exceed 7 hearts" );
    }

    public override string GetPlayerFlavorText() {
        return Localize.String( "\"Bow down to Hanuman...\"" );
    }

    public override string GetCurrentGodDesciptionText() {
        return Localize.String( "Hanuman is in control of the world." );
    }

    /// returns the icon for this player
    public static Texture2D GetCharacterIcon() {
        // Loaded from Resources on the first call; a later call reloads only if the cached
        // reference has become null.
        if ( s_icon == null ) {
            s_icon = Resources.Load( "CharacterPortraits/Portrait_Hanuman" ) as Texture2D;
        }

        return s_icon;
    }

    /// returns the locked icon for this player
    public static Texture2D GetLockedCharacterIcon() {
        // The locked icon is cached separately from the normal one.
        if ( s_lockedIcon == null ) {
            s_lockedIcon = Resources.Load( "CharacterPortraits/GREY_Portrait_Hanuman" ) as Texture2D;
        }

        return s_lockedIcon;
    }
}
