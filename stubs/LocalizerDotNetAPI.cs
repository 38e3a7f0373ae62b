// Stand-in for LocalizerDotNetAPI, JAWS's localizer, which cannot be had here.
// It reads gettext catalogs (<locale folder>/<language>/LC_MESSAGES/<domain>.mo) through NGettext.
using NGettext;

namespace LocalizerDotNetAPI;

public static class Localizer
{
	private static string _localizerDirectory = string.Empty;
	private static string _localeDirectory = string.Empty;
	private static string _domain = string.Empty;
	private static Catalog? _catalog;

	public static void SetLocalizerDLLDirectory(string directory) => _localizerDirectory = directory;

	public static void FindProductLocaleDirectory(ref string domain, ref string localeDirectory, string? language, string[] products)
	{
		domain = products[0];
		localeDirectory = Path.Combine(_localizerDirectory, "locale");
	}

	public static void SetDefaultMessageDomain(string localeDirectory, string domain)
	{
		_localeDirectory = localeDirectory;
		_domain = domain;
	}

	public static void SetLocaleFromThreeLetterAbbrev(string? language)
	{
		string path = Path.Combine(_localeDirectory, language ?? string.Empty, "LC_MESSAGES", _domain + ".mo");
		if (!File.Exists(path))
		{
			_catalog = null;
			return;
		}
		using FileStream stream = File.OpenRead(path);
		_catalog = new Catalog(stream);
	}

	public static string Localize(string context, string text) => _catalog?.GetParticularString(context, text) ?? text;
}
