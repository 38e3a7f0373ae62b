/*
 * Holds the window title, product name strings, and content size. Every value is fetched from the
 * localizer when Initialize runs, and each stays empty until then.
 */
using LocalizerDotNetAPI;

namespace JAWS.AboutUI.Localization;

public class Common
{
	public void Initialize()
	{
		Title = GetTitle();
		JAWS = GetJAWS();
		JobAccessWithSpeech = GetJobAccessWithSpeech();
		OK = GetOK();
		HelpText = GetHelpText();
		AboutContentWidth = GetAboutContentWidth();
		AboutContentHeight = GetAboutContentHeight();
	}

	private static string GetTitle() => Localizer.Localize("JAWS.AboutUI.Common",
		"About JAWS");

	private static string GetJAWS() => Localizer.Localize("JAWS.AboutUI.Common",
		"JAWS");

	private static string GetJobAccessWithSpeech() => Localizer.Localize("JAWS.AboutUI.Common",
		"Job Access With Speech");

	private static string GetOK() => Localizer.Localize("JAWS.AboutUI.Common",
		"OK");

	/// <summary>
	/// Joins two localized strings with a space instead of localizing the phrase as a whole; with
	/// the English texts this yields "JAWS Job Access With Speech".
	/// </summary>
	private static string GetHelpText()
	{
		string jaws = GetJAWS();
		string jws = GetJobAccessWithSpeech();
		return jaws + " " + jws;
	}

	/// <summary>
	/// Width and height are localized under their own contexts and kept as strings, so a
	/// translation can supply a different size; both use the English text "450".
	/// </summary>
	private static string GetAboutContentWidth() => Localizer.Localize("JAWS.AboutUI.Common.Width",
		"450");

	private static string GetAboutContentHeight() => Localizer.Localize("JAWS.AboutUI.Common.Height",
		"450");

	public string Title {get; private set;} = string.Empty;
	public string JAWS {get; private set;} = string.Empty;
	public string JobAccessWithSpeech {get; private set;} = string.Empty;
	public string OK {get; private set;} = string.Empty;
	public string HelpText {get; private set;} = string.Empty;
	public string AboutContentWidth {get; private set;} = string.Empty;
	public string AboutContentHeight {get; private set;} = string.Empty;
}
