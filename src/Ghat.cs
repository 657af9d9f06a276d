/*
 * Defines the Ghat player: blessing slot counts, portrait, colours, a ranged power of 10, a
 * particle tint, localized texts, and slowed descent in spell stance. The name is set before
 * base.Awake, the slots are set before base.Start, and the remaining fields are set after it. The
 * portrait load also fills the static icon used by GetCharacterIcon.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class Ghat : Player {
    static Texture2D s_icon = null;
    static Texture2D s_lockedIcon = null;

    /// <summary>
    /// The name is assigned before base.Awake so the base call runs with it already in place.
    /// </summary>
    protected override void Awake() {
        m_name = "Ghat";
        base.Awake();
    }

    protected override void Start() {
        m_weaponAspectSlots = 1;
        m_playerAspectSlots = 2;
        m_spellAspectSlots = 3;
        base.Start();
        m_playerType = PlayerType.PLAYER_Ghat;

        if ( m_characterPortrait == null ) {
            m_characterPortrait = Resources.Load( "CharacterPortraits/Portrait_Ghat" ) as Texture2D;
            s_icon = m_characterPortrait;
        }

        // These values are applied after base.Start, so they are the ones left once the base setup
        // has run.
        m_rangedPower = 10;
        m_primaryColor = new Color( 0.281f, 0.734f, 0.324f );
        m_secondaryColor = new Color( 0.281f, 0.734f, 0.324f );
        // The fourth component is alpha, which makes the particle tint partly transparent.
        m_particleTextureColor = new Color( 0.737f, 0.737f, 0.737f, 0.471f );
    }

    /// overrides
    public override string GetPlayerDescriptionText() {
        return Localize.String( "+ Increased spell damage\n+ Slowfall while casting\n-  Foes may deal double damage" );
    }

    public override string GetPlayerFlavorText() {
        return Localize.String( "\"Ghat, of cruel prowess and wrathful eye, soared aloft into the sky laughing...\"" );
    }

    public override string GetCurrentGodDesciptionText() {
        return Localize.String( "While in control of the world, Ghat grants bonus damage to his spellcasting followers. Spells found in shops are free under Ghat's rule." );
    }

    /// <summary>
    /// Returning true opts Ghat into the slowed descent while in spell stance.
    /// </summary>
    public override bool GetSlowedSpellStanceDescent() {
        return true;
    }

    /// returns the icon for this player
    public static Texture2D GetCharacterIcon() {
        if ( s_icon == null ) {
            s_icon = Resources.Load( "CharacterPortraits/Portrait_Ghat" ) as Texture2D;
        }

        return s_icon;
    }

    /// returns the locked icon for this player
    public static Texture2D GetLockedCharacterIcon() {
        if ( s_lockedIcon == null ) {
            s_lockedIcon = Resources.Load( "CharacterPortraits/GREY_Portrait_Ghat" ) as Texture2D;
        }

        return s_lockedIcon;
    }
}
