/*
 * Translates message strings via gettext's "Messages" resources, using the culture captured when
 * the class first initializes.
 */
using System;
using System.Text;
using GNU.Gettext;
using System.Globalization;
using Debug = UnityEngine.Debug;

public static class Localize
{
    static GettextResourceManager m_Textmanager = new GettextResourceManager("Messages");
    static CultureInfo m_Culture;


    static Localize()
    {
        // This is a one-time snapshot, so later changes to the current culture are not reflected.
        m_Culture = CultureInfo.CurrentCulture;
    }


    // Simple method to convert using the current culture
    static public string String(string s)
    {
        return m_Textmanager.GetString(s, m_Culture);
    }
}
