/// <summary>
/// The journal's pages.
/// </summary>
public enum JournalPage
{
	PAGE_Invalid,
}
