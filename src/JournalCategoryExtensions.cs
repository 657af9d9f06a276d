/*
 * Provides labels, navigation and counters for the five JournalCategory values it handles. The
 * extensions map a category to its label, its neighbours in a fixed cycle, its first page, a
 * discovered-over-total string and whether it holds pages that are discovered but not viewed. The
 * category order, page totals and page index ranges are all written inline. Changing a category
 * therefore means keeping the switches, the totals in GetTotalDiscovered and the ranges in
 * GetCategoryHasNewDiscovery in step. Every method throws for a value outside the five cases.
 */
using System;

public static class JournalCategoryExtensions
{
  public static string GetCategoryName(this JournalCategory a_type)
  {
    switch (a_type)
    {
      case JournalCategory.CATEGORY_Aspect:
        return Localize.String("Blessings");
      case JournalCategory.CATEGORY_Breath:
        return Localize.String("Breaths");
      case JournalCategory.CATEGORY_Spirit:
        return Localize.String("Spirits");
      case JournalCategory.CATEGORY_Weapon:
        return Localize.String("Weapons");
      case JournalCategory.CATEGORY_Spell:
        return Localize.String("Spells");
    }
    throw new Exception("No Category Name Defined For: " + a_type);
  }

  /// <summary>
  /// Steps forward through the cycle Aspect, Breath, Spirit, Weapon, Spell and wraps from Spell
  /// back to Aspect. PreviousCategory is its exact inverse, so calling one after the other returns
  /// the starting category.
  /// </summary>
  public static JournalCategory NextCategory(this JournalCategory a_type)
  {
    switch (a_type)
    {
      case JournalCategory.CATEGORY_Aspect:
        return JournalCategory.CATEGORY_Breath;
      case JournalCategory.CATEGORY_Breath:
        return JournalCategory.CATEGORY_Spirit;
      case JournalCategory.CATEGORY_Spirit:
        return JournalCategory.CATEGORY_Weapon;
      case JournalCategory.CATEGORY_Weapon:
        return JournalCategory.CATEGORY_Spell;
      case JournalCategory.CATEGORY_Spell:
        return JournalCategory.CATEGORY_Aspect;
    }
    throw new Exception("No Next Category Defined For: " + a_type);
  }

  public static JournalCategory PreviousCategory(this JournalCategory a_type)
  {
    switch (a_type)
    {
      case JournalCategory.CATEGORY_Aspect:
        return JournalCategory.CATEGORY_Spell;
      case JournalCategory.CATEGORY_Breath:
        return JournalCategory.CATEGORY_Aspect;
      case JournalCategory.CATEGORY_Spirit:
        return JournalCategory.CATEGORY_Breath;
      case JournalCategory.CATEGORY_Weapon:
        return JournalCategory.CATEGORY_Spirit;
      case JournalCategory.CATEGORY_Spell:
        return JournalCategory.CATEGORY_Weapon;
    }
    throw new Exception("No Previous Category Defined For: " + a_type);
  }
  /// <summary>
  /// Gives a fixed starting page for each category. These pages are named here directly and do not
  /// depend on the numeric ranges scanned in GetCategoryHasNewDiscovery.
  /// </summary>
  public static JournalPage GetFirstPageInCategory(this JournalCategory a_type)
  {
    switch (a_type)
    {
      case JournalCategory.CATEGORY_Aspect:
        return JournalPage.PAGE_AspectOfAgni;
      case JournalCategory.CATEGORY_Breath:
        return JournalPage.PAGE_BreathOfAgni;
      case JournalCategory.CATEGORY_Spirit:
        return JournalPage.PAGE_SpiritOfTheSwift;
      case JournalCategory.CATEGORY_Weapon:
        return JournalPage.PAGE_Razor;
      case JournalCategory.CATEGORY_Spell:
        return JournalPage.PAGE_SoulShard;
    }
    throw new Exception("No Category Pages Defined For: " + a_type);
  }


  /// <summary>
  /// Builds text such as 5/21 from the PersistentManager count over a fixed total. Each total
  /// equals the length of that category's range below; for example, Spirit scans 48 through 104,
  /// which is 105 - 48 = 57 pages.
  /// </summary>
  public static string GetTotalDiscovered(this JournalCategory a_type)
  {
    switch (a_type)
    {
      case JournalCategory.CATEGORY_Aspect:
        return string.Format("{0}/{1}", PersistentManager.GetTotalJournalAspectDiscoveries(), 21);
      case JournalCategory.CATEGORY_Breath:
        return string.Format("{0}/{1}", PersistentManager.GetTotalJournalBreathDiscoveries(), 21);
      case JournalCategory.CATEGORY_Spirit:
        return string.Format("{0}/{1}", PersistentManager.GetTotalJournalSpiritDiscoveries(), 57);
      case JournalCategory.CATEGORY_Weapon:
        return string.Format("{0}/{1}", PersistentManager.GetTotalJournalWeaponDiscoveries(), 16);
      case JournalCategory.CATEGORY_Spell:
        return string.Format("{0}/{1}", PersistentManager.GetTotalJournalSpellDiscoveries(), 14);
    }
    throw new Exception("No Discovery Count For: " + a_type);
  }
  /// <summary>
  /// Casts consecutive integers to JournalPage and returns true at the first page whose
  /// Discovered() is true and GetViewed() is false, so it stops scanning early. False means no page
  /// in the range met both conditions.
  /// </summary>
  public static bool GetCategoryHasNewDiscovery(this JournalCategory a_type)
  {
    switch (a_type)
    {
      case JournalCategory.CATEGORY_Aspect:
        // The range is half-open, so i runs 2 through 22, which is 21 pages. Indices 23 and 24 lie
        // between the Aspect and Breath ranges and are scanned by no category.
        for (int i = 2; i < 23; ++i)
          if (((JournalPage)(i)).Discovered() && !((JournalPage)(i)).GetViewed())
            return true;
        return false;

      case JournalCategory.CATEGORY_Breath:
        for (int i = 25; i < 46; ++i)
          if (((JournalPage)(i)).Discovered() && !((JournalPage)(i)).GetViewed())
            return true;
        return false;

      case JournalCategory.CATEGORY_Spirit:
        for (int i = 48; i < 105; ++i)
          if (((JournalPage)(i)).Discovered() && !((JournalPage)(i)).GetViewed())
            return true;
        return false;

      case JournalCategory.CATEGORY_Weapon:
        for (int i = 107; i < 123; ++i)
          if (((JournalPage)(i)).Discovered() && !((JournalPage)(i)).GetViewed())
            return true;
        return false;

      case JournalCategory.CATEGORY_Spell:
        for (int i = 125; i < 139; ++i)
          if (((JournalPage)(i)).Discovered() && !((JournalPage)(i)).GetViewed())
            return true;
        return false;
    }
    // Reached only for a category outside the five cases, since each case returns true or false
    // itself.
    throw new Exception("No Category Discovery For: " + a_type);
  }
}
