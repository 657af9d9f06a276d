/// <summary>
/// The state of the message box over the play: the discovery popup that names a new journal
/// entry, and whether a cutscene's line has been shown whole.
/// </summary>
public static class MessageHUD
{
	private static bool s_discoveryActive;
	private static JournalPage s_discoveryPage = JournalPage.PAGE_Invalid;
	private static bool s_cutSceneMessageFinished = true;

	/// <summary>
	/// Whether a discovery popup is up.
	/// </summary>
	public static bool DiscoveryActive
	{
		get
		{
			return s_discoveryActive;
		}
		set
		{
			s_discoveryActive = value;
		}
	}

	/// <summary>
	/// The journal page the popup names.
	/// </summary>
	public static JournalPage DiscoveryPage
	{
		get
		{
			return s_discoveryPage;
		}
		set
		{
			s_discoveryPage = value;
		}
	}

	/// <summary>
	/// Whether the cutscene line last sent is shown whole.
	/// </summary>
	public static bool CutSceneMessageFinished
	{
		get
		{
			return s_cutSceneMessageFinished;
		}
		set
		{
			s_cutSceneMessageFinished = value;
		}
	}
}
