// Stand-in for GNU gettext's C# runtime (GNU.Gettext): hands on to the NGettext package, which
// reads the .mo catalog locale/CULTURE/LC_MESSAGES/BASENAME.mo beside the program. With no catalog
// for the culture, the text comes back as given, as gettext does.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NGettext;

namespace GNU.Gettext
{
	public class GettextResourceManager
	{
		readonly string m_baseName;
		readonly Dictionary<string, Catalog> m_catalogs = new Dictionary<string, Catalog>();

		public GettextResourceManager(string a_baseName)
		{
			m_baseName = a_baseName;
		}

		public string GetString(string a_text, CultureInfo a_culture)
		{
			Catalog catalog;
			if (!m_catalogs.TryGetValue(a_culture.Name, out catalog))
			{
				catalog = new Catalog(m_baseName, Path.Combine(System.AppContext.BaseDirectory, "locale"), a_culture);
				m_catalogs[a_culture.Name] = catalog;
			}
			return catalog.GetString(a_text);
		}
	}
}
