/*
 * Turns keyboard and joystick input into player actions, and also provides the static input
 * queries that the rest of the game calls. Each frame, Update first handles the pause and map
 * buttons. Then, while the game is active, it switches on the character state machine's current
 * state and runs a fixed set of Check methods, which write movement input, facing, jumps, attacks,
 * dashes, parries, spells and item use into the Player and Movement components. The static
 * Pressing, Holding and Releasing functions read rebindable keyboard controls through
 * ControlsManager and fixed named joystick entries through Unity's Input class. Keyboard press and
 * release edges depend on snapshot arrays that StaticLateUpdate refreshes between frames.
 * Direction helpers turn stick or mouse position into aim vectors, and the icon getters return
 * textures for the bound controls, caching some of them.
 */
using UnityEngine;
using System;

public class InputManager : MonoBehaviour
{
    /// <summary>
    /// Compared against m_mapTimer in Update. At a steady 60 fps the threshold is reached after
    /// about 15 consecutive frames of holding select; releasing earlier toggles the minimap
    /// instead.
    /// </summary>
    private const float TIME_TILL_MAP = 0.25f; //Amount of time the map button is held before the stats hud opens
    /// <summary>
    /// Resources folder prefixes; the icon getters append a file name, so ICON_360_PATH +
    /// "Left_Stick_Up" is the path passed to Resources.Load.
    /// </summary>
    private const string ICON_360_PATH = "ControllerIcons/Xbox360/360_";
    private const string ICON_KEYBOARD_PATH = "ControllerIcons/Keyboard/Keyboard_Black_";

    /// <summary>
    /// Set in the inspector. InitializeLaunchArrow then replaces this reference with an
    /// instantiated copy parented to m_spellCastPoint, so every later SetActive and rotation in
    /// this class acts on that copy.
    /// </summary>
    public GameObject m_castDirectionArrow;
    /// <summary>
    /// Used only as the spawn position and parent for the arrow copy; the aim vectors themselves
    /// are measured from m_character.SpellCastPoint.
    /// </summary>
    public GameObject m_spellCastPoint;

    private GameManager m_gameManager;
    private Movement m_movement;
    private Player m_character;
    /// <summary>
    /// Aim vector that CheckSpellCast and CheckSpellStance recompute each frame. It is used only to
    /// rotate the arrow; CastSpell receives a freshly read direction.
    /// </summary>
    private Vector3 m_powerLaunchDirection;
    /// <summary>
    /// Seconds of jump boost used since the last jump press. CheckJumping resets it to 0 on each
    /// press, and boosting stops once it reaches 0.2.
    /// </summary>
    private float m_jumpTimer;
    /// <summary>
    /// Grows only while select is held during the active state, and drops back to 0 when the stats
    /// HUD opens or when the button is released.
    /// </summary>
    private float m_mapTimer; //Used for replacing the hud and toggling the map

    /// <summary>
    /// Caches the sibling components and schedules the arrow setup instead of doing it here.
    /// </summary>
    void Start()
    {
        // The scene needs an object tagged "GameManager" that carries a GameManager component;
        // otherwise this chain throws before any input is handled.
        m_gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // Player and Movement must sit on the same GameObject as this component, because every
        // Check method dereferences them without a null test.
        m_character = GetComponent<Player>();
        m_movement = GetComponent<Movement>();
        m_powerLaunchDirection = Vector3.zero;
        m_jumpTimer = 0;
        // The method is invoked by name after 0.01 s. Renaming InitializeLaunchArrow without
        // updating this string leaves the arrow field pointing at the inspector-assigned object.
        Invoke("InitializeLaunchArrow", 0.01f);
    }

    /// <summary>
    /// Builds the aim arrow that the spell methods show and rotate.
    /// </summary>
    private void InitializeLaunchArrow()
    {
        // Spawns the copy at the cast point's current position with no rotation; CheckSpellCast
        // and CheckSpellStance set its rotation later through eulerAngles.
        m_castDirectionArrow = Instantiate(m_castDirectionArrow, m_spellCastPoint.transform.position, Quaternion.identity) as GameObject;
        // Parenting makes the arrow follow the cast point as the player moves, so nothing needs to
        // reposition it each frame.
        m_castDirectionArrow.transform.parent = m_spellCastPoint.transform;
        // Starts hidden; only the spell methods activate it, and Update hides it again once the
        // state machine leaves the spell states.
        m_castDirectionArrow.SetActive(false);
    }

    /// <summary>
    /// Handles input in a fixed order: a start press (pause or journal), then the map button, then
    /// an inactive-game bail-out, then state-specific gameplay checks. The early returns keep one
    /// button press from also driving gameplay on the same frame.
    /// </summary>
    void Update()
    {
        //If the game is active and the player hits the pause button, activate the paused hud
        if (m_gameManager.State == GameManager.GameState.STATE_Active && PressingStart(m_character.ControllerType))
        {
            // While a discovery message is up, start opens the journal at the discovery's page
            // instead of the pause menu, and the character is passed along as the owner.
            if (MessageHUD.DiscoveryActive)
                m_gameManager.GUI.ActivateJournal(m_character, true, MessageHUD.DiscoveryPage);
            else
                m_gameManager.GUI.ActivatePausedHUD(m_character, GUIManager.PausedControlDirection.CONTROL_Resume);
            // Ends the frame here so the same press is not processed as gameplay input.
            return;
        }

        //If the game is active and the map hud timer hasn't gone off yet, make the countdown go
        if (m_gameManager.State == GameManager.GameState.STATE_Active && HoldingSelect(m_character.ControllerType))
        {
            // Accumulates scaled frame time. For example, three frames of 0.1 s give 0.3, which
            // passes the 0.25 test on the third frame.
            m_mapTimer += Time.deltaTime;

            // When the hold crosses the threshold, the stats HUD opens and the timer restarts.
            // While select is held below the threshold there is no return, so gameplay checks
            // still run that frame.
            if (m_mapTimer >= TIME_TILL_MAP)
            {
                // Resetting here means that a later release, seen by ReleasingSelect, starts from
                // a zero timer.
                m_mapTimer = 0;
                // Opens the stats HUD for this character; the return below skips gameplay input
                // for this frame.
                m_gameManager.GUI.ActivateStatsHUD(m_character);
                return;
            }
        }
        //If the game is active and the player lets go of the map button, show them the map
        else if (m_gameManager.State == GameManager.GameState.STATE_Active && ReleasingSelect(m_character.ControllerType))
        {
            // The sound is chosen before the toggle, so it reflects the current mode: leaving the
            // level map plays the cancel sound, and any other mode plays the open sound.
            if (SettingsManager.MinimapState != MinimapManager.MinimapState.STATE_LevelMap)
                SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuOpen);
            else
                SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuCancel);

            // Clears the hold time so the next press starts counting from zero.
            m_mapTimer = 0;
            // Toggling happens only on release, which keeps a long hold, handled by the stats
            // branch above, from also switching the map.
            m_gameManager.GUI.ToggleMinimap();

            //Indicate that the player has overwrote the space based on level of the minimap
            SettingsManager.PlayerOverwroteAutoToggle = true;
            // Skips gameplay input on the frame the map toggles.
            return;
        }
        else if (m_gameManager.State != GameManager.GameState.STATE_Active)
        {
            // In any non-active game state, nothing below runs, so player state and movement input
            // are left as they were.
            return;
        }

        // Gameplay handling needs a state machine on the Player; if there is none yet, the frame
        // is skipped.
        if (m_character.StateMachine == null)
        {
            // Returning here also skips hiding the arrow, so its visibility stays unchanged until
            // a state machine exists.
            return;
        }

        //We don't want the cast direction to show up if the player is not in the spell cast state, but not yet in the spell cast
        if (!m_character.StateMachine.InSpellState && m_castDirectionArrow.activeSelf)
        {
            // Hides the arrow as soon as the state machine reports a non-spell state, even if no
            // spell method ran this frame.
            m_castDirectionArrow.SetActive(false);
        }

        // Each state runs only the checks it allows, in the order listed. The checks can call
        // ChangeState one after another, so if several buttons are pressed on one frame, the state
        // changes requested later in the list are issued after the earlier ones.
        switch (m_character.StateMachine.CurrentState)
        {
            // No check runs, so Movement.ForwardInput keeps the last value written by this class.
            case CharacterStateMachine.CharacterState.STATE_Disabled:
                break;
            // Free states accept every action, including item use, which the other cases do not
            // check.
            case CharacterStateMachine.CharacterState.STATE_Idle:
            // Walking shares the free-state checks, so walking never blocks any action.
            case CharacterStateMachine.CharacterState.STATE_Walking:
            // Airborne idle uses the same checks; CheckJumping's jump count limit decides whether
            // a further jump is possible.
            case CharacterStateMachine.CharacterState.STATE_AirIdle:
                // Movement input runs first so that facing and ForwardInput are set before any
                // attack, dash or parry check reads them.
                CheckMovementInput();
                CheckJumping();
                CheckCombatInput();
                CheckDashing();
                CheckParryInput();
                // Item use is offered only in the free states and in STATE_Jumping.
                CheckUseItemInput();
                break;
            // Interrupt recovery states allow walking and every cancel, but not item use.
            case CharacterStateMachine.CharacterState.STATE_MeleeInteruptRecoveryOne:
            case CharacterStateMachine.CharacterState.STATE_MeleeInteruptRecoveryTwo:
            case CharacterStateMachine.CharacterState.STATE_MeleeInteruptRecoveryThree:
            case CharacterStateMachine.CharacterState.STATE_MeleeInteruptRecoveryFour:
            case CharacterStateMachine.CharacterState.STATE_MeleeInteruptRecoveryFive:
            // The power swing's interrupt recovery follows the same rules as the combo interrupt
            // recoveries.
            case CharacterStateMachine.CharacterState.STATE_MeleePowerSwingInterruptRecovery:
                CheckMovementInput();
                CheckCombatInput();
                CheckDashing();
                CheckJumping();
                CheckParryInput();
                break;
            // During ground and power combos, movement is stopped but attack, dash, jump and parry
            // inputs can still cancel or chain.
            case CharacterStateMachine.CharacterState.STATE_MeleeComboOne:
            case CharacterStateMachine.CharacterState.STATE_MeleeComboTwo:
            case CharacterStateMachine.CharacterState.STATE_MeleeComboThree:
            case CharacterStateMachine.CharacterState.STATE_MeleeComboFour:
            case CharacterStateMachine.CharacterState.STATE_MeleeComboFive:
            // The interruptible power charge is grouped with the combos, so it can still be
            // cancelled by attack, dash, jump or parry.
            case CharacterStateMachine.CharacterState.STATE_MeleePowerChargeInterupt:
            case CharacterStateMachine.CharacterState.STATE_MeleePowerSwingUp:
            case CharacterStateMachine.CharacterState.STATE_MeleePowerSwingDown:
                // KillMovement clears ForwardInput only when grounded, so airborne momentum input
                // is kept.
                KillMovement();
                CheckCombatInput();
                CheckDashing();
                CheckJumping();
                CheckParryInput();
                break;
            // The mandatory charge can be left only by dashing or jumping; attacks and parry are
            // not checked here.
            case CharacterStateMachine.CharacterState.STATE_MeleePowerChargeMandatory:
                KillMovement();
                CheckDashing();
                CheckJumping();
                break;
            // Mandatory recovery adds CheckDirectionInput, so the player can turn without moving,
            // for example to face the next target before chaining.
            case CharacterStateMachine.CharacterState.STATE_MeleeMandatoryRecoveryOne:
            case CharacterStateMachine.CharacterState.STATE_MeleeMandatoryRecoveryTwo:
            case CharacterStateMachine.CharacterState.STATE_MeleeMandatoryRecoveryThree:
            case CharacterStateMachine.CharacterState.STATE_MeleeMandatoryRecoveryFour:
            case CharacterStateMachine.CharacterState.STATE_MeleePowerSwingMandatoryRecovery:
                // Movement is frozen while the recovery plays out.
                KillMovement();
                CheckCombatInput();
                CheckDashing();
                CheckJumping();
                // Facing is updated after the combat and jump checks, so the new facing is not in
                // place when those checks run this frame.
                CheckDirectionInput();
                CheckParryInput();
                break;
            // Air combo states allow horizontal steering but not jumping, since CheckJumping is
            // absent.
            case CharacterStateMachine.CharacterState.STATE_MeleeAirComboOne:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirComboTwo:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirComboThree:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirComboFour:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirComboFive:
                CheckMovementInput();
                CheckCombatInput();
                CheckDashing();
                CheckParryInput();
                break;
            // Air interrupt recovery has the same checks as the air combo states.
            case CharacterStateMachine.CharacterState.STATE_MeleeAirInteruptRecoveryOne:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirInteruptRecoveryTwo:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirInteruptRecoveryThree:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirInteruptRecoveryFour:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirInteruptRecoveryFive:
                CheckMovementInput();
                CheckCombatInput();
                CheckDashing();
                CheckParryInput();
                break;
            // Air mandatory recovery additionally lets the stick set facing directly.
            case CharacterStateMachine.CharacterState.STATE_MeleeAirMandatoryRecoveryOne:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirMandatoryRecoveryTwo:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirMandatoryRecoveryThree:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirMandatoryRecoveryFour:
            case CharacterStateMachine.CharacterState.STATE_MeleeAirMandatoryRecoveryFive:
                CheckMovementInput();
                CheckCombatInput();
                CheckDashing();
                // Facing is set after CheckMovementInput, so a held direction past 0.9 keeps the
                // same facing that movement already chose.
                CheckDirectionInput();
                CheckParryInput();
                break;
            // Both dash directions and the dash cooldown ignore all input and only clear
            // ForwardInput.
            case CharacterStateMachine.CharacterState.STATE_DashingLeft:
            case CharacterStateMachine.CharacterState.STATE_DashingRight:
            case CharacterStateMachine.CharacterState.STATE_DashingCooldown:
                UpdateDashing();
                break;
            // STATE_Jumping runs the same checks as the free states. CheckCombatInput refuses
            // spell stance in this state, and CheckSpellStance is not called.
            case CharacterStateMachine.CharacterState.STATE_Jumping:
                CheckMovementInput();
                CheckJumping();
                CheckCombatInput();
                CheckDashing();
                CheckParryInput();
                CheckUseItemInput();
                break;
            // In stance, CheckSpellStance runs first; it may return the state to Idle or AirIdle.
            // CheckSpellCast still runs afterwards on the same frame and shows the arrow, which
            // Update hides on the next frame.
            case CharacterStateMachine.CharacterState.STATE_SpellStance:
                CheckSpellStance();
                CheckDashing();
                CheckJumping();
                CheckSpellCast();
                CheckParryInput();
                break;
            // While casting, only CheckSpellCast runs. It keeps the arrow aimed and holds
            // ForwardInput at 0, and a further melee press with stance held and enough mana calls
            // CastSpell again.
            case CharacterStateMachine.CharacterState.STATE_SpellCast:
                CheckSpellCast();
                break;
            // Cast recovery lets the player move and act, while CheckSpellStance decides between
            // re-entering idle and staying aimed.
            case CharacterStateMachine.CharacterState.STATE_SpellCastRecover:
                // CheckSpellStance runs before CheckMovementInput, so if stance is still held its
                // ForwardInput of 0 is overwritten by movement input later in the frame.
                CheckSpellStance();
                CheckMovementInput();
                CheckCombatInput();
                CheckDashing();
                CheckJumping();
                CheckParryInput();
                break;
        }


    }

    //Input checks
    private void CheckParryInput()
    {
        if (PressingParry(m_character.ControllerType))
        {
            // Attacks are stopped before the state change so the attack in progress does not carry
            // into the parry.
            m_character.StopAttacks();
            // Called without checking the current state; the Update switch alone decides which
            // states allow a parry.
            m_character.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Parry);

            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_PlayerParrySetup);
        }
    }

    //Check what way the player is holding to force them to face that way
    private void CheckDirectionInput()
    {
        // Right takes precedence. Only an axis above 0.9 or below -0.9 changes Forward; anything
        // in between leaves it as it was.
        if (PressingRight(m_character.ControllerType))
        {
            m_character.Forward = Character.ForwardDirection.FORWARD_Right;
        }
        else if (PressingLeft(m_character.ControllerType))
        {
            m_character.Forward = Character.ForwardDirection.FORWARD_Left;
        }
    }

    /// <summary>
    /// Keeps the aim arrow pointed along the input direction on the facing side and fires the
    /// equipped spell on a melee press while stance is held. ForwardInput is forced to 0 on every
    /// call.
    /// </summary>
    private void CheckSpellCast()
    {
        // The facing side picks the half-plane. The right variant clamps x to at least 0 and the
        // left variant to at most 0, so aiming behind the character collapses onto the vertical
        // axis.
        if (m_character.Forward == Character.ForwardDirection.FORWARD_Right)
            m_powerLaunchDirection = GetNormalizedRightDirection(m_character.SpellCastPoint.position, m_character.ControllerType);
        else
            m_powerLaunchDirection = GetNormalizedLeftDirection(m_character.SpellCastPoint.position, m_character.ControllerType);

        // A zero vector arises when there is no stick input, or when the aim points straight
        // behind (x clamped to 0 with y at 0). The arrow then falls back to Vector3.right.
        if (m_powerLaunchDirection.Equals(Vector3.zero))
            m_powerLaunchDirection = Vector3.right;

        // Shown on every call. Update hides it once the state machine leaves the spell states.
        m_castDirectionArrow.SetActive(true);

        // Facing left, z = Angle(up, dir), ranging 0 to 180; facing right, z = Angle(down, dir) +
        // 180, ranging 180 to 360. For example, dir (-1,0,0) gives z = 90, and dir (1,0,0) gives
        // 90 + 180 = 270. In both cases, rotating by z degrees about the z axis turns the +Y axis
        // onto dir.
        if (m_character.Forward == Character.ForwardDirection.FORWARD_Left)
            m_castDirectionArrow.transform.eulerAngles = new Vector3(0, 0, Vector3.Angle(Vector3.up, m_powerLaunchDirection));
        else
            m_castDirectionArrow.transform.eulerAngles = new Vector3(0, 0, Vector3.Angle(Vector3.down, m_powerLaunchDirection) + 180);


        //If the character is in the spell stance and still has spell meter and presses their melee button, try to summon the spell
        if (PressingSpellStance(m_character.ControllerType) && m_character.EquippedSpell != null && m_character.CurrentMana >= m_character.GetTotalSpellCost() && PressingMelee(m_character.ControllerType))
        {
            // Reached when stance is held, a spell is equipped, CurrentMana is at least
            // GetTotalSpellCost(), and melee was pressed this frame. The direction is read again
            // rather than taken from m_powerLaunchDirection.
            if (m_character.Forward == Character.ForwardDirection.FORWARD_Right)
            {
                // With a non-zero aim, the spell fires along it. Otherwise it fires straight
                // toward the facing side, which differs from the arrow's Vector3.right fallback
                // when facing left.
                if (GetNormalizedRightDirection(m_character.SpellCastPoint.position, m_character.ControllerType) != Vector3.zero)
                    m_character.CastSpell(GetNormalizedRightDirection(m_character.SpellCastPoint.position, m_character.ControllerType));
                else
                    m_character.CastSpell(Vector3.right);
            }
            else
            {
                if (GetNormalizedLeftDirection(m_character.SpellCastPoint.position, m_character.ControllerType) != Vector3.zero)
                    m_character.CastSpell(GetNormalizedLeftDirection(m_character.SpellCastPoint.position, m_character.ControllerType));
                else
                    m_character.CastSpell(Vector3.left);
            }

            // The state is switched to STATE_SpellCast even when the character is already in that
            // state.
            m_character.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_SpellCast);
        }
        //If the spell costs more than the player's maximum mana, don't cast the spell and play the fail sound
        else if (PressingSpellStance(m_character.ControllerType) && m_character.EquippedSpell != null && m_character.GetTotalSpellCost() > m_character.GetTotalMaxMana() && PressingMelee(m_character.ControllerType))
        {
            // The fail sound plays only when the spell's cost exceeds the maximum mana. A cost
            // between current and maximum mana does nothing on a press.
            SoundManager.PlayOneShotAudioClip(SoundType.SOUND_Fail);
        }

        // Holds the character still for every state that calls this method.
        m_movement.ForwardInput = 0;
    }

    /// <summary>
    /// Runs while aiming a spell. It updates facing from the mouse or stick, refreshes the arrow,
    /// and leaves stance once the stance button is released, unless a cast is in progress.
    /// </summary>
    private void CheckSpellStance()
    {
        //Don't cancel if they're jumping! It could lead to bad combos
        if (m_character.StateMachine.CurrentState == CharacterStateMachine.CharacterState.STATE_Jumping)
        {
            // In STATE_Jumping, the method exits before touching facing, the arrow or
            // ForwardInput.
            return;
        }

        //If the player is aiming with the mouse, change the direction they are facing based on which side of them the cursor is
        if (m_character.ControllerType == InputType.INPUT_Keyboard && !SettingsManager.GetEightWayAiming())
        {
            // Mouse aiming applies only to keyboard players without eight-way aiming; they face
            // whichever side of the collider's centre the cursor is on.
            if (m_character.Forward == Character.ForwardDirection.FORWARD_Right)
            {
                // The screen point is projected at a depth equal to the negated camera z. For a
                // camera looking along +z from negative z, that depth lands the point on the z = 0
                // plane, and its x is compared with the collider's centre.
                if (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z * -1)).x < m_character.collider.bounds.center.x)
                {
                    m_character.Forward = Character.ForwardDirection.FORWARD_Left;
                }
            }
            else if (m_character.Forward == Character.ForwardDirection.FORWARD_Left)
            {
                // Mirror of the right-facing test; only a cursor strictly past the centre flips
                // facing, so a cursor exactly on the centre keeps the current side.
                if (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z * -1)).x > m_character.collider.bounds.center.x)
                {
                    m_character.Forward = Character.ForwardDirection.FORWARD_Right;
                }
            }
        }


        //Set up the launch direction
        if (m_character.Forward == Character.ForwardDirection.FORWARD_Right)
            m_powerLaunchDirection = GetNormalizedRightDirection(m_character.SpellCastPoint.position, m_character.ControllerType);
        else
            m_powerLaunchDirection = GetNormalizedLeftDirection(m_character.SpellCastPoint.position, m_character.ControllerType);

        // Same zero-vector fallback as in CheckSpellCast, so the arrow always has a direction to
        // show.
        if (m_powerLaunchDirection.Equals(Vector3.zero))
            m_powerLaunchDirection = Vector3.right;

        // Same arrow visibility and rotation rules as CheckSpellCast; see the worked angles there.
        m_castDirectionArrow.SetActive(true);

        if (m_character.Forward == Character.ForwardDirection.FORWARD_Left)
            m_castDirectionArrow.transform.eulerAngles = new Vector3(0, 0, Vector3.Angle(Vector3.up, m_powerLaunchDirection));
        else
            m_castDirectionArrow.transform.eulerAngles = new Vector3(0, 0, Vector3.Angle(Vector3.down, m_powerLaunchDirection) + 180);

        //After casting the spell, we don't want the state going back to the previous state if the cooldown is done. It's possible that the player
        //was able to turn off their spell stance while in their cooldown!
        if (m_character.StateMachine.CurrentState != CharacterStateMachine.CharacterState.STATE_SpellCast && !PressingSpellStance(m_character.ControllerType))
        {
            // When the stance button is released outside a cast, the state returns to Idle on the
            // ground or to AirIdle in the air, based on the CharacterController's grounded flag.
            if (m_movement.Controller.isGrounded)
            {
                m_character.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Idle);
            }
            else
            {
                m_character.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_AirIdle);
            }
            // Returning skips the ForwardInput reset below, so the next state starts with whatever
            // ForwardInput was left from earlier.
            return;
        }
        //If the player is moving, allow them to set their left and right
        else if (m_character.StateMachine.CurrentState != CharacterStateMachine.CharacterState.STATE_SpellCast && Mathf.Abs(GetHorizontalAxis(m_character.ControllerType)) > 0)
        {
            // Any non-zero horizontal value turns the character here; there is no dead zone. For
            // example, an axis of -0.05 faces left. This differs from the 0.2 dead zone in
            // CheckMovementInput.
            if (GetHorizontalAxis(m_character.ControllerType) > 0)
            {
                m_character.Forward = Character.ForwardDirection.FORWARD_Right;
            }
            else if (GetHorizontalAxis(m_character.ControllerType) < 0)
            {
                m_character.Forward = Character.ForwardDirection.FORWARD_Left;
            }
        }


        //Don't move while aiming the launch
        m_movement.ForwardInput = 0;
    }

    /// <summary>
    /// Maps the horizontal axis to digital movement with a 0.2 dead zone. For example, 0.5 gives
    /// ForwardInput 1 and facing right, -0.3 gives -1 and facing left, and 0.15 gives 0 with facing
    /// unchanged.
    /// </summary>
    private void CheckMovementInput()
    {
        //Used for walking with the joystick
        if (Mathf.Abs(GetHorizontalAxis(m_character.ControllerType)) > 0.2f)
        {
            if (GetHorizontalAxis(m_character.ControllerType) > 0.2f)
            {
                m_character.Forward = Character.ForwardDirection.FORWARD_Right;
                m_movement.ForwardInput = 1.0f;
            }
            else if (GetHorizontalAxis(m_character.ControllerType) < -0.2f)
            {
                m_character.Forward = Character.ForwardDirection.FORWARD_Left;
                m_movement.ForwardInput = -1.0f;
            }
            else
            {
                m_movement.ForwardInput = 0.0f;
            }
        }
        else
        {
            m_movement.ForwardInput = 0.0f;
        }
    }

    /// <summary>
    /// Dashes are edge-triggered. Left wins if both dash buttons are pressed on the same frame, and
    /// attacks are stopped before the dash call.
    /// </summary>
    private void CheckDashing()
    {
        if (PressingLeftDash(m_character.ControllerType))
        {
            m_character.StopAttacks();
            m_character.DashLeft();
        }
        else if (PressingRightDash(m_character.ControllerType))
        {
            m_character.StopAttacks();
            m_character.DashRight();
        }
    }

    /// <summary>
    /// Handles the variable-height jump boost, the jump count limit, and jump or drop-through on a
    /// press.
    /// </summary>
    private void CheckJumping()
    {
        //Check if the player is holding the jump key. If they are, have them boost and jump higher in the air
        if (HoldingJump(m_character.ControllerType) && m_jumpTimer < 0.2f && !m_movement.CanJump)
        {
            m_jumpTimer += Time.deltaTime;
            m_movement.JumpBoosting = true;
        }
        else
        {
            // Releasing jump, or running out of the 0.2 s budget, ends boosting. A later hold
            // cannot boost again until a new press resets the timer.
            m_movement.JumpBoosting = false;
        }

        //If the player has used up all their jumps, they cannot jump right now
        if (m_character.CurrentJumpNum >= m_character.GetTotalJumps())
        {
            // Exhausted jump counts block new jumps but not the boost handling above, which has
            // already run.
            return;
        }

        if (PressingJump(m_character.ControllerType))
        {
            // Each press restarts the boost budget, including a press that becomes a drop-through.
            m_jumpTimer = 0;
            m_character.StopAttacks();

            // The jump sound plays only when Movement allows the jump. The state change below does
            // not depend on this test.
            if (m_character.CharacterMovement.CanJump && m_character.CharacterMovement.AllowJump)
            {
                SoundManager.PlayOneShotAudioClip(SoundType.SOUND_PlayerJump);
            }


            // Down (vertical axis below -0.9) plus a jump press while grounded attempts a
            // drop-through instead of a normal jump.
            if (m_movement.Controller.isGrounded && PressingDown(m_character.ControllerType))
            {
                bool onOneway = false;

                //Check if the player is on a one way platform
                RaycastHit[] onewayHit = Physics.SphereCastAll(collider.bounds.center, GetComponent<CharacterController>().radius, Vector3.down, collider.bounds.size.y);
                // Every hit tagged "OneWay" in the downward sphere cast, which uses the controller
                // radius and covers one collider height, has its collision with this controller
                // ignored, and vertical movement is zeroed.
                foreach (RaycastHit hit in onewayHit)
                {
                    if (hit.transform.gameObject.CompareTag("OneWay"))
                    {
                        // Only the vertical component is cleared; horizontal movement is kept.
                        m_movement.MoveDirection = new Vector3(m_movement.MoveDirection.x, 0, 0);
                        Physics.IgnoreCollision(m_movement.Controller, hit.transform.GetComponent<Collider>());

                        onOneway = true;
                    }
                }

                // If no one-way platform was found, the press falls back to a normal jump, unless
                // the character is already in STATE_Jumping.
                if (!onOneway && m_character.StateMachine.CurrentState != CharacterStateMachine.CharacterState.STATE_Jumping)
                {
                    m_character.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Jumping);
                }
            }
            else if (m_character.StateMachine.CurrentState != CharacterStateMachine.CharacterState.STATE_Jumping)
            {
                // Switching to STATE_Jumping is skipped when the character is already in it; the
                // state machine's own handling then decides what a repeat press does.
                m_character.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_Jumping);
            }
        }
    }

    //This function checks for combat inputs
    private void CheckCombatInput()
    {
        // Stance takes precedence while its button is held, a spell is equipped, and the character
        // is not in STATE_Jumping, so melee and special presses are ignored while stance is held.
        if (m_character.EquippedSpell != null && PressingSpellStance(m_character.ControllerType) && m_character.StateMachine.CurrentState != CharacterStateMachine.CharacterState.STATE_Jumping)
        {
            // Attacks are stopped on every frame that stance is held, not only on the frame stance
            // begins.
            m_character.StopAttacks();
            // Re-entering from STATE_SpellStance or STATE_SpellCast is skipped, so an ongoing
            // stance or cast is not restarted while the button stays held.
            if (m_character.StateMachine.CurrentState != CharacterStateMachine.CharacterState.STATE_SpellStance && m_character.StateMachine.CurrentState != CharacterStateMachine.CharacterState.STATE_SpellCast) //Don't resetart the stance
            {
                m_character.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_SpellStance);
            }
        }
        else if (PressingMelee(m_character.ControllerType))
        {
            // Grounded melee queues a ground melee; otherwise an air melee is queued. The Player
            // decides when the queued attack runs.
            if (m_movement.Controller.isGrounded)
            {
                m_character.UpdatePendingAttack(Player.PendingAttackType.ATTACK_Melee);
            }
            else
            {
                m_character.UpdatePendingAttack(Player.PendingAttackType.ATTACK_AirMelee);
            }

        }
        else if (PressingSpecial(m_character.ControllerType))
        {
            // Special is checked only when neither stance nor melee applied this frame.
            m_character.UpdatePendingAttack(Player.PendingAttackType.ATTACK_Special);
        }
    }

    /// <summary>
    /// For joysticks, PressingUseItem reports a held trigger past 0.75 on every frame, not only the
    /// first. For keyboard it is edge-triggered.
    /// </summary>
    private void CheckUseItemInput()
    {
        if (PressingUseItem(m_character.ControllerType) && m_character.EquippedBreath != null)
        {
            // The state is switched before UseItem is called; an equipped breath is the only
            // precondition checked here.
            m_character.StateMachine.ChangeState(CharacterStateMachine.CharacterState.STATE_UseItem);
            m_character.UseItem();
        }
    }

    //Stop the player from moving. Don't override jumping and letting go of the movement though
    private void KillMovement()
    {
        // In the air, ForwardInput is left at its last value, so horizontal drift chosen before
        // the attack continues.
        if (m_movement.Controller.isGrounded)
        {
            m_movement.ForwardInput = 0;
        }

    }

    //Stop the player from moving
    private void UpdateDashing()
    {
        // Called every frame of a dash or its cooldown, so no walking input builds up during it.
        m_movement.ForwardInput = 0;
    }

    /// <summary>
    /// Refreshes the per-control keyboard and joystick pressed snapshots that GetAxisDown and
    /// GetAxisUp compare against. The arrays must exist before those functions are called, and this
    /// method creates them on its first call.
    /// </summary>
    public static void StaticLateUpdate()
    {
        if (s_KeyboardAxisDown == null)
        {
            // Sized to the number of ControlsType values and indexed by (int)ControlsType. This
            // assumes the enum's values run from 0 to count - 1.
            s_KeyboardAxisDown = new bool[Enum.GetValues(typeof(ControlsType)).Length];
        }
        if(s_JoystickOneAxisDown == null)
        {
            s_JoystickOneAxisDown = new bool[Enum.GetValues(typeof(ControlsType)).Length];
        }
        if(s_JoystickTwoAxisDown == null)
        {
            s_JoystickTwoAxisDown = new bool[Enum.GetValues(typeof(ControlsType)).Length];
        }

        // Indices 1 through Length - 2 are refreshed. Entries 0 and Length - 1 are never written
        // here and stay false, so edge queries for those two controls compare against false.
        for(int i = 1; i < s_KeyboardAxisDown.Length - 1; ++i)
        {
            ButtonType buttonType = ControlsManager.KeyboardControls[(ControlsType)i];
            // Keyboard "held" state is stored at 0.8, the same threshold GetAxisDown and GetAxisUp
            // test the live value against.
            s_KeyboardAxisDown[i] = GetAxisHelper(buttonType.ToString(), 0.8f);

        }
        // The same snapshot for the first joystick's bindings, using the same index range as the
        // keyboard loop.
        for (int i = 1; i < s_JoystickOneAxisDown.Length - 1; ++i)
        {
            ButtonType buttonType = ControlsManager.JoystickOneControls[(ControlsType)i];
            // The right trigger binding counts as pressed when its axis is below -0.8; every other
            // binding counts as pressed above 0.8.
            if (buttonType != ButtonType.BUTTON_Joystick_1_Trigger_Right)
            {
                s_JoystickOneAxisDown[i] = GetAxisHelper(buttonType.ToString(), 0.8f);
            }
            else
            {
                s_JoystickOneAxisDown[i] = GetAxisHelper(buttonType.ToString(), -0.8f);
            }

        }
        // The same snapshot for the second joystick, with its own right trigger binding tested
        // against -0.8.
        for (int i = 1; i < s_JoystickTwoAxisDown.Length - 1; ++i)
        {
            ButtonType buttonType = ControlsManager.JoystickTwoControls[(ControlsType)i];
            if (buttonType != ButtonType.BUTTON_Joystick_2_Trigger_Right)
            {
                s_JoystickTwoAxisDown[i] = GetAxisHelper(buttonType.ToString(), 0.8f);
            }
            else
            {
                s_JoystickTwoAxisDown[i] = GetAxisHelper(buttonType.ToString(), -0.8f);
            }
        }
    }

    /// <summary>
    /// Returns true when a control is past its threshold now but was not at the last
    /// StaticLateUpdate snapshot. The result therefore stays true from the frame of the press until
    /// the next snapshot.
    /// </summary>
    static bool GetAxisDown(InputType a_inputType, ControlsType a_controlType)
    {
        ButtonType buttonType = ButtonType.BUTTON_Invalid;


        switch (a_inputType)
        {
            case InputType.INPUT_Keyboard:
                // Looks up the current rebinding, so a change in ControlsManager takes effect on
                // the next call.
                buttonType = ControlsManager.KeyboardControls[a_controlType];

                // Example: snapshot false and axis now 0.9 gives true; snapshot true and axis 0.9
                // gives false (still held); snapshot false and axis 0.5 gives false.
                if (!s_KeyboardAxisDown[(int)a_controlType] && GetAxisHelper(buttonType.ToString(), 0.8f))
                {
                    return true;
                }

                return false;
            case InputType.INPUT_JoystickOne:
                buttonType = ControlsManager.JoystickOneControls[a_controlType];
                // Same edge rule for the first joystick; only the right trigger binding tests
                // against -0.8.
                if (buttonType != ButtonType.BUTTON_Joystick_1_Trigger_Right)
                {
                    if (!s_JoystickOneAxisDown[(int)a_controlType] && GetAxisHelper(buttonType.ToString(), 0.8f))
                    {
                        return true;
                    }
                }
                else
                {
                    if (!s_JoystickOneAxisDown[(int)a_controlType] && GetAxisHelper(buttonType.ToString(), -0.8f))
                    {
                        return true;
                    }
                }

                return false;
            case InputType.INPUT_JoystickTwo:
                buttonType = ControlsManager.JoystickTwoControls[a_controlType];
                // Same edge rule for the second joystick, with its own right trigger binding.
                if(buttonType != ButtonType.BUTTON_Joystick_2_Trigger_Right)
                { 
                    if (!s_JoystickTwoAxisDown[(int)a_controlType] && GetAxisHelper(buttonType.ToString(), 0.8f))
                    {
                        return true;
                    }
                }
                else
                {
                    if (!s_JoystickTwoAxisDown[(int)a_controlType] && GetAxisHelper(buttonType.ToString(), -0.8f))
                    {
                        return true;
                    }
                }
                return false;


            // Only the three concrete input types are handled; INPUT_Any and any other value
            // throw.
            default:
            {
                throw new Exception("Invalid input type");
            }
        }
    }

    /// <summary>
    /// The mirror of GetAxisDown: true when the last snapshot said pressed and the live value is no
    /// longer past the threshold.
    /// </summary>
    static bool GetAxisUp(InputType a_inputType, ControlsType a_controlType)
    {
        ButtonType buttonType = ButtonType.BUTTON_Invalid;

        switch (a_inputType)
        {
            case InputType.INPUT_Keyboard:
                buttonType = ControlsManager.KeyboardControls[a_controlType];
                // Example: snapshot true and axis now 0.2 gives true (released); snapshot false
                // gives false whatever the live value.
                if (s_KeyboardAxisDown[(int)a_controlType] && !GetAxisHelper(buttonType.ToString(), 0.8f))
                {
                    return true;
                }

                return false;
            case InputType.INPUT_JoystickOne:
                buttonType = ControlsManager.JoystickOneControls[a_controlType];
                // The right trigger binding uses the same negative-threshold rule as in
                // GetAxisDown.
                if (buttonType != ButtonType.BUTTON_Joystick_1_Trigger_Right)
                {
                    if (s_JoystickOneAxisDown[(int)a_controlType] && !GetAxisHelper(buttonType.ToString(), 0.8f))
                    {
                        return true;
                    }
                }
                else
                {
                    if (s_JoystickOneAxisDown[(int)a_controlType] && !GetAxisHelper(buttonType.ToString(), -0.8f))
                    {
                        return true;
                    }
                }
                return false;
            case InputType.INPUT_JoystickTwo:
                buttonType = ControlsManager.JoystickTwoControls[a_controlType];
                if (buttonType != ButtonType.BUTTON_Joystick_2_Trigger_Right)
                {
                    if (s_JoystickTwoAxisDown[(int)a_controlType] && !GetAxisHelper(buttonType.ToString(), 0.8f))
                    {
                        return true;
                    }
                }
                else
                {
                    if (s_JoystickTwoAxisDown[(int)a_controlType] && !GetAxisHelper(buttonType.ToString(), -0.8f))
                    {
                        return true;
                    }
                }
                return false;


            // INPUT_Any and any other value throw here as well.
            default:
            {
                throw new Exception("Invalid input type");
            }
        }
    }

    /// <summary>
    /// Live held state with no edge detection. Callers use it for held controls such as spell
    /// stance and map, and for keyboard movement keys.
    /// </summary>
    static bool GetAxis(InputType a_inputType, ControlsType a_controlType)
    {
        ButtonType buttonType = ButtonType.BUTTON_Invalid;

        switch (a_inputType)
        {
            case InputType.INPUT_Keyboard:
                buttonType = ControlsManager.KeyboardControls[a_controlType];
                return GetAxisHelper(buttonType.ToString(), 0.8f);
            case InputType.INPUT_JoystickOne:
                buttonType = ControlsManager.JoystickOneControls[a_controlType];
                if (buttonType != ButtonType.BUTTON_Joystick_1_Trigger_Right)
                {
                    return GetAxisHelper(buttonType.ToString(), 0.8f);
                }
                // Only the right trigger binding reaches this line and uses the negative
                // threshold.
                return GetAxisHelper(buttonType.ToString(), -0.8f);
            case InputType.INPUT_JoystickTwo:
                buttonType = ControlsManager.JoystickTwoControls[a_controlType];
                if (buttonType != ButtonType.BUTTON_Joystick_2_Trigger_Right)
                {
                    return GetAxisHelper(buttonType.ToString(), 0.8f);
                }
                return GetAxisHelper(buttonType.ToString(), -0.8f);
            default:
                // INPUT_Any is not handled and throws.
                throw new Exception("Invalid joystick num");
        }
    }

    /// <summary>
    /// Reads a Unity input axis named after the ButtonType with its "BUTTON_" prefix removed. The
    /// sign of the threshold picks the test: a positive threshold means the value must be above it,
    /// a negative one means below.
    /// </summary>
    static bool GetAxisHelper(string a_buttonName, float a_threshold)
    {
        // When timeScale is 0, the raw, unsmoothed axis is read instead of the smoothed GetAxis
        // value.
        if (Time.timeScale != 0)
        {
            if (a_threshold > 0)
            {
                // Example: BUTTON_Joystick_1_Trigger_Right becomes "Joystick_1_Trigger_Right"
                // after Substring strips the seven-character prefix.
                return Input.GetAxis(a_buttonName.Substring("BUTTON_".Length)) > a_threshold;
            }
            else
            {
                return Input.GetAxis(a_buttonName.Substring("BUTTON_".Length)) < a_threshold;
            }
        }
        else
        {
            if (a_threshold > 0)
            {
                return Input.GetAxisRaw(a_buttonName.Substring("BUTTON_".Length)) > a_threshold;
            }
            else
            {
                return Input.GetAxisRaw(a_buttonName.Substring("BUTTON_".Length)) < a_threshold;
            }
        }
    }

    /// <summary>
    /// Pressed snapshots per ControlsType, written only by StaticLateUpdate. They stay null until
    /// its first call, and GetAxisDown and GetAxisUp index them directly.
    /// </summary>
    private static bool[] s_KeyboardAxisDown;
    private static bool[] s_JoystickOneAxisDown;
    private static bool[] s_JoystickTwoAxisDown;


    /// <summary>
    /// True if any of the three devices, or their combined INPUT_Any reading, pushes up past 0.9
    /// this frame.
    /// </summary>
    public static bool PressingUpAny()
    {
           if(PressingUp(InputType.INPUT_Keyboard) ||
                PressingUp(InputType.INPUT_JoystickOne) ||
                PressingUp(InputType.INPUT_JoystickTwo) ||
                PressingUp(InputType.INPUT_Any))
            {
                return true;
            }
        return false;
    }
   
    /// <summary>
    /// Any-device down test using the same combination as PressingUpAny.
    /// </summary>
    public static bool PressingDownAny()
    {
        if(PressingDown(InputType.INPUT_Keyboard) ||
                PressingDown(InputType.INPUT_JoystickOne) ||
                PressingDown(InputType.INPUT_JoystickTwo) ||
                PressingDown(InputType.INPUT_Any))
            {
                return true;
            }
        return false;
    }
    /// <summary>
    /// Any-device right test; like the others in this group it is a held-state check, not an edge.
    /// </summary>
    public static bool PressingRightAny()
    {
        if(PressingRight(InputType.INPUT_Keyboard) ||
                PressingRight(InputType.INPUT_JoystickOne) ||
                PressingRight(InputType.INPUT_JoystickTwo) ||
                PressingRight(InputType.INPUT_Any))
            {
                return true;
            }
        return false;
    }
    public static bool PressingLeftAny()
    {
        if(PressingLeft(InputType.INPUT_Keyboard) ||
                PressingLeft(InputType.INPUT_JoystickOne) ||
                PressingLeft(InputType.INPUT_JoystickTwo) ||
                PressingLeft(InputType.INPUT_Any))
            {
                return true;
            }
        return false;
    }

    /// <summary>
    /// Start is edge-triggered, so this is true only on the press frame for any device.
    /// </summary>
    public static bool PressingStartAny()
    {
        if(PressingStart(InputType.INPUT_Keyboard) ||
                PressingStart(InputType.INPUT_JoystickOne) ||
                PressingStart(InputType.INPUT_JoystickTwo) ||
                PressingStart(InputType.INPUT_Any))
            {
                return true;
            }
        return false;
    }

    /// <summary>
    /// Accept from any device. The joystick side reads the same named entries as jump.
    /// </summary>
    public static bool PressingAcceptAny()
    {
        if(PressingAccept(InputType.INPUT_Keyboard) ||
                PressingAccept(InputType.INPUT_JoystickOne) ||
                PressingAccept(InputType.INPUT_JoystickTwo) ||
                PressingAccept(InputType.INPUT_Any))
            {
                return true;
            }
        return false;
    }

    /// <summary>
    /// Cancel from any device. The joystick side reads the same named entries as parry.
    /// </summary>
    public static bool PressingCancelAny()
    {
        if(PressingCancel(InputType.INPUT_Keyboard) ||
                PressingCancel(InputType.INPUT_JoystickOne) ||
                PressingCancel(InputType.INPUT_JoystickTwo) ||
                PressingCancel(InputType.INPUT_Any))
            {
                return true;
            }
        return false;
    }


    /// <summary>
    /// The direction tests use a 0.9 threshold on the combined axes, so partial stick tilts do not
    /// register as presses.
    /// </summary>
    public static bool PressingUp(InputType a_type)
    {
        return GetVerticalAxis(a_type) > 0.9f;
    }
    /// <summary>
    /// Same threshold on the unsmoothed axes. The keyboard part is identical in both versions,
    /// because it is built from GetAxis bindings.
    /// </summary>
    public static bool PressingUpRaw(InputType a_type)
    {
        return GetVerticalAxisRaw(a_type) > 0.9f;
    }
    public static bool PressingDown(InputType a_type)
    {
        return GetVerticalAxis(a_type) < -0.9f;
    }
    public static bool PressingDownRaw(InputType a_type)
    {
        return GetVerticalAxisRaw(a_type) < -0.9f;
    }
    public static bool PressingRight(InputType a_type)
    {
        return GetHorizontalAxis(a_type) > 0.9f;
    }
    public static bool PressingRightRaw(InputType a_type)
    {
        return GetHorizontalAxisRaw(a_type) > 0.9f;
    }
    public static bool PressingLeft(InputType a_type)
    {
        return GetHorizontalAxis(a_type) < -0.9f;
    }
    public static bool PressingLeftRaw(InputType a_type)
    {
        return GetHorizontalAxisRaw(a_type) < -0.9f;
    }

    

    /// <summary>
    /// Keyboard jump is rebindable and edge-tested through GetAxisDown; joysticks read fixed named
    /// buttons with GetButtonDown. Unknown input types return false instead of throwing.
    /// </summary>
    public static bool PressingJump(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                // For INPUT_Any, a press on any of the three devices counts.
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Jump) ||
                    Input.GetButtonDown("Joystick_1_Button_16") ||
                    Input.GetButtonDown("Joystick_2_Button_16");
            case InputType.INPUT_Keyboard:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Jump);
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonDown("Joystick_1_Button_16");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonDown("Joystick_2_Button_16");
            default:
                return false;
        }
    }
    /// <summary>
    /// Held-state jump. The keyboard case uses Input.GetKey on the KeyCode of the current binding,
    /// while INPUT_Any uses GetAxis for the keyboard part.
    /// </summary>
    public static bool HoldingJump(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxis(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Jump) ||
                Input.GetButton("Joystick_1_Button_16") ||
                Input.GetButton("Joystick_2_Button_16");
            case InputType.INPUT_Keyboard:
                return Input.GetKey(ButtonTypeExtensions.ToKeyCode(ControlsManager.KeyboardControls[ControlsType.CONTROLS_Jump]));
            case InputType.INPUT_JoystickOne:
                return Input.GetButton("Joystick_1_Button_16");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButton("Joystick_2_Button_16");
            default:
                return false;
        }
    }
    

    /// <summary>
    /// Parry uses the same edge pattern as jump, with different named joystick buttons.
    /// </summary>
    public static bool PressingParry(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Parry) ||
                    Input.GetButtonDown("Joystick_1_Button_17") ||
                    Input.GetButtonDown("Joystick_2_Button_17");
            case InputType.INPUT_Keyboard:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Parry);
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonDown("Joystick_1_Button_17");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonDown("Joystick_2_Button_17");
            default:
                return false;
        }
    }

    /// <summary>
    /// Melee edge test. It also serves as the cast trigger in CheckSpellCast.
    /// </summary>
    public static bool PressingMelee(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_MeleeAttack) ||
                    Input.GetButtonDown("Joystick_1_Button_18") ||
                    Input.GetButtonDown("Joystick_2_Button_18");
            case InputType.INPUT_Keyboard:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_MeleeAttack);
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonDown("Joystick_1_Button_18");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonDown("Joystick_2_Button_18");
            default:
                return false;
        }
    }
    /// <summary>
    /// Special attack edge test, bound to the keyboard's CONTROLS_LaunchAttack.
    /// </summary>
    public static bool PressingSpecial(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_LaunchAttack) ||
                    Input.GetButtonDown("Joystick_1_Button_19") ||
                    Input.GetButtonDown("Joystick_2_Button_19");
            case InputType.INPUT_Keyboard:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_LaunchAttack);
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonDown("Joystick_1_Button_19");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonDown("Joystick_2_Button_19");
            default:
                return false;
        }
    }
    /// <summary>
    /// Left dash edge test; CheckDashing checks it before the right dash.
    /// </summary>
    public static bool PressingLeftDash(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_DashLeft) ||
                    Input.GetButtonDown("Joystick_1_Button_13") ||
                    Input.GetButtonDown("Joystick_2_Button_13");
            case InputType.INPUT_Keyboard:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_DashLeft);
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonDown("Joystick_1_Button_13");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonDown("Joystick_2_Button_13");
            default:
                return false;
        }
    }
    /// <summary>
    /// Right dash edge test with its own named joystick buttons.
    /// </summary>
    public static bool PressingRightDash(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_DashRight) ||
                    Input.GetButtonDown("Joystick_1_Button_14") ||
                    Input.GetButtonDown("Joystick_2_Button_14");
            case InputType.INPUT_Keyboard:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_DashRight);
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonDown("Joystick_1_Button_14");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonDown("Joystick_2_Button_14");
            default:
                return false;
        }
    }
    /// <summary>
    /// Stance is a held state on every device. The joystick reads analogue axis 5 with a 0.75
    /// threshold rather than a button.
    /// </summary>
    public static bool PressingSpellStance(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxis(InputType.INPUT_Keyboard, ControlsType.CONTROLS_SpellStance) ||
                    Input.GetAxis("Joystick_1_Axis_5") > 0.75f ||
                    Input.GetAxis("Joystick_2_Axis_5") > 0.75f;
            case InputType.INPUT_Keyboard:
                return GetAxis(InputType.INPUT_Keyboard, ControlsType.CONTROLS_SpellStance);
            case InputType.INPUT_JoystickOne:
                return Input.GetAxis("Joystick_1_Axis_5") > 0.75f;
            case InputType.INPUT_JoystickTwo:
                return Input.GetAxis("Joystick_2_Axis_5") > 0.75f;
            default:
                return false;
        }
    }

    /// <summary>
    /// Keyboard item use is edge-triggered, but the joystick check is a held axis past 0.75, which
    /// stays true on every frame the axis is held.
    /// </summary>
    public static bool PressingUseItem(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_UseItem) ||
                    Input.GetAxis("Joystick_1_Axis_6") > 0.75f ||
                    Input.GetAxis("Joystick_2_Axis_6") > 0.75f;
            case InputType.INPUT_Keyboard:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_UseItem);
            case InputType.INPUT_JoystickOne:
                return Input.GetAxis("Joystick_1_Axis_6") > 0.75f;
            case InputType.INPUT_JoystickTwo:
                return Input.GetAxis("Joystick_2_Axis_6") > 0.75f;
            default:
                return false;
        }
    }

    /// <summary>
    /// Edge test for the map button.
    /// </summary>
    public static bool PressingSelect(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Map) ||
                    Input.GetButtonDown("Joystick_1_Button_10") ||
                    Input.GetButtonDown("Joystick_2_Button_10");
            case InputType.INPUT_Keyboard:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Map);
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonDown("Joystick_1_Button_10");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonDown("Joystick_2_Button_10");
            default:
                return false;
        }
    }

    /// <summary>
    /// Release edge for the map button. The keyboard case relies on the snapshot arrays; joysticks
    /// use GetButtonUp.
    /// </summary>
    public static bool ReleasingSelect(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisUp(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Map) ||
                    Input.GetButtonUp("Joystick_1_Button_10") ||
                    Input.GetButtonUp("Joystick_2_Button_10");
            case InputType.INPUT_Keyboard:
                return GetAxisUp(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Map);
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonUp("Joystick_1_Button_10");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonUp("Joystick_2_Button_10");
            default:
                return false;
        }
    }

    /// <summary>
    /// Held test for the map button, used by Update to time the stats HUD hold.
    /// </summary>
    public static bool HoldingSelect(InputType a_type)
    {
        switch (a_type)
        {
            case InputType.INPUT_Any:
                return GetAxis(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Map) ||
                    Input.GetButton("Joystick_1_Button_10") ||
                    Input.GetButton("Joystick_2_Button_10");
            case InputType.INPUT_Keyboard:
                return GetAxis(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Map);
            case InputType.INPUT_JoystickOne:
                return Input.GetButton("Joystick_1_Button_10");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButton("Joystick_2_Button_10");
            default:
                return false;
        }
    }

    /// <summary>
    /// Start edge test, used by Update to open the pause menu or journal.
    /// </summary>
    public static bool PressingStart(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Pause) ||
                    Input.GetButtonDown("Joystick_1_Button_9") ||
                    Input.GetButtonDown("Joystick_2_Button_9");
            case InputType.INPUT_Keyboard:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Pause);
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonDown("Joystick_1_Button_9");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonDown("Joystick_2_Button_9");
            default:
                return false;
        }
    }

    /// <summary>
    /// The joystick entries match PressingJump, so one joystick button acts as both accept and
    /// jump.
    /// </summary>
    public static bool PressingAccept(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Accept) ||
                    Input.GetButtonDown("Joystick_1_Button_16") ||
                    Input.GetButtonDown("Joystick_2_Button_16");
            case InputType.INPUT_Keyboard:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Accept);
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonDown("Joystick_1_Button_16");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonDown("Joystick_2_Button_16");
            default:
                return false;
        }
    }

    /// <summary>
    /// The joystick entries match PressingParry. The keyboard case returns the same result as
    /// GetAxisDown.
    /// </summary>
    public static bool PressingCancel(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                return GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Cancel) ||
                    Input.GetButtonDown("Joystick_1_Button_17") ||
                    Input.GetButtonDown("Joystick_2_Button_17");
            case InputType.INPUT_Keyboard:
                if(GetAxisDown(InputType.INPUT_Keyboard, ControlsType.CONTROLS_Cancel))
                {
                    return true;
                }
                return false; 
            case InputType.INPUT_JoystickOne:
                return Input.GetButtonDown("Joystick_1_Button_17");
            case InputType.INPUT_JoystickTwo:
                return Input.GetButtonDown("Joystick_2_Button_17");
            default:
                return false;
        }
    }

    /// <summary>
    /// Combines several sources into one axis value: the keyboard sum, stick X, and two buttons
    /// read as -1 and +1. If any value is positive, the largest is returned; otherwise the
    /// smallest. For example, stick 0.3 with left pad -1 gives 0.3, because a positive value wins
    /// over a larger negative one.
    /// </summary>
    public static float GetHorizontalAxis(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                float[] comparisonList = {
                    GetHorizontalAxisKeyboard(),
                    Input.GetAxis("Joystick_1_Axis_X"),
                    Input.GetAxis("Joystick_1_Button_7") * -1,
                    Input.GetAxis("Joystick_1_Button_8"),
                    Input.GetAxis("Joystick_2_Axis_X"),
                    Input.GetAxis("Joystick_2_Button_7") * -1,
                    Input.GetAxis("Joystick_2_Button_8")
                };
                // When every value is 0, both Max and Min are 0, so idle input returns 0.
                return Mathf.Max(comparisonList) > 0 ? Mathf.Max(comparisonList) : Mathf.Min(comparisonList);
            case InputType.INPUT_Keyboard:
                return GetHorizontalAxisKeyboard();
            // The same combination for the first joystick alone, using its stick X and its two
            // horizontal buttons.
            case InputType.INPUT_JoystickOne:
                float[] comparisonList2 = {
                    Input.GetAxis("Joystick_1_Axis_X"),
                    Input.GetAxis("Joystick_1_Button_7") * -1,
                    Input.GetAxis("Joystick_1_Button_8")
                };
                return Mathf.Max(comparisonList2) > 0 ? Mathf.Max(comparisonList2) : Mathf.Min(comparisonList2);
            case InputType.INPUT_JoystickTwo:
                float[] comparisonList3 = {
                    Input.GetAxis("Joystick_2_Axis_X"),
                    Input.GetAxis("Joystick_2_Button_7") * -1,
                    Input.GetAxis("Joystick_2_Button_8")
                };
                return Mathf.Max(comparisonList3) > 0 ? Mathf.Max(comparisonList3) : Mathf.Min(comparisonList3);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Same combination as GetHorizontalAxis but with unsmoothed joystick reads; the keyboard part
    /// is unchanged.
    /// </summary>
    public static float GetHorizontalAxisRaw(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                float[] comparisonList = {
                    GetHorizontalAxisKeyboard(),
                    Input.GetAxisRaw("Joystick_1_Axis_X"),
                    Input.GetAxisRaw("Joystick_1_Button_7") * -1,
                    Input.GetAxisRaw("Joystick_1_Button_8"),
                    Input.GetAxisRaw("Joystick_2_Axis_X"),
                    Input.GetAxisRaw("Joystick_2_Button_7") * -1,
                    Input.GetAxisRaw("Joystick_2_Button_8")
                };
                return Mathf.Max(comparisonList) > 0 ? Mathf.Max(comparisonList) : Mathf.Min(comparisonList);
            case InputType.INPUT_Keyboard:
                return GetHorizontalAxisKeyboard();
            case InputType.INPUT_JoystickOne:
                float[] comparisonList2 = {
                    Input.GetAxisRaw("Joystick_1_Axis_X"),
                    Input.GetAxisRaw("Joystick_1_Button_7") * -1,
                    Input.GetAxisRaw("Joystick_1_Button_8")
                };
                return Mathf.Max(comparisonList2) > 0 ? Mathf.Max(comparisonList2) : Mathf.Min(comparisonList2);
            case InputType.INPUT_JoystickTwo:
                float[] comparisonList3 = {
                    Input.GetAxisRaw("Joystick_2_Axis_X"),
                    Input.GetAxisRaw("Joystick_2_Button_7") * -1,
                    Input.GetAxisRaw("Joystick_2_Button_8")
                };
                return Mathf.Max(comparisonList3) > 0 ? Mathf.Max(comparisonList3) : Mathf.Min(comparisonList3);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Builds -1, 0 or +1 from the bound move keys. Holding both left and right cancels out to 0.
    /// </summary>
    private static float GetHorizontalAxisKeyboard()
    {
        float keyAxis = 0;

        if (GetAxis(InputType.INPUT_Keyboard, ControlsType.CONTROLS_MoveLeft))
        {
            keyAxis -= 1;
        }
        if (GetAxis(InputType.INPUT_Keyboard, ControlsType.CONTROLS_MoveRight))
        {
            keyAxis += 1;
        }

        return keyAxis;
    }

    /// <summary>
    /// Vertical version of the combination. Button_6 is negated here, and the same positive-first
    /// rule applies.
    /// </summary>
    public static float GetVerticalAxis(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                float[] comparisonList = {
                    GetVerticalAxisKeyboard(),
                    Input.GetAxis("Joystick_1_Axis_Y"),
                    Input.GetAxis("Joystick_1_Button_5"),
                    Input.GetAxis("Joystick_1_Button_6") * -1,
                    Input.GetAxis("Joystick_2_Axis_Y"),
                    Input.GetAxis("Joystick_2_Button_5"),
                    Input.GetAxis("Joystick_2_Button_6") * -1
                };
                // Example: stick Y -0.5 with Button_5 at 1 gives 1, since the positive maximum
                // wins.
                return Mathf.Max(comparisonList) > 0 ? Mathf.Max(comparisonList) : Mathf.Min(comparisonList);
            case InputType.INPUT_Keyboard:
                return GetVerticalAxisKeyboard();
            case InputType.INPUT_JoystickOne:
                float[] comparisonList2 = {
                    Input.GetAxis("Joystick_1_Axis_Y"),
                    Input.GetAxis("Joystick_1_Button_5"),
                    Input.GetAxis("Joystick_1_Button_6") * -1,
                };
                return Mathf.Max(comparisonList2) > 0 ? Mathf.Max(comparisonList2) : Mathf.Min(comparisonList2);
            case InputType.INPUT_JoystickTwo:
                float[] comparisonList3 = {
                    Input.GetAxis("Joystick_2_Axis_Y"),
                    Input.GetAxis("Joystick_2_Button_5"),
                    Input.GetAxis("Joystick_2_Button_6") * -1,
                };
                return Mathf.Max(comparisonList3) > 0 ? Mathf.Max(comparisonList3) : Mathf.Min(comparisonList3);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Vertical combination with unsmoothed joystick reads.
    /// </summary>
    public static float GetVerticalAxisRaw(InputType a_type)
    {
        switch(a_type)
        {
            case InputType.INPUT_Any:
                float[] comparisonList = {
                    GetVerticalAxisKeyboard(),
                    Input.GetAxisRaw("Joystick_1_Axis_Y"),
                    Input.GetAxisRaw("Joystick_1_Button_5"),
                    Input.GetAxisRaw("Joystick_1_Button_6") * -1,
                    Input.GetAxisRaw("Joystick_2_Axis_Y"),
                    Input.GetAxisRaw("Joystick_2_Button_5"),
                    Input.GetAxisRaw("Joystick_2_Button_6") * -1
                };
                return Mathf.Max(comparisonList) > 0 ? Mathf.Max(comparisonList) : Mathf.Min(comparisonList);
            case InputType.INPUT_Keyboard:
                return GetVerticalAxisKeyboard();
            case InputType.INPUT_JoystickOne:
                float[] comparisonList2 = {
                    Input.GetAxisRaw("Joystick_1_Axis_Y"),
                    Input.GetAxisRaw("Joystick_1_Button_5"),
                    Input.GetAxisRaw("Joystick_1_Button_6") * -1,
                };
                return Mathf.Max(comparisonList2) > 0 ? Mathf.Max(comparisonList2) : Mathf.Min(comparisonList2);
            case InputType.INPUT_JoystickTwo:
                float[] comparisonList3 = {
                    Input.GetAxisRaw("Joystick_2_Axis_Y"),
                    Input.GetAxisRaw("Joystick_2_Button_5"),
                    Input.GetAxisRaw("Joystick_2_Button_6") * -1,
                };
                return Mathf.Max(comparisonList3) > 0 ? Mathf.Max(comparisonList3) : Mathf.Min(comparisonList3);
            default:
                return 0;
        }
    }
    /// <summary>
    /// Builds -1, 0 or +1 from the bound up and down keys; both held gives 0.
    /// </summary>
    private static float GetVerticalAxisKeyboard()
    {
        float keyAxis = 0;

        if (GetAxis(InputType.INPUT_Keyboard, ControlsType.CONTROLS_MoveDown))
        {
            keyAxis -= 1;
        }
        if (GetAxis(InputType.INPUT_Keyboard, ControlsType.CONTROLS_MoveUp))
        {
            keyAxis += 1;
        }

        return keyAxis;
    }

    /// <summary>
    /// Returns a unit aim vector. Mouse aiming (keyboard without eight-way) points from
    /// a_fromPosition to the cursor projected as in CheckSpellStance. Other modes use the combined
    /// axes with a 0.1 dead zone, returning zero when both axes are inside it.
    /// </summary>
    public static Vector3 GetNormalizedDirection(Vector3 a_fromPosition, InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard && !SettingsManager.GetEightWayAiming())
        {
            Vector3 worldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z * -1));
            Vector3 directionVector = worldPosition - a_fromPosition;
            // There is no dead zone here. A cursor exactly on a_fromPosition gives a zero-length
            // vector, which normalizes to zero.
            return directionVector.normalized;
        }
        else
        {
            // Example: stick (0.05, 0.08) returns zero, while (0.05, 0.5) passes and normalizes to
            // about (0.1, 0.995).
            if (Mathf.Abs(GetHorizontalAxis(a_type)) < 0.1f && Mathf.Abs(GetVerticalAxis(a_type)) < 0.1f)
            {
                return Vector3.zero;
            }

            return new Vector3(GetHorizontalAxis(a_type), GetVerticalAxis(a_type), 0).normalized;
        }
    }


    /// <summary>
    /// Same as GetNormalizedDirection without normalizing. The mouse result's length is the world
    /// distance to the cursor, and the stick result keeps the axis magnitudes.
    /// </summary>
    public static Vector3 GetRawDirection(Vector3 a_fromPosition, InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard && !SettingsManager.GetEightWayAiming())
        {
            Vector3 worldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z * -1));
            Vector3 directionVector = worldPosition - a_fromPosition;
            return directionVector;
        }
        else
        {
            if (Mathf.Abs(GetHorizontalAxis(a_type)) < 0.1f && Mathf.Abs(GetVerticalAxis(a_type)) < 0.1f)
            {
                return Vector3.zero;
            }

            return new Vector3(GetHorizontalAxis(a_type), GetVerticalAxis(a_type), 0);

        }
    }

    /// <summary>
    /// Aim restricted to the right half-plane: negative x is clamped to 0. For example, stick
    /// (-0.7, 0.7) becomes (0, 0.7), then (0, 1). Unlike GetNormalizedDirection, there is no dead
    /// zone, so a pure left input returns zero.
    /// </summary>
    public static Vector3 GetNormalizedRightDirection(Vector3 a_fromPosition, InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard && !SettingsManager.GetEightWayAiming())
        {
            Vector3 worldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z * -1));
            Vector3 directionVector = worldPosition - a_fromPosition;

            //Get the horizontal and vertical then normalize them
            return new Vector3(Mathf.Max(0, directionVector.x), directionVector.y, 0).normalized;
        }
        else
        {
            return new Vector3(Mathf.Max(0, GetHorizontalAxis(a_type)), GetVerticalAxis(a_type), 0).normalized;
        }
    }

    /// <summary>
    /// Mirror of the right version: positive x is clamped to 0, so aiming rightward while facing
    /// left collapses onto the vertical axis.
    /// </summary>
    public static Vector3 GetNormalizedLeftDirection(Vector3 a_fromPosition, InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard && !SettingsManager.GetEightWayAiming())
        {
            Vector3 worldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.transform.position.z * -1));
            Vector3 directionVector = worldPosition - a_fromPosition;

            //Get the horizontal and vertical then normalize them
            return new Vector3(Mathf.Min(0, directionVector.x), directionVector.y, 0).normalized;
        }
        else
        {
            return new Vector3(Mathf.Min(0, GetHorizontalAxis(a_type)), GetVerticalAxis(a_type), 0).normalized;
        }
    }

    /// <summary>
    /// The getters that load from Resources keep the texture here, so each path is loaded once. If
    /// Resources.Load returns nothing, the field stays null and the load is retried on the next
    /// call.
    /// </summary>
    private static Texture2D s_keyJumpIcon;
    private static Texture2D s_joyJumpIcon;
    private static Texture2D s_keyMeleeIcon;
    private static Texture2D s_joyMeleeIcon;
    private static Texture2D s_keySpecialIcon;
    private static Texture2D s_joySpecialIcon;
    private static Texture2D s_keyParryIcon;
    private static Texture2D s_joyParryIcon;
    private static Texture2D s_keyLeftDashIcon;
    private static Texture2D s_joyLeftDashIcon;
    private static Texture2D s_keyRightDashIcon;
    private static Texture2D s_joyRightDashIcon;
    private static Texture2D s_keySpellStanceIcon;
    private static Texture2D s_joySpellStanceIcon;
    private static Texture2D s_keyItemIcon;
    private static Texture2D s_joyItemIcon;
    private static Texture2D s_keyAcceptIcon;
    private static Texture2D s_joyAcceptIcon;
    private static Texture2D s_keyCancelIcon;
    private static Texture2D s_joyCancelIcon;
    private static Texture2D s_keyStartIcon;
    private static Texture2D s_joyStartIcon;
    private static Texture2D s_keySelectIcon;
    private static Texture2D s_joySelectIcon;
    private static Texture2D s_keyAimIcon;
    private static Texture2D s_joyAimIcon;
    private static Texture2D s_keyRightIcon;
    private static Texture2D s_joyRightIcon;
    private static Texture2D s_keyLeftIcon;
    private static Texture2D s_joyLeftIcon;
    private static Texture2D s_keyUpIcon;
    private static Texture2D s_joyUpIcon;
    private static Texture2D s_keyDownIcon;
    private static Texture2D s_joyDownIcon;
    private static Texture2D s_keyMagnetAimDirectionIcon;
    private static Texture2D s_joyMagnetAimDirectionIcon;
    private static Texture2D s_aimDirectionIcon;
    private static Texture2D s_indicatorIcon;
    /// <summary>
    /// Keyboard directional icons follow the current key binding. Every other input type gets one
    /// fixed stick image, whatever the joystick bindings are.
    /// </summary>
    public static Texture2D GetRightIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_MoveRight]);
        }
        if (s_joyRightIcon == null)
        {
            s_joyRightIcon = Resources.Load(ICON_360_PATH + "Left_Stick_Right") as Texture2D;


        }
        return s_joyRightIcon;
    }
    public static Texture2D GetLeftIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_MoveLeft]);
        }
        if (s_joyLeftIcon == null)
        {
            s_joyLeftIcon = Resources.Load(ICON_360_PATH+"Left_Stick_Left") as Texture2D;


        }
        return s_joyLeftIcon;
    }
    public static Texture2D GetUpIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_MoveUp]);
        }
        if (s_joyUpIcon == null)
        {
            s_joyUpIcon = Resources.Load(ICON_360_PATH+"Left_Stick_Up") as Texture2D;


        }
        return s_joyUpIcon;
    }
    public static Texture2D GetDownIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_MoveDown]);
        }
        if (s_joyDownIcon == null)
        {
            s_joyDownIcon = Resources.Load(ICON_360_PATH+"Left_Stick_Down") as Texture2D;
        }
        return s_joyDownIcon;
    }

    /// <summary>
    /// Button icons follow the current binding for the device. Any type other than keyboard and the
    /// first joystick, including INPUT_Any, uses the second joystick's bindings.
    /// </summary>
    public static Texture2D GetJumpIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_Jump]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_Jump]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_Jump]);
        }
    }
    public static Texture2D GetMeleeIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_MeleeAttack]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_MeleeAttack]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_MeleeAttack]);

        }
    }
    public static Texture2D GetSpecialIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_LaunchAttack]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_LaunchAttack]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_LaunchAttack]);
        }
    }
    public static Texture2D GetParryIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_Parry]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_Parry]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_Parry]);
        }
    }
    public static Texture2D GetLeftDashIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_DashLeft]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_DashLeft]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_DashLeft]);
        }
    }
    public static Texture2D GetRightDashIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_DashRight]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_DashRight]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_DashRight]);
        }
    }
    /// <summary>
    /// Icon for the current spell stance binding, chosen by device as in the other button icon
    /// getters.
    /// </summary>
    public static Texture2D GetSpellStaneIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_SpellStance]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_SpellStance]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_SpellStance]);
        }
    }
    public static Texture2D GetUseItemIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_UseItem]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_UseItem]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_UseItem]);
        }
    }
    public static Texture2D GetAcceptIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_Accept]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_Accept]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_Accept]);
        }
    }
    public static Texture2D GetCancelIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_Cancel]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_Cancel]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_Cancel]);
        }
    }
    /// <summary>
    /// Icon for the pause binding; note that it reads CONTROLS_Pause, matching PressingStart.
    /// </summary>
    public static Texture2D GetPauseIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_Pause]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_Pause]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_Pause]);
        }
    }
    /// <summary>
    /// Icon for the map binding used by the select functions.
    /// </summary>
    public static Texture2D GetSelectIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.KeyboardControls[ControlsType.CONTROLS_Map]);
        }
        if (a_type == InputType.INPUT_JoystickOne)
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickOneControls[ControlsType.CONTROLS_Map]);
        }
        else
        {
            return ButtonTypeExtensions.Icon(ControlsManager.JoystickTwoControls[ControlsType.CONTROLS_Map]);
        }
    }


    /// <summary>
    /// Aim icon: the keyboard gets a fixed mouse image, and every other type a fixed stick image,
    /// both cached after the first successful load.
    /// </summary>
    public static Texture2D GetAimIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            if (s_keyAimIcon == null)
            {
                s_keyAimIcon = Resources.Load(ICON_KEYBOARD_PATH + "Mouse_All_Directions") as Texture2D;


            }
            return s_keyAimIcon;
        }
        else
        {
            if (s_joyAimIcon == null)
            {
                s_joyAimIcon = Resources.Load(ICON_360_PATH + "Left_Stick_All_Directions") as Texture2D;


            }
            return s_joyAimIcon;
        }
    }

    /// <summary>
    /// The keyboard gets a fixed key image; the joystick shares its image path with GetAimIcon but
    /// is cached in its own field.
    /// </summary>
    public static Texture2D GetMagnetAllDirectionIcon(InputType a_type)
    {
        if (a_type == InputType.INPUT_Keyboard)
        {
            if (s_keyMagnetAimDirectionIcon == null)
            {
                s_keyMagnetAimDirectionIcon = Resources.Load(ICON_KEYBOARD_PATH + "WASD") as Texture2D;
            }
            return s_keyMagnetAimDirectionIcon;
        }
        else
        {
            if (s_joyMagnetAimDirectionIcon == null)
            {
                s_joyMagnetAimDirectionIcon = Resources.Load(ICON_360_PATH + "Left_Stick_All_Directions") as Texture2D;
            }
            return s_joyMagnetAimDirectionIcon;
        }
    }

    /// <summary>
    /// Ignores a_type and returns the same cached arrow texture for every device.
    /// </summary>
    public static Texture2D GetAimDirectionIcon(InputType a_type)
    {
        if (s_aimDirectionIcon == null)
        {
            s_aimDirectionIcon = Resources.Load("ControllerIcons/DirectionalArrows/Directional_Arrow_Diagonal") as Texture2D;


        }
        return s_aimDirectionIcon;
    }

    /// <summary>
    /// Ignores a_type and returns one cached texture, loaded from a path outside the controller
    /// icon folders.
    /// </summary>
    public static Texture2D GetIndicatorIcon(InputType a_type)
    {
        if (s_indicatorIcon == null)
        {
            s_indicatorIcon = Resources.Load("RandomIcons/checkit") as Texture2D;


        }
        return s_indicatorIcon;
    }
}
