/*
 * Keeps the current button for every control on three devices, the keyboard and two pads, in three
 * dictionaries filled from PlayerPrefs. LoadControls must run before anything else here. Until it
 * does, the dictionaries are null: SetControl throws NullReferenceException and the properties
 * return null. SetControl changes only memory; a binding lasts only once SaveControls writes all
 * three dictionaries back under the same keys Load reads.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Which key or pad button each control is bound to, for the keyboard and each pad, kept in
/// PlayerPrefs. Pads move with their sticks and D-pad, so their movement controls stay unbound.
/// </summary>
public static class ControlsManager
{
	/// <summary>
	/// A full key is this prefix, then the InputType name, an underscore and the ControlsType name,
	/// for example Controls_INPUT_Keyboard_CONTROLS_MoveUp.
	/// </summary>
	private const string CONTROLS_KEY = "Controls_";

	private static Dictionary<ControlsType, ButtonType> s_keyboardControls;
	private static Dictionary<ControlsType, ButtonType> s_joystickOneControls;
	private static Dictionary<ControlsType, ButtonType> s_joystickTwoControls;

	/// <summary>
	/// Reads the saved bindings; a control never saved gets its default.
	/// </summary>
	public static void LoadControls()
	{
		// Sixteen defaults per device, in ControlsType order. On the keyboard, Spacebar and Esc
		// each serve two controls.
		s_keyboardControls = Load(InputType.INPUT_Keyboard, new ButtonType[]
		{
			ButtonType.BUTTON_Keyboard_W, ButtonType.BUTTON_Keyboard_S, ButtonType.BUTTON_Keyboard_A, ButtonType.BUTTON_Keyboard_D,
			ButtonType.BUTTON_Keyboard_Mouse0, ButtonType.BUTTON_Keyboard_Mouse1, ButtonType.BUTTON_Keyboard_Spacebar, ButtonType.BUTTON_Keyboard_F,
			ButtonType.BUTTON_Keyboard_Q, ButtonType.BUTTON_Keyboard_E, ButtonType.BUTTON_Keyboard_LeftShift, ButtonType.BUTTON_Keyboard_R,
			ButtonType.BUTTON_Keyboard_Tab, ButtonType.BUTTON_Keyboard_Esc, ButtonType.BUTTON_Keyboard_Spacebar, ButtonType.BUTTON_Keyboard_Esc,
		});
		s_joystickOneControls = Load(InputType.INPUT_JoystickOne, new ButtonType[]
		{
			ButtonType.BUTTON_Invalid, ButtonType.BUTTON_Invalid, ButtonType.BUTTON_Invalid, ButtonType.BUTTON_Invalid,
			ButtonType.BUTTON_Joystick_1_Button_18, ButtonType.BUTTON_Joystick_1_Button_19, ButtonType.BUTTON_Joystick_1_Button_16, ButtonType.BUTTON_Joystick_1_Button_17,
			ButtonType.BUTTON_Joystick_1_Button_13, ButtonType.BUTTON_Joystick_1_Button_14, ButtonType.BUTTON_Joystick_1_Trigger_Left, ButtonType.BUTTON_Joystick_1_Trigger_Right,
			ButtonType.BUTTON_Joystick_1_Button_10, ButtonType.BUTTON_Joystick_1_Button_9, ButtonType.BUTTON_Joystick_1_Button_16, ButtonType.BUTTON_Joystick_1_Button_17,
		});
		s_joystickTwoControls = Load(InputType.INPUT_JoystickTwo, new ButtonType[]
		{
			ButtonType.BUTTON_Invalid, ButtonType.BUTTON_Invalid, ButtonType.BUTTON_Invalid, ButtonType.BUTTON_Invalid,
			ButtonType.BUTTON_Joystick_2_Button_18, ButtonType.BUTTON_Joystick_2_Button_19, ButtonType.BUTTON_Joystick_2_Button_16, ButtonType.BUTTON_Joystick_2_Button_17,
			ButtonType.BUTTON_Joystick_2_Button_13, ButtonType.BUTTON_Joystick_2_Button_14, ButtonType.BUTTON_Joystick_2_Trigger_Left, ButtonType.BUTTON_Joystick_2_Trigger_Right,
			ButtonType.BUTTON_Joystick_2_Button_10, ButtonType.BUTTON_Joystick_2_Button_9, ButtonType.BUTTON_Joystick_2_Button_16, ButtonType.BUTTON_Joystick_2_Button_17,
		});
	}

	/// <summary>
	/// The device's bindings, one a control in ControlsType order.
	/// </summary>
	private static Dictionary<ControlsType, ButtonType> Load(InputType a_input, ButtonType[] a_defaults)
	{
		Dictionary<ControlsType, ButtonType> controls = new Dictionary<ControlsType, ButtonType>();
		// Walks from CONTROLS_MoveUp up to, but not including, CONTROLS_Max, and indexes the
		// defaults by each control's integer value. The array therefore needs an entry for every
		// such value; a value above 15 throws IndexOutOfRangeException.
		for (ControlsType control = ControlsType.CONTROLS_MoveUp; control < ControlsType.CONTROLS_Max; ++control)
		{
			// GetInt returns the default when the key was never saved, so a device never
			// configured gets its defaults.
			controls[control] = (ButtonType)PlayerPrefs.GetInt(CONTROLS_KEY + a_input + "_" + control, (int)a_defaults[(int)control]);
		}
		return controls;
	}

	public static void SetControl(ControlsType a_control, InputType a_input, ButtonType a_button)
	{
		// An InputType other than these three is ignored.
		switch (a_input)
		{
			case InputType.INPUT_Keyboard:
				s_keyboardControls[a_control] = a_button;
				break;
			case InputType.INPUT_JoystickOne:
				s_joystickOneControls[a_control] = a_button;
				break;
			case InputType.INPUT_JoystickTwo:
				s_joystickTwoControls[a_control] = a_button;
				break;
		}
	}

	public static void SaveControls()
	{
		Save(InputType.INPUT_Keyboard, s_keyboardControls);
		Save(InputType.INPUT_JoystickOne, s_joystickOneControls);
		Save(InputType.INPUT_JoystickTwo, s_joystickTwoControls);
	}

	private static void Save(InputType a_input, Dictionary<ControlsType, ButtonType> a_controls)
	{
		// Writes every entry, changed or not.
		foreach (KeyValuePair<ControlsType, ButtonType> binding in a_controls)
		{
			PlayerPrefs.SetInt(CONTROLS_KEY + a_input + "_" + binding.Key, (int)binding.Value);
		}
	}

	public static Dictionary<ControlsType, ButtonType> KeyboardControls
	{
		get
		{
			// Returns the live dictionary, not a copy, so changes made through it are seen here
			// and saved by SaveControls.
			return s_keyboardControls;
		}
	}

	public static Dictionary<ControlsType, ButtonType> JoystickOneControls
	{
		get
		{
			return s_joystickOneControls;
		}
	}

	public static Dictionary<ControlsType, ButtonType> JoystickTwoControls
	{
		get
		{
			return s_joystickTwoControls;
		}
	}
}
