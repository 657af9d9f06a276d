/*
 * Displays a controls screen that lists each action with its label and input icons, with two
 * bottom buttons that either rebind the keyboard controls one after another or restore their
 * defaults. After Initialize, the GUI manager opens it with ActivateHUD. From then on UpdateHUD
 * reads keyboard and pad navigation, while DrawHUD draws with Unity's immediate-mode GUI and also
 * handles mouse hover and clicks. Both paths share m_bindingKeys, m_currentlyBinding and
 * m_currentSelection, so a binding started by a key or a click is advanced in UpdateHUD and shown
 * in DrawHUD. Cancelling saves the bindings through ControlsManager and hands control back to the
 * GUI manager.
 */
using GNU.Gettext;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ControlsHUD : MonoBehaviour
{
	public Texture2D m_backgroundTexture;
	public Texture2D m_borderTexture;
	/// <summary>
	/// Drawn as the second icon on the Interact row, after the melee icon.
	/// </summary>
	public Texture2D m_indicatorTexture;
	/// <summary>
	/// Shared by every text label. DrawHUD keeps reassigning its size, color and alignment, and
	/// each label uses whatever was set last, so reordering those assignments changes how later
	/// rows look.
	/// </summary>
	public GUIStyle m_textStyle;

	/// <summary>
	/// Built in Initialize; its background is swapped between the manager's large panel texture and
	/// title texture just before each use.
	/// </summary>
	private GUIStyle m_backgroundStyle;
	/// <summary>
	/// Its background is replaced before every icon label, so this one style serves all icons.
	/// </summary>
	private GUIStyle m_iconStyle;
	
	private GUIManager m_guiManager;

	private Player m_player;
	/// <summary>
	/// Chooses which icon set DrawHUD shows and which input type SetControl writes to; reset to
	/// INPUT_Invalid on close.
	/// </summary>
	private InputType m_inputType;
	/// <summary>
	/// Handed back to the GUI manager on close.
	/// </summary>
	private bool m_fromPauseMenu;
	/// <summary>
	/// True while controls are being captured; navigation, accept and cancel are not read in this
	/// mode.
	/// </summary>
	private bool m_bindingKeys;
	/// <summary>
	/// The next control to capture; it steps forward through ControlsType until it reaches
	/// CONTROLS_Max.
	/// </summary>
	private ControlsType m_currentlyBinding;
	/// <summary>
	/// True when the previous binding frame found no scanned input held, so one press binds only
	/// one control.
	/// </summary>
	private bool m_axesUp;

	/// <summary>
	/// False for the first two frames after opening (see AcceptInput), so the press that opened the
	/// screen is not also read as a choice here.
	/// </summary>
	private bool m_acceptingInput;
	
	/// <summary>
	/// The two buttons under the list; the selected one is drawn green.
	/// </summary>
	private enum Selection
	{
		SELECTION_Rebind,
		SELECTION_Restore
	};
	
	private Selection m_currentSelection;
	
	/// <summary>
	/// Must run before DrawHUD, which uses both styles and the manager reference.
	/// </summary>
	public void Initialize(GUIManager a_manager)
	{
		// store a pointer to the GUI manager
		m_guiManager = a_manager;
		
		m_backgroundStyle = new GUIStyle();
		m_iconStyle = new GUIStyle();
		
		// Make sure the selection is default.
		m_currentSelection = Selection.SELECTION_Rebind;
	}
	
	public void ActivateHUD(InputType a_type, bool a_fromPauseMenu, Player a_player)
	{
		// Ensure that we do not accept input when activated.
		m_acceptingInput = false;
		// AcceptInput sets m_acceptingInput back to true two frames later.
		StartCoroutine("AcceptInput");
		
		// Assign the player.
		m_player = a_player;
		m_inputType = a_type;
		
		// Reset axes up to neutral.
		m_axesUp = false;
		
		// Assign whether the HUD was activated with a pause menu or normally.
		m_fromPauseMenu = a_fromPauseMenu;
		
		// Reopening always starts in navigation mode.
		m_bindingKeys = false;
		
		// Play audio.
		PlayClipOpenSFX();
		
		// Make sure the selection is default.
		m_currentSelection = Selection.SELECTION_Rebind;
	}
	
	/// <summary>
	/// Per-frame input, driven by the GUI manager: while binding, the next key pressed once every
	/// key is up binds the next control; otherwise left and right pick a button, accept takes it
	/// (keyboard only, as a click) and cancel closes the screen.
	/// </summary>
	public void UpdateHUD()
	{
		// Until AcceptInput has run, every input is ignored, and so are mouse clicks in DrawHUD.
		if( m_acceptingInput == false )
		{
			return;
		}
		// Binding mode takes priority over the other branches, so a cancel press is not read here;
		// Esc is inside the scanned range below.
		if( m_bindingKeys == true )
		{
			bool axisDown = false;
			// Scans every ButtonType from Keyboard_W to Keyboard_Esc inclusive, in enum order, so
			// the range depends on how that enum is ordered.
			for( ButtonType type = ButtonType.BUTTON_Keyboard_W; type <= ButtonType.BUTTON_Keyboard_Esc; ++type )
			{
				// axisDown is passed back in, so after the first held input the remaining calls
				// return true without reading their axes.
				axisDown = CheckAxisBinding(type, axisDown);
			}
			// Example: the player holds W while m_axesUp is true, so W is bound to CONTROLS_MoveUp
			// and the next control becomes current. Because axisDown is true, m_axesUp turns
			// false, and nothing more binds until a frame in which all scanned inputs are
			// released.
			m_axesUp = !axisDown;
		}
		else if( InputManager.PressingLeftAny() && m_currentSelection != Selection.SELECTION_Rebind )
		{
			PlaySoundTick();
			m_currentSelection = Selection.SELECTION_Rebind;
		}
		else if( InputManager.PressingRightAny() && m_currentSelection != Selection.SELECTION_Restore )
		{
			PlaySoundTick();
			m_currentSelection = Selection.SELECTION_Restore;
		}
		else if( InputManager.PressingAcceptAny() && m_inputType == InputType.INPUT_Keyboard )
		{
			if( m_currentSelection == Selection.SELECTION_Rebind )
			{
				m_bindingKeys = true;
				// Binding always starts at CONTROLS_MoveUp, the same start the Rebind button uses.
				m_currentlyBinding = ControlsType.CONTROLS_MoveUp;
			}
			else
			{
				// The new defaults take effect at once but are saved only when the screen closes.
				RestoreDefaults(InputType.INPUT_Keyboard);
			}
		}
		else if( InputManager.PressingCancelAny() )
		{
			PlaySoundCancel();
			DeactivateHUD();
		}
	}
	
	private void DeactivateHUD()
	{
		// Saves before handing back, so any rebinding or restore made here is kept.
		ControlsManager.SaveControls();
		
		// Have the GUI re-activate the pause menu.
		m_guiManager.DeactivateControlsHUD(m_fromPauseMenu, m_player);
		
		// Clear out all references.
		m_player = null;
		// Cleared only after the call above, which still receives the player and the flag.
		m_inputType = InputType.INPUT_Invalid;
		m_fromPauseMenu = false;
	}
	
	/// <summary>
	/// Returns true when this input, or an earlier one in the scan, is held. It binds this input to
	/// m_currentlyBinding only if the previous frame had all inputs up.
	/// </summary>
	private bool CheckAxisBinding(ButtonType a_type, bool a_axisAlreadyDown)
	{
		// Makes the first held input in scan order the only one that can bind this frame.
		if( a_axisAlreadyDown == true )
		{
			return true;
		}
		
		// The right triggers also count when pushed below -0.9; a positive reading still falls
		// through to the general test below.
		if( a_type == ButtonType.BUTTON_Joystick_1_Trigger_Right ||
			a_type == ButtonType.BUTTON_Joystick_2_Trigger_Right )
		{
			// The axis name is the enum name without its "BUTTON_" prefix, e.g. BUTTON_Keyboard_W
			// reads axis "Keyboard_W", so each scanned type needs a matching axis in Unity's input
			// settings.
			if( Input.GetAxis(a_type.ToString().Substring(("BUTTON_").Length)) < -0.9f )
			{
				if( m_axesUp == true )
				{
					ControlsManager.SetControl(m_currentlyBinding, m_inputType, a_type);
					// Moves to the next ControlsType in declaration order.
					m_currentlyBinding++;
					// Reaching CONTROLS_Max ends binding mode and brings the bottom buttons back.
					if( m_currentlyBinding == ControlsType.CONTROLS_Max )
					{
						m_bindingKeys = false;
					}
				}
				
				return true;
			}
		}
		
		// Counts as pressed only beyond 0.9, so small axis values never bind.
		if( Input.GetAxis(a_type.ToString().Substring(("BUTTON_").Length)) > 0.9f )
		{
			if( m_axesUp == true )
			{			
				ControlsManager.SetControl(m_currentlyBinding, m_inputType, a_type);
				m_currentlyBinding++;
				if( m_currentlyBinding == ControlsType.CONTROLS_Max )
				{
					m_bindingKeys = false;
				}
			}
			
			return true;
		}
		
		return false;
	}
	
	public void DrawHUD()
	{
		// Draw the background.
		m_backgroundStyle.normal.background = m_guiManager.m_backgroundLarge;
		// The panel covers the middle 80% of the screen; at 1920x1080 it is Rect(192, 108, 1536,
		// 864).
		Rect backRect = new Rect(0.1f * Screen.width, 0.1f * Screen.height, 0.8f * Screen.width, 0.8f * Screen.height);
		GUI.Label(backRect, string.Empty, m_backgroundStyle);
		
		// Inset by 5% of the panel height on every side. For the 864-high panel that is 43.2
		// pixels, giving Rect(235.2, 151.2, 1449.6, 777.6).
		Rect drawRect = new Rect(backRect.xMin + 0.05f * backRect.height, backRect.yMin + 0.05f * backRect.height, backRect.width-0.1f*backRect.height, 0.9f * backRect.height);
		
		// Inside the group every Rect is relative to drawRect, so the fractions below are of its
		// width and height.
		GUI.BeginGroup(drawRect);
		
		m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(44);
		m_textStyle.normal.textColor = Color.black;
		m_textStyle.alignment = TextAnchor.MiddleCenter;
		
		// Draw the title.
		m_backgroundStyle.normal.background = m_guiManager.m_backgroundTitle;
		// The title plate is twice as wide as the localized title text.
		float titleWidth = m_textStyle.CalcSize(new GUIContent(Localize.String("Controls"))).x * 2.0f;
		// The plate is drawn first, then the title across the full width, centered, so the text
		// lands in the middle of the plate.
		GUI.Label(new Rect((drawRect.width-titleWidth)/2.0f, 0.0f, titleWidth, 0.12f * drawRect.height), string.Empty, m_backgroundStyle);
		GUI.Label(new Rect(0.0f, 0.0f, drawRect.width, 0.12f * drawRect.height), Localize.String("Controls"), m_textStyle);
		
		// Reset the title size.
		m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(40);
		m_textStyle.normal.textColor = Color.white;
		m_textStyle.alignment = TextAnchor.MiddleCenter;
		
		// Rows are 0.07 of the height tall with gaps of 0.01, so row n sits at 0.3 + 0.08n of the
		// height; in the 777.6-high group, row 2 starts at about 357.7 pixels.
		float yOffset = 0.3f * drawRect.height;
		float height = 0.07f * drawRect.height;
		
		m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(30);
		m_textStyle.alignment = TextAnchor.MiddleRight;

		// Left
		SetKeyColor(ControlsType.CONTROLS_MoveLeft);
		// The movement rows sit above yOffset, at n = -2 and -1. The label fills 0 to 0.25 of the
		// width, right-aligned, and its icon starts at 0.26.
		GUI.Label(new Rect(0.0f, yOffset - 0.02f * drawRect.height - 2.0f * height, 0.25f * drawRect.width, height), Localize.String("Left"), m_textStyle);
		m_iconStyle.normal.background = InputManager.GetLeftIcon(m_inputType);
		GUI.Label(new Rect(0.26f * drawRect.width, yOffset - 0.02f * drawRect.height - 2.0f * height, height, height), string.Empty, m_iconStyle);
		
		// Right
		SetKeyColor(ControlsType.CONTROLS_MoveRight);
		GUI.Label(new Rect(0.0f, yOffset - 0.01f * drawRect.height - 1.0f * height, 0.25f * drawRect.width, height), Localize.String("Right"), m_textStyle);
		m_iconStyle.normal.background = InputManager.GetRightIcon(m_inputType);
		GUI.Label(new Rect(0.26f * drawRect.width, yOffset - 0.01f * drawRect.height - 1.0f * height, height, height), string.Empty, m_iconStyle);
		
		// Up
		SetKeyColor(ControlsType.CONTROLS_MoveUp);
		// The second column puts labels at 0.5 to 0.75 of the width and icons at 0.76.
		GUI.Label(new Rect(0.5f * drawRect.width, yOffset - 0.02f * drawRect.height - 2.0f * height, 0.25f * drawRect.width, height), Localize.String("Up"), m_textStyle);
		m_iconStyle.normal.background = InputManager.GetUpIcon(m_inputType);
		GUI.Label(new Rect(0.76f * drawRect.width, yOffset - 0.02f * drawRect.height - 2.0f * height, height, height), string.Empty, m_iconStyle);
		
		// Down
		SetKeyColor(ControlsType.CONTROLS_MoveDown);
		GUI.Label(new Rect(0.5f * drawRect.width, yOffset - 0.01f * drawRect.height - 1.0f * height, 0.25f * drawRect.width, height), Localize.String("Down"), m_textStyle);
		m_iconStyle.normal.background = InputManager.GetDownIcon(m_inputType);
		GUI.Label(new Rect(0.76f * drawRect.width, yOffset - 0.01f * drawRect.height - 1.0f * height, height, height), string.Empty, m_iconStyle);
		
		// Melee attack
		SetKeyColor(ControlsType.CONTROLS_MeleeAttack);
		// Row 0 of the left column.
		GUI.Label(new Rect(0.0f, yOffset, 0.25f * drawRect.width, height), Localize.String("Melee Attack"), m_textStyle);
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetMeleeIcon(m_inputType);
		GUI.Label(new Rect(0.26f * drawRect.width, yOffset, height, height), string.Empty, m_iconStyle);
		
		// Launch attack
		SetKeyColor(ControlsType.CONTROLS_LaunchAttack);
		GUI.Label(new Rect(0.0f, yOffset + 0.01f * drawRect.height + height, 0.25f * drawRect.width, height), Localize.String("Launch Attack"), m_textStyle);	
		// A "+" between two icons marks a combination; the second icon starts at 0.27 of the width
		// plus 1.75 row heights, past the "+".
		GUI.Label(new Rect(0.26f * drawRect.width + height, yOffset + 0.01f * drawRect.height + height, 0.75f * height, height), Localize.String("+"), m_textStyle);
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetSpecialIcon(m_inputType);
		GUI.Label(new Rect(0.26f * drawRect.width, yOffset + 0.01f * drawRect.height + height, height, height), string.Empty, m_iconStyle);
		m_iconStyle.normal.background = InputManager.GetAimIcon(m_inputType);
		GUI.Label(new Rect(0.27f * drawRect.width + 1.75f * height, yOffset + 0.01f * drawRect.height + height, height, height), string.Empty, m_iconStyle);
		
		// Jump
		SetKeyColor(ControlsType.CONTROLS_Jump);
		GUI.Label(new Rect(0.0f, yOffset + 0.02f * drawRect.height + 2.0f * height, 0.25f * drawRect.width, height), Localize.String("Jump"), m_textStyle);	
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetJumpIcon(m_inputType);
		GUI.Label(new Rect(0.26f * drawRect.width, yOffset + 0.02f * drawRect.height + 2.0f * height, height, height), string.Empty, m_iconStyle);		
		
		// Parry
		SetKeyColor(ControlsType.CONTROLS_Parry);
		GUI.Label(new Rect(0.0f, yOffset + 0.03f * drawRect.height + 3.0f * height, 0.25f * drawRect.width, height), Localize.String("Parry"), m_textStyle);	
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetParryIcon(m_inputType);
		GUI.Label(new Rect(0.26f * drawRect.width, yOffset + 0.03f * drawRect.height + 3.0f * height, height, height), string.Empty, m_iconStyle);			
		
		// Dash Left
		SetKeyColor(ControlsType.CONTROLS_DashLeft);
		GUI.Label(new Rect(0.5f * drawRect.width, yOffset, 0.25f * drawRect.width, height), Localize.String("Dash Left"), m_textStyle);	
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetLeftDashIcon(m_inputType);
		GUI.Label(new Rect(0.76f * drawRect.width, yOffset, height, height), string.Empty, m_iconStyle);
		
		// Dash Right
		SetKeyColor(ControlsType.CONTROLS_DashRight);
		GUI.Label(new Rect(0.5f * drawRect.width, yOffset + 0.01f * drawRect.height + height, 0.25f * drawRect.width, height), Localize.String("Dash Right"), m_textStyle);	
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetRightDashIcon(m_inputType);
		GUI.Label(new Rect(0.76f * drawRect.width, yOffset + 0.01f * drawRect.height + height, height, height), string.Empty, m_iconStyle);		
		
		// Spell Activation
		SetKeyColor(ControlsType.CONTROLS_SpellStance);
		GUI.Label(new Rect(0.5f * drawRect.width, yOffset + 0.02f * drawRect.height + 2.0f * height, 0.25f * drawRect.width, height), Localize.String("Spell Stance"), m_textStyle);	
		m_textStyle.alignment = TextAnchor.MiddleLeft;
		// "(Hold)" is left-aligned beside the icon, then right alignment is restored for the
		// following labels.
		GUI.Label(new Rect(0.775f * drawRect.width + height, yOffset + 0.02f * drawRect.height + 2.0f * height, 0.75f * height, height), Localize.String("(Hold)"), m_textStyle);	
		m_textStyle.alignment = TextAnchor.MiddleRight;
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetSpellStaneIcon(m_inputType);
		GUI.Label(new Rect(0.76f * drawRect.width, yOffset + 0.02f * drawRect.height + 2.0f * height, height, height), string.Empty, m_iconStyle);		
		
		// Spell Cast
		GUI.Label(new Rect(0.5f * drawRect.width, yOffset + 0.03f * drawRect.height + 3.0f * height, 0.25f * drawRect.width, height), Localize.String("Spell Cast"), m_textStyle);	
		// Three icons joined by two "+" labels: spell stance, melee and aim.
		GUI.Label(new Rect(0.76f * drawRect.width + height, yOffset + 0.03f * drawRect.height + 3.0f * height, 0.75f * height, height), Localize.String("+"), m_textStyle);
		GUI.Label(new Rect(0.77f * drawRect.width + 2.75f * height, yOffset + 0.03f * drawRect.height + 3.0f * height, 0.75f * height, height), Localize.String("+"), m_textStyle);	
		m_iconStyle.normal.background = InputManager.GetSpellStaneIcon(m_inputType);
		GUI.Label(new Rect(0.76f * drawRect.width, yOffset + 0.03f * drawRect.height + 3.0f * height, height, height), string.Empty, m_iconStyle);	
		m_iconStyle.normal.background = InputManager.GetMeleeIcon(m_inputType);
		GUI.Label(new Rect(0.77f * drawRect.width + 1.75f * height, yOffset + 0.03f * drawRect.height + 3.0f * height, height, height), string.Empty, m_iconStyle);	
		m_iconStyle.normal.background = InputManager.GetAimIcon(m_inputType);
		GUI.Label(new Rect(0.775f * drawRect.width + 3.75f * height, yOffset + 0.03f * drawRect.height + 3.0f * height, height, height), string.Empty, m_iconStyle);	
		
		// Use Item
		SetKeyColor(ControlsType.CONTROLS_UseItem);
		GUI.Label(new Rect(0.5f * drawRect.width, yOffset + 0.04f * drawRect.height + 4.0f * height, 0.25f * drawRect.width, height), Localize.String("Use Item"), m_textStyle);	
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetUseItemIcon(m_inputType);
		GUI.Label(new Rect(0.76f * drawRect.width, yOffset + 0.04f * drawRect.height + 4.0f * height, height, height), string.Empty, m_iconStyle);		

		// Interact
		GUI.Label(new Rect(0.0f, yOffset + 0.04f * drawRect.height + 4.0f * height, 0.25f * drawRect.width, height), Localize.String("Interact"), m_textStyle);	
		// Melee plus the indicator texture, followed by the text "Above Head".
		GUI.Label(new Rect(0.26f * drawRect.width + height, yOffset + 0.04f * drawRect.height + 4.0f * height, 0.75f * height, height), Localize.String("+"), m_textStyle);
		m_textStyle.alignment = TextAnchor.MiddleLeft;
		GUI.Label(new Rect(0.27f * drawRect.width + 2.75f * height, yOffset + 0.04f * drawRect.height + 4.0f * height, 0.75f * height, height), Localize.String("Above Head"), m_textStyle);	
		m_textStyle.alignment = TextAnchor.MiddleRight;
		m_iconStyle.normal.background = InputManager.GetMeleeIcon(m_inputType);
		GUI.Label(new Rect(0.26f * drawRect.width, yOffset + 0.04f * drawRect.height + 4.0f * height, height, height), string.Empty, m_iconStyle);	
		m_iconStyle.normal.background = m_indicatorTexture;
		GUI.Label(new Rect(0.27f * drawRect.width + 1.75f * height, yOffset + 0.04f * drawRect.height + 4.0f * height, height, height), string.Empty, m_iconStyle);	
		
		// Reset the text size for the rest.
		m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(40);
		m_textStyle.alignment = TextAnchor.MiddleCenter;
		
		m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(30);
		m_textStyle.alignment = TextAnchor.MiddleRight;
		
		// Pause
		SetKeyColor(ControlsType.CONTROLS_Pause);
		GUI.Label(new Rect(0.5f * drawRect.width, yOffset + 0.05f * drawRect.height + 5.0f * height, 0.25f * drawRect.width, height), Localize.String("Pause"), m_textStyle);	
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetPauseIcon(m_inputType);
		GUI.Label(new Rect(0.76f * drawRect.width, yOffset + 0.05f * drawRect.height + 5.0f * height, height, height), string.Empty, m_iconStyle);		
		
		// Check for Selection Button
		SetKeyColor(ControlsType.CONTROLS_Map);
		// The same select icon appears on two rows, once plain and once marked "(Hold)".
		GUI.Label(new Rect(0.5f * drawRect.width, yOffset + 0.06f * drawRect.height + 6.0f * height, 0.25f * drawRect.width, height), Localize.String("Toggle Minimap"), m_textStyle);	
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetSelectIcon(m_inputType);
		GUI.Label(new Rect(0.76f * drawRect.width, yOffset + 0.06f * drawRect.height + 6.0f * height, height, height), string.Empty, m_iconStyle);		
		
		GUI.Label(new Rect(0.5f * drawRect.width, yOffset + 0.07f * drawRect.height + 7.0f * height, 0.25f * drawRect.width, height), Localize.String("Map"), m_textStyle);	
		m_textStyle.alignment = TextAnchor.MiddleLeft;
		GUI.Label(new Rect(0.775f * drawRect.width + height, yOffset + 0.07f * drawRect.height + 7.0f * height, 0.25f * drawRect.width, height), Localize.String("(Hold)"), m_textStyle);	
		m_textStyle.alignment = TextAnchor.MiddleRight;
		m_iconStyle.normal.background = InputManager.GetSelectIcon(m_inputType);
		GUI.Label(new Rect(0.76f * drawRect.width, yOffset + 0.07f * drawRect.height + 7.0f * height, height, height), string.Empty, m_iconStyle);		
		
		// Accept
		SetKeyColor(ControlsType.CONTROLS_Accept);
		// Accept and Cancel fill rows 5 and 6 of the left column.
		GUI.Label(new Rect(0.0f, yOffset + 0.05f * drawRect.height + 5.0f * height, 0.25f * drawRect.width, height), Localize.String("Accept"), m_textStyle);	
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetAcceptIcon(m_inputType);
		GUI.Label(new Rect(0.26f * drawRect.width, yOffset + 0.05f * drawRect.height + 5.0f * height, height, height), string.Empty, m_iconStyle);		
		
		// Cancel
		SetKeyColor(ControlsType.CONTROLS_Cancel);
		GUI.Label(new Rect(0.0f, yOffset + 0.06f * drawRect.height + 6.0f * height, 0.25f * drawRect.width, height), Localize.String("Cancel"), m_textStyle);	
		m_textStyle.normal.textColor = Color.white;
		m_iconStyle.normal.background = InputManager.GetCancelIcon(m_inputType);
		GUI.Label(new Rect(0.26f * drawRect.width, yOffset + 0.06f * drawRect.height + 6.0f * height, height, height), string.Empty, m_iconStyle);		
		
		// While binding, a prompt naming the current control replaces the two buttons.
		if( m_bindingKeys == true )
		{
			m_textStyle.alignment = TextAnchor.MiddleCenter;
			GUI.Label(
				new Rect(0.0f * drawRect.width, 0.95f * drawRect.height, 1.0f * drawRect.width, 0.05f * drawRect.height),
				string.Format(Localize.String("Press any key to bind to {0}"), m_currentlyBinding.ReadableName()), m_textStyle);
		}
		else
		{
			m_textStyle.normal.textColor = Color.white;
			m_textStyle.alignment = TextAnchor.MiddleCenter;
			m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(38);
			
			// The selected button is drawn green, the other white.
			if( m_currentSelection == Selection.SELECTION_Rebind )
			{
				m_textStyle.normal.textColor = Color.green;
			}
			else
			{
				m_textStyle.normal.textColor = Color.white;
			}
			
			// Rebind Keys
			if( GUI.Button(new Rect(0.1f * drawRect.width, 0.95f * drawRect.height, 0.4f*drawRect.width, 0.05f * drawRect.height), new GUIContent(Localize.String("Rebind Keys"), "Rebind"), m_textStyle) )
			{
				// A click acts only once input is accepted and only for keyboard, and it starts
				// binding at CONTROLS_MoveUp just as UpdateHUD does.
				if( m_acceptingInput == true &&
				   m_inputType == InputType.INPUT_Keyboard)
				{
					m_bindingKeys = true;
					m_currentlyBinding = ControlsType.CONTROLS_MoveUp;
				}
			}

			if( m_currentSelection == Selection.SELECTION_Restore )
			{
				m_textStyle.normal.textColor = Color.green;
			}
			else
			{
				m_textStyle.normal.textColor = Color.white;
			}
			
			// Restore Defaults
			if( GUI.Button(new Rect(0.5f * drawRect.width, 0.95f * drawRect.height, 0.4f*drawRect.width, 0.05f * drawRect.height), new GUIContent(Localize.String("Restore Defaults"), "Restore"), m_textStyle) )
			{
				if( m_acceptingInput == true &&
				   m_inputType == InputType.INPUT_Keyboard)
				{
					RestoreDefaults(InputType.INPUT_Keyboard);
				}
			}
		}
		
		GUI.EndGroup();
		
		// After the group ends, GUI.tooltip holds the tooltip of the button under the mouse,
		// "Rebind" or "Restore". Hovering therefore moves the keyboard selection and plays a tick
		// when the selection changes.
		if( m_inputType == InputType.INPUT_Keyboard && GUI.tooltip.Length > 0 )
		{
			if( GUI.tooltip.Equals("Rebind") && m_currentSelection == Selection.SELECTION_Restore )
			{
				PlaySoundTick();
				m_currentSelection = Selection.SELECTION_Rebind;
			}
			else if( GUI.tooltip.Equals("Restore") && m_currentSelection == Selection.SELECTION_Rebind )
			{
				PlaySoundTick();
				m_currentSelection = Selection.SELECTION_Restore;
			}
		}
	}
	
	/// <summary>
	/// Draws the row of the control now being bound in green and all others in white. Rows with no
	/// call of their own keep the white left by the row before.
	/// </summary>
	private void SetKeyColor(ControlsType a_control)
	{
		if( m_bindingKeys == true &&
			m_currentlyBinding == a_control )
		{
			m_textStyle.normal.textColor = Color.green;
		}
		else
		{
			m_textStyle.normal.textColor = Color.white;
		}
	}

	/// <summary>
	/// Writes defaults only through ControlsManager.SetControl; the shown calls pass INPUT_Keyboard
	/// only.
	/// </summary>
	private void RestoreDefaults(InputType a_type)
	{
		if( a_type == InputType.INPUT_Keyboard )
		{
			// All sixteen keyboard controls are set; Spacebar serves both Jump and Accept, and Esc
			// serves both Pause and Cancel.
			ControlsManager.SetControl(ControlsType.CONTROLS_MoveUp, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_W);
			ControlsManager.SetControl(ControlsType.CONTROLS_MoveDown, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_S);
			ControlsManager.SetControl(ControlsType.CONTROLS_MoveLeft, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_A);
			ControlsManager.SetControl(ControlsType.CONTROLS_MoveRight, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_D);
			ControlsManager.SetControl(ControlsType.CONTROLS_MeleeAttack, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_Mouse0);
			ControlsManager.SetControl(ControlsType.CONTROLS_LaunchAttack, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_Mouse1);
			ControlsManager.SetControl(ControlsType.CONTROLS_Jump, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_Spacebar);
			ControlsManager.SetControl(ControlsType.CONTROLS_Parry, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_F);
			ControlsManager.SetControl(ControlsType.CONTROLS_DashLeft, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_Q);
			ControlsManager.SetControl(ControlsType.CONTROLS_DashRight, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_E);
			ControlsManager.SetControl(ControlsType.CONTROLS_SpellStance, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_LeftShift);
			ControlsManager.SetControl(ControlsType.CONTROLS_UseItem, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_R);
			ControlsManager.SetControl(ControlsType.CONTROLS_Map, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_Tab);
			ControlsManager.SetControl(ControlsType.CONTROLS_Pause, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_Esc);
			ControlsManager.SetControl(ControlsType.CONTROLS_Accept, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_Spacebar);
			ControlsManager.SetControl(ControlsType.CONTROLS_Cancel, InputType.INPUT_Keyboard, ButtonType.BUTTON_Keyboard_Esc);
		}
		else if( a_type == InputType.INPUT_JoystickOne )
		{
			// Twelve pad controls are set and movement is left unchanged; Accept shares Jump's
			// button and Cancel shares Parry's.
			ControlsManager.SetControl(ControlsType.CONTROLS_MeleeAttack, a_type, ButtonType.BUTTON_Joystick_1_Button_18);
			ControlsManager.SetControl(ControlsType.CONTROLS_LaunchAttack, a_type, ButtonType.BUTTON_Joystick_1_Button_19);
			ControlsManager.SetControl(ControlsType.CONTROLS_Jump, a_type, ButtonType.BUTTON_Joystick_1_Button_16);
			ControlsManager.SetControl(ControlsType.CONTROLS_Parry, a_type, ButtonType.BUTTON_Joystick_1_Button_17);
			ControlsManager.SetControl(ControlsType.CONTROLS_DashLeft, a_type, ButtonType.BUTTON_Joystick_1_Button_13);
			ControlsManager.SetControl(ControlsType.CONTROLS_DashRight, a_type, ButtonType.BUTTON_Joystick_1_Button_14);
			ControlsManager.SetControl(ControlsType.CONTROLS_SpellStance, a_type, ButtonType.BUTTON_Joystick_1_Trigger_Left);
			ControlsManager.SetControl(ControlsType.CONTROLS_UseItem, a_type, ButtonType.BUTTON_Joystick_1_Trigger_Right);
			ControlsManager.SetControl(ControlsType.CONTROLS_Map, a_type, ButtonType.BUTTON_Joystick_1_Button_10);
			ControlsManager.SetControl(ControlsType.CONTROLS_Pause, a_type, ButtonType.BUTTON_Joystick_1_Button_9);
			ControlsManager.SetControl(ControlsType.CONTROLS_Accept, a_type, ButtonType.BUTTON_Joystick_1_Button_16);
			ControlsManager.SetControl(ControlsType.CONTROLS_Cancel, a_type, ButtonType.BUTTON_Joystick_1_Button_17);
		}
		else if( a_type == InputType.INPUT_JoystickTwo )
		{
			// Same layout as pad one, using pad two's buttons and triggers.
			ControlsManager.SetControl(ControlsType.CONTROLS_MeleeAttack, a_type, ButtonType.BUTTON_Joystick_2_Button_18);
			ControlsManager.SetControl(ControlsType.CONTROLS_LaunchAttack, a_type, ButtonType.BUTTON_Joystick_2_Button_19);
			ControlsManager.SetControl(ControlsType.CONTROLS_Jump, a_type, ButtonType.BUTTON_Joystick_2_Button_16);
			ControlsManager.SetControl(ControlsType.CONTROLS_Parry, a_type, ButtonType.BUTTON_Joystick_2_Button_17);
			ControlsManager.SetControl(ControlsType.CONTROLS_DashLeft, a_type, ButtonType.BUTTON_Joystick_2_Button_13);
			ControlsManager.SetControl(ControlsType.CONTROLS_DashRight, a_type, ButtonType.BUTTON_Joystick_2_Button_14);
			ControlsManager.SetControl(ControlsType.CONTROLS_SpellStance, a_type, ButtonType.BUTTON_Joystick_2_Trigger_Left);
			ControlsManager.SetControl(ControlsType.CONTROLS_UseItem, a_type, ButtonType.BUTTON_Joystick_2_Trigger_Right);
			ControlsManager.SetControl(ControlsType.CONTROLS_Map, a_type, ButtonType.BUTTON_Joystick_2_Button_10);
			ControlsManager.SetControl(ControlsType.CONTROLS_Pause, a_type, ButtonType.BUTTON_Joystick_2_Button_9);
			ControlsManager.SetControl(ControlsType.CONTROLS_Accept, a_type, ButtonType.BUTTON_Joystick_2_Button_16);
			ControlsManager.SetControl(ControlsType.CONTROLS_Cancel, a_type, ButtonType.BUTTON_Joystick_2_Button_17);
		}
	}
	
	/// <summary>
	/// Each null yield resumes on the next frame, so input is accepted two frames after
	/// ActivateHUD.
	/// </summary>
	private IEnumerator AcceptInput()
	{
		yield return null;
		yield return null;
		m_acceptingInput = true;
	}
	
	/// <summary>
	/// Menu sound helpers, each playing a one-shot through SoundManager.
	/// </summary>
	private void PlaySoundCancel()
	{
		SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuCancel);
	}
	
	private void PlayClipOpenSFX()
	{
		SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuOpen);
	}
	
	private void PlaySoundTick()
	{
		SoundManager.PlayOneShotMenuAudio(SoundType.SOUND_MenuTick);
	}
}
