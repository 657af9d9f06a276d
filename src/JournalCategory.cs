/// <summary>
/// The journal's tabs, in the order the tabs cycle.
/// </summary>
public enum JournalCategory
{
	CATEGORY_Aspect,
	CATEGORY_Breath,
	CATEGORY_Spirit,
	CATEGORY_Weapon,
	CATEGORY_Spell,
}
