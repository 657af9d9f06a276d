/// <summary>
/// The message box over the play, and the discovery popup that names a new journal entry.
/// </summary>
public static class MessageHUD
{
	private static bool s_discoveryActive;
	private static JournalPage s_discoveryPage = JournalPage.PAGE_Invalid;

	/// <summary>
	/// Whether a discovery popup is up.
	/// </summary>
	public static bool DiscoveryActive
	{
		get
		{
			return s_discoveryActive;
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
	}
}
