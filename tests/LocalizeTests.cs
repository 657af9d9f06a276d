using System;
using System.Globalization;
using System.Runtime.Loader;
using Xunit;

public class LocalizeTests
{
	/// <summary>
	/// Starts the game's scripts anew in a culture, as a new process would (Localize keeps the
	/// culture it started in), and asks for a control's name.
	/// </summary>
	static string InCulture(string a_culture, ControlsType a_control)
	{
		CultureInfo before = CultureInfo.CurrentCulture;
		AssemblyLoadContext context = new AssemblyLoadContext(a_culture, true);
		try
		{
			CultureInfo.CurrentCulture = new CultureInfo(a_culture);
			Type extensions = context.LoadFromAssemblyPath(typeof(Localize).Assembly.Location).GetType("ControlsTypeExtensions");
			object control = Enum.ToObject(extensions.Assembly.GetType("ControlsType"), (int)a_control);
			return (string)extensions.GetMethod("ReadableName").Invoke(null, new[] { control });
		}
		finally
		{
			CultureInfo.CurrentCulture = before;
			context.Unload();
		}
	}

	[Fact]
	public void TextComesFromTheCatalogOfTheCultureTheGameStartedIn()
	{
		Assert.Equal("Sauter", InCulture("fr-FR", ControlsType.CONTROLS_Jump));
		// No catalog for German, and no entry for this text in the French one: the text as given.
		Assert.Equal("Jump", InCulture("de-DE", ControlsType.CONTROLS_Jump));
		Assert.Equal("Parry", InCulture("fr-FR", ControlsType.CONTROLS_Parry));
	}
}
