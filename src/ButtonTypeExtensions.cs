using UnityEngine;

public static class ButtonTypeExtensions
{
	private const string ICON_360_PATH = "ControllerIcons/Xbox360/360_";
	private const string ICON_KEYBOARD_PATH = "ControllerIcons/Keyboard/Keyboard_Black_";

	/// <summary>
	/// The icon of the key or pad button, loaded by its name: BUTTON_Keyboard_Q gives
	/// Keyboard_Black_Q, BUTTON_Joystick_1_Button_16 gives 360_Button_16.
	/// </summary>
	public static Texture2D Icon(this ButtonType a_type)
	{
		string name = a_type.ToString();
		if (name.StartsWith("BUTTON_Keyboard_"))
		{
			return Resources.Load(ICON_KEYBOARD_PATH + name.Substring("BUTTON_Keyboard_".Length)) as Texture2D;
		}
		if (name.StartsWith("BUTTON_Joystick_"))
		{
			// Both pads share the icons: the pad number is dropped.
			return Resources.Load(ICON_360_PATH + name.Substring("BUTTON_Joystick_1_".Length)) as Texture2D;
		}
		return null;
	}

	/// <summary>
	/// The key a keyboard button is; KeyCode.None for pad buttons.
	/// </summary>
	public static KeyCode ToKeyCode(this ButtonType a_type)
	{
		switch (a_type)
		{
			case ButtonType.BUTTON_Keyboard_W: return KeyCode.W;
			case ButtonType.BUTTON_Keyboard_S: return KeyCode.S;
			case ButtonType.BUTTON_Keyboard_A: return KeyCode.A;
			case ButtonType.BUTTON_Keyboard_D: return KeyCode.D;
			case ButtonType.BUTTON_Keyboard_Mouse0: return KeyCode.Mouse0;
			case ButtonType.BUTTON_Keyboard_Mouse1: return KeyCode.Mouse1;
			case ButtonType.BUTTON_Keyboard_Spacebar: return KeyCode.Space;
			case ButtonType.BUTTON_Keyboard_F: return KeyCode.F;
			case ButtonType.BUTTON_Keyboard_Q: return KeyCode.Q;
			case ButtonType.BUTTON_Keyboard_E: return KeyCode.E;
			case ButtonType.BUTTON_Keyboard_LeftShift: return KeyCode.LeftShift;
			case ButtonType.BUTTON_Keyboard_R: return KeyCode.R;
			case ButtonType.BUTTON_Keyboard_Tab: return KeyCode.Tab;
			case ButtonType.BUTTON_Keyboard_Esc: return KeyCode.Escape;
			default: return KeyCode.None;
		}
	}
}
