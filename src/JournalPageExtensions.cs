using UnityEngine;

/// <summary>
/// Whether a journal page has been discovered and whether its discovery has been looked at, kept
/// in the save.
/// </summary>
public static class JournalPageExtensions
{
	private const string DISCOVERED_KEY = "Discovered_";
	private const string VIEWED_KEY = "Viewed_";

	public static bool Discovered(this JournalPage a_page)
	{
		return PlayerPrefs.GetInt(DISCOVERED_KEY + a_page, 0) == 1;
	}

	public static bool GetViewed(this JournalPage a_page)
	{
		return PlayerPrefs.GetInt(VIEWED_KEY + a_page, 0) == 1;
	}

	/// <summary>
	/// The first time: the page is discovered, and the message box names it while the pause
	/// control opens the journal on it.
	/// </summary>
	public static void Discover(this JournalPage a_page, GUIManager a_gui)
	{
		if (a_page == JournalPage.PAGE_Invalid || a_page.Discovered())
		{
			return;
		}
		PlayerPrefs.SetInt(DISCOVERED_KEY + a_page, 1);
		MessageHUD.DiscoveryActive = true;
		MessageHUD.DiscoveryPage = a_page;
		a_gui.SendMessageText(Localize.String("New discovery:") + " " + a_page.GetName(), true);
	}

	public static void SetViewed(this JournalPage a_page)
	{
		PlayerPrefs.SetInt(VIEWED_KEY + a_page, 1);
	}

	/// <summary>
	/// The page's name from its enum name, as "Aspect Of Agni" for PAGE_AspectOfAgni.
	/// </summary>
	public static string GetName(this JournalPage a_page)
	{
		string name = a_page.ToString().Substring("PAGE_".Length);
		string spaced = string.Empty;
		for (int i = 0; i < name.Length; ++i)
		{
			if (i > 0 && char.IsUpper(name[i]))
			{
				spaced += " ";
			}
			spaced += name[i];
		}
		return Localize.String(spaced);
	}

	/// <summary>
	/// How many pages strictly between a_start and a_end have been discovered.
	/// </summary>
	public static int CountDiscovered(JournalPage a_start, JournalPage a_end)
	{
		int count = 0;
		for (JournalPage page = a_start + 1; page < a_end; ++page)
		{
			if (page.Discovered())
			{
				count++;
			}
		}
		return count;
	}
}
