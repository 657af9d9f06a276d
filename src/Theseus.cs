/*
 * Sets up the Theseus hero on top of Player: its name before base.Awake, its aspect slot counts
 * before base.Start, and its PlayerType after it. Its portrait is cached in a static field, so the
 * instance and the static icon getters share one load.
 */
using UnityEngine;

public class Theseus : Player {
    static Texture2D s_icon = null;
    static Texture2D s_lockedIcon = null;

    protected override void Awake() {
        // Assigned ahead of base.Awake, so the name is already set while that runs.
        m_name = "Theseus";
        base.Awake();
    }

    protected override void Start() {
        m_weaponAspectSlots = 2;
        m_playerAspectSlots = 2;
        m_spellAspectSlots = 1;
        base.Start();
        // Assigned after base.Start, so it is not yet set while base.Start runs.
        m_playerType = PlayerType.PLAYER_Theseus;

        // Loaded only when no portrait is set yet. The texture is also stored in s_icon, so
        // GetCharacterIcon later skips its own load.
        if ( m_characterPortrait == null ) {
            m_characterPortrait = Resources.Load( "CharacterPortraits/Portrait_Theseus" ) as Texture2D;
            s_icon = m_characterPortrait;
        }

        m_primaryColor = new Color( 0.82f, 0.7f, 0.31f );
        m_secondaryColor = new Color( 0.55f, 0.12f, 0.12f );
    }

    /// overrides
    public override string GetPlayerDescriptionText() {
        return Localize.String( "+ Stands firm: knocked back half as far\n-  Possesses no other advantage" );
    }

    public override string GetPlayerFlavorText() {
        return Localize.String( "\"Theseus found his way through the labyrinth, and slew the beast at its heart.\"" );
    }

    public override string GetCurrentGodDesciptionText() {
        return Localize.String( "While in control of the world, Theseus makes his followers hard to move. Knockback is lessened while Theseus rules." );
    }

    /// returns the icon for this player
    public static Texture2D GetCharacterIcon() {
        // Loaded on the first call and kept for later calls; the grey portrait below works the
        // same way.
        if ( s_icon == null ) {
            s_icon = Resources.Load( "CharacterPortraits/Portrait_Theseus" ) as Texture2D;
        }

        return s_icon;
    }

    /// returns the locked icon for this player
    public static Texture2D GetLockedCharacterIcon() {
        if ( s_lockedIcon == null ) {
            s_lockedIcon = Resources.Load( "CharacterPortraits/GREY_Portrait_Theseus" ) as Texture2D;
        }

        return s_lockedIcon;
    }
}
