/*
 * Chooses the culture for the About UI and points the localizer at its message files.
 * GetCultureInfoFromProductLanguage turns a three-letter product code into a CultureInfo.
 * InitializeLocalization applies a culture to the thread and to WPF, derives the lowercase
 * three-letter language code stored in Language, and then configures the localizer from the
 * directory of this assembly. It returns false if any step throws or that directory cannot be
 * found.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using FSLogging;
using LocalizerDotNetAPI;

namespace JAWS.AboutUI;

public class LocalizationInitializer
{
	/// <summary>
	/// Starts as "enu" and changes only when InitializeLocalization derives a non-empty code.
	/// </summary>
	public static string? Language { get; private set; } = "enu";

	public static CultureInfo? GetCultureInfoFromProductLanguage(string threeLetterCode)
	{
		CultureInfo[] availableCultures = CultureInfo.GetCultures(CultureTypes.AllCultures);

		if (availableCultures.Length == 0)
			return null;

		// Windows names are tried before ISO names. For example, "eng" is not a Windows name
		// (English uses ENU), so it only matches in the second, ISO-name pass. Either pass takes
		// the first culture in the list that matches.
		var matchingCulture = availableCultures.FirstOrDefault(c => 
			c.ThreeLetterWindowsLanguageName.Equals(threeLetterCode, StringComparison.OrdinalIgnoreCase));

		if (matchingCulture == null)
		{
			matchingCulture = availableCultures.FirstOrDefault(c => 
				c.ThreeLetterISOLanguageName.Equals(threeLetterCode, StringComparison.OrdinalIgnoreCase));
		}

		if (matchingCulture == null)
			return null;

		// Returns a new CultureInfo built from the matched culture's name, not the instance from
		// the list.
		return new CultureInfo(matchingCulture.Name);
	}

	public static bool InitializeLocalization(CultureInfo? cultureInfo)
	{
		try
		{
			CultureInfo? culture = null;
			string? language = string.Empty;
			// A null or invariant culture falls back to the thread's current culture, so a caller
			// can pass null to keep the system setting.
			if (cultureInfo != null && !cultureInfo.Equals(CultureInfo.InvariantCulture))
			{
				culture = cultureInfo;
				language = GetLanguageFromCulture(cultureInfo);
			}
			else
			{
				culture = CultureInfo.CurrentCulture;
				language = GetLanguageFromCulture(CultureInfo.CurrentCulture);
			}
			if (culture == null)
			{
				Logging.FSLogError(AboutJAWS.Base, "Failed to get a valid CultureInfo.");
				return false;
			}

			CultureInfo.CurrentCulture = culture;
			CultureInfo.CurrentUICulture = culture;
			// Sets the default Language of every FrameworkElement, so WPF formatting and text
			// follow the chosen culture.
			FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(
				XmlLanguage.GetLanguage(culture.IetfLanguageTag)));
			// An empty code leaves the earlier Language value in place.
			if (!string.IsNullOrEmpty(language))
				Language = language;

			string localizerDllDirectory = GetLocalizerDllDirectory();
			if (string.IsNullOrEmpty(localizerDllDirectory))
				return false;
			Localizer.SetLocalizerDLLDirectory(localizerDllDirectory);

			string productMessageDomain = "";
			string localeDirectory = "";
			string[] productsNotInSameDirAsLocalizer = { "JAWS" };
			// The localizer fills productMessageDomain and localeDirectory through the ref
			// parameters for the chosen Language. The JAWS entry marks a product whose locale
			// files are not beside the localizer DLL.
			Localizer.FindProductLocaleDirectory(ref productMessageDomain, ref localeDirectory, Language, productsNotInSameDirAsLocalizer);
			Localizer.SetDefaultMessageDomain(localeDirectory, productMessageDomain);
			Localizer.SetLocaleFromThreeLetterAbbrev(Language);
		}
		catch (Exception e)
		{
			Logging.FSLogError(AboutJAWS.AboutUI, $"Failed to initialize localization. Exception: {e}");
			return false;
		}

		return true;
	}

	private static string? GetLanguageFromCulture(CultureInfo cultureInfo)
	{
		if (cultureInfo == null || cultureInfo.Equals(CultureInfo.InvariantCulture))
			return null;
        string language = string.Empty;
		// "ZZZ" is what .NET returns for cultures without a Windows language name, so the ISO name
		// is used in that case. For example, en-US gives ENU, which becomes "enu".
		if (cultureInfo.ThreeLetterWindowsLanguageName == "ZZZ")
			language = cultureInfo.ThreeLetterISOLanguageName.ToLower();
		else
			language = cultureInfo.ThreeLetterWindowsLanguageName.ToLower();
		if (string.IsNullOrEmpty(language))
			return null;
		// Arabic is remapped from the Windows name ARA to "arb".
		if (language.Equals("ARA", StringComparison.OrdinalIgnoreCase))
			language = "arb";
		language = language.ToLower();
		return language;
	}

	private static string? GetLocalizerDllDirectory()
	{
		string? currentAssemblyLocation = GetCurrentAssemblyLocation();
		if (string.IsNullOrEmpty(currentAssemblyLocation))
		{
			Logging.FSLogError(AboutJAWS.AboutUI, "Failed to get the current assembly location.");
			return null;
		}

		string? dllDirectoryPath = Path.GetDirectoryName(currentAssemblyLocation);
		if (string.IsNullOrEmpty(dllDirectoryPath))
		{
			Logging.FSLogError(AboutJAWS.AboutUI, "Failed to get the current assembly directory.");
			return null;
		}

		return dllDirectoryPath;
	}

	private static string? GetCurrentAssemblyLocation()
	{
		System.Reflection.Assembly? assembly =
			typeof(LocalizationInitializer).Assembly;
		// If the type's assembly reports an empty Location, the executing assembly is tried; if
		// that is empty too, the result is null.
		if (string.IsNullOrEmpty(assembly.Location))
			assembly = System.Reflection.Assembly.GetExecutingAssembly();
		if (string.IsNullOrEmpty(assembly.Location))
			return null;
		return assembly.Location;
	}
}
