/*
 * Defines the Gilgamesh player: three weapon, two player and one spell blessing slots, melee power
 * 5, knockback boost 5, a blue and green colour pair, localized texts and cached portrait icons.
 * Start applies the slot counts before base.Start, and the stats and colours after it.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class Gilgamesh : Player {
    static Texture2D s_icon = null;
    static Texture2D s_lockedIcon = null;

    protected override void Awake() {
        m_name = "Gilgamesh";
        base.Awake();
    }

    protected override void Start() {
        m_weaponAspectSlots = 3;
        m_playerAspectSlots = 2;
        m_spellAspectSlots = 1;
        base.Start();
        m_playerType = PlayerType.PLAYER_Gilgamesh;

        // The portrait loads only when none is assigned, and the loaded texture also fills the
        // static icon so GetCharacterIcon can skip its own load.
        if ( m_characterPortrait == null ) {
            m_characterPortrait = Resources.Load( "CharacterPortraits/Portrait_Gilgamesh" ) as Texture2D;
            s_icon = m_characterPortrait;
        }

        m_meleePower = 5;
        m_knockbackBoost = 5;
        m_primaryColor = new Color( 0.195f, 0.266f, 0.625f );
        m_secondaryColor = new Color( 0.281f, 0.734f, 0.324f );
    }

    /// overrides
    public override string GetPlayerDescriptionText() {
        return Localize.String( "+ Increased melee damage\n+ Bonus Damage against staggered enemies \n-  Health pickups may crumble to dust" );
    }

    public override string GetPlayerFlavorText() {
        return Localize.String( "\"Gilgamesh was the one who saw the Abyss. Surpassing all kings, he scoured the world searching for life.\"" );
    }

    public override string GetCurrentGodDesciptionText() {
        return Localize.String( "While in control of the world, Gilgamesh grants increased damage to his melee followers. Unique Items will be found more frequently while Gilgamesh Rules." );
    }

    /// returns the icon for this player
    public static Texture2D GetCharacterIcon() {
        // Lazy static load: the first call, or Start, fills it, and later calls return the same
        // texture.
        if ( s_icon == null ) {
            s_icon = Resources.Load( "CharacterPortraits/Portrait_Gilgamesh" ) as Texture2D;
        }

        return s_icon;
    }

    /// returns the locked icon for this player
    public static Texture2D GetLockedCharacterIcon() {
        // The locked variant has its own static cache, loaded from the grey portrait on first use.
        if ( s_lockedIcon == null ) {
            s_lockedIcon = Resources.Load( "CharacterPortraits/GREY_Portrait_Gilgamesh" ) as Texture2D;
        }

        return s_lockedIcon;
    }
}
