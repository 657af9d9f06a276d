/// <summary>
/// The controls a player can bind, in the order the controls screen lists them; CONTROLS_Max counts them.
/// </summary>
public enum ControlsType
{
	CONTROLS_MoveUp,
	CONTROLS_MoveDown,
	CONTROLS_MoveLeft,
	CONTROLS_MoveRight,
	CONTROLS_MeleeAttack,
	CONTROLS_LaunchAttack,
	CONTROLS_Jump,
	CONTROLS_Parry,
	CONTROLS_DashLeft,
	CONTROLS_DashRight,
	CONTROLS_SpellStance,
	CONTROLS_UseItem,
	CONTROLS_Map,
	CONTROLS_Pause,
	CONTROLS_Accept,
	CONTROLS_Cancel,
	CONTROLS_Max,
}
