/*
 * Holds the system section's display strings, localized under JAWS.AboutUI.System when Initialize
 * runs. Because the class is named System, code in this namespace that needs the System namespace
 * by a qualified name must write global::System.
 */
using LocalizerDotNetAPI;

namespace JAWS.AboutUI.Localization;

public class System
{
	public void Initialize()
	{
		Header = GetHeader();
		SystemAndDeviceInfo = GetSystemAndDeviceInfo();
		SystemType = GetSystemType();
		DisplayDevice = GetDisplayDevice();
	}

	private static string GetHeader() => Localizer.Localize("JAWS.AboutUI.System",
		"System");

	private static string GetSystemAndDeviceInfo() => Localizer.Localize("JAWS.AboutUI.System",
		"System and Device Info");

	private static string GetSystemType() => Localizer.Localize("JAWS.AboutUI.System",
		"System Type:");

	private static string GetDisplayDevice() => Localizer.Localize("JAWS.AboutUI.System",
		"Display Device:");

	public string Header {get; private set;} = string.Empty;
	public string SystemAndDeviceInfo {get; private set;} = string.Empty;
	public string SystemType {get; private set;} = string.Empty;
	public string DisplayDevice {get; private set;} = string.Empty;
}
