/// <summary>
/// The device a player plays with; INPUT_Any stands for every device at once.
/// </summary>
public enum InputType
{
	INPUT_Invalid,
	INPUT_Any,
	INPUT_Keyboard,
	INPUT_JoystickOne,
	INPUT_JoystickTwo,
}
