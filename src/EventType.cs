/// <summary>
/// The event rooms a run can come upon.
/// </summary>
public enum EventType
{
	EVENT_Agni,
	EVENT_Balor,
	EVENT_Hermes,
	EVENT_Loki,
	EVENT_Skadi,
	EVENT_Zephyrus,
	EVENT_Flies,
	EVENT_Hachiman,
	EVENT_Worms,
	EVENT_Zealots,
}
