/*
 * Holds the license section's display strings: headers, field labels, and the manage-license link
 * text. Initialize fills all eighteen properties by calling one static getter each. Every getter
 * asks the localizer for its English text under the single context JAWS.AboutUI.License. Until
 * Initialize runs, each property is an empty string, so readers see "" rather than null. Most
 * label texts include their trailing colon, so each translation controls its own punctuation.
 */
using LocalizerDotNetAPI;

namespace JAWS.AboutUI.Localization;

public class License
{
	/// <summary>
	/// Reads every string from the localizer at call time. It should therefore follow
	/// InitializeLocalization, and calling it again refreshes all eighteen values.
	/// </summary>
	public void Initialize()
	{
		Header = GetHeader();
		LicenseDetails = GetLicenseDetails();
		// The property is named LicenseLabel rather than License because C# forbids a member with
		// the same name as its enclosing class.
		LicenseLabel = GetLicense();
		Edition = GetEdition();
		Expiration = GetExpiration();
		RemoteAccess = GetRemoteAccess();
		TandemDirect = GetTandemDirect();
		Authorization = GetAuthorization();
		IssuedBy = GetIssuedBy();
		ManageLicense = GetManageLicense();
		AutoRenewsOn = GetAutoRenewsOn();
		MaintenanceAgreementExpiration = GetMaintenanceAgreementExpiration();
		NextBillingDate = GetNextBillingDate();
		MinutesRemaining = GetMinutesRemaining();
		UpgradesRemaining = GetUpgradesRemaining();
		LicensedTo = GetLicensedTo();
		TestDrivers = GetTestDrivers();
		SpecialBrailleDriver = GetSpecialBrailleDriver();
	}

	/// <summary>
	/// All getters share one context, so the same English text used under another class's context,
	/// such as "Header", is a separate localizer entry.
	/// </summary>
	private static string GetHeader() => Localizer.Localize("JAWS.AboutUI.License",
		"License");

	private static string GetLicenseDetails() => Localizer.Localize("JAWS.AboutUI.License",
		"License Details");

	private static string GetLicense() => Localizer.Localize("JAWS.AboutUI.License",
		"License:");

	private static string GetEdition() => Localizer.Localize("JAWS.AboutUI.License",
		"Edition:");

	private static string GetExpiration() => Localizer.Localize("JAWS.AboutUI.License",
		"Expiration:");

	private static string GetRemoteAccess() => Localizer.Localize("JAWS.AboutUI.License",
		"Remote Access:");

	private static string GetTandemDirect() => Localizer.Localize("JAWS.AboutUI.License",
		"Tandem Direct:");

	private static string GetAuthorization() => Localizer.Localize("JAWS.AboutUI.License",
		"Authorization:");

	private static string GetIssuedBy() => Localizer.Localize("JAWS.AboutUI.License",
		"Issued By:");

	private static string GetManageLicense() => Localizer.Localize("JAWS.AboutUI.License",
		"Manage License");

	private static string GetAutoRenewsOn() => Localizer.Localize("JAWS.AboutUI.License",
		"Auto Renews On:");

	private static string GetMaintenanceAgreementExpiration() => Localizer.Localize("JAWS.AboutUI.License",
		"Maintenance Agreement Expiration:");

	private static string GetNextBillingDate() => Localizer.Localize("JAWS.AboutUI.License",
		"Next Billing Date:");

	private static string GetMinutesRemaining() => Localizer.Localize("JAWS.AboutUI.License",
		"Minutes Remaining:");

	private static string GetUpgradesRemaining() => Localizer.Localize("JAWS.AboutUI.License",
		"Upgrades Remaining:");

	private static string GetLicensedTo() => Localizer.Localize("JAWS.AboutUI.License",
		"Licensed To:");

	private static string GetTestDrivers() => Localizer.Localize("JAWS.AboutUI.License",
		"Test Drivers:");

	private static string GetSpecialBrailleDriver() => Localizer.Localize("JAWS.AboutUI.License",
		"Special Braille Driver:");

	public string Header {get; private set;} = string.Empty;
	public string LicenseDetails {get; private set;} = string.Empty;
	public string LicenseLabel {get; private set;} = string.Empty;
	public string Edition {get; private set;} = string.Empty;
	public string Expiration {get; private set;} = string.Empty;
	public string RemoteAccess {get; private set;} = string.Empty;
	public string TandemDirect {get; private set;} = string.Empty;
	public string Authorization {get; private set;} = string.Empty;
	public string IssuedBy {get; private set;} = string.Empty;
	public string ManageLicense {get; private set;} = string.Empty;
	public string AutoRenewsOn {get; private set;} = string.Empty;
	public string MaintenanceAgreementExpiration {get; private set;} = string.Empty;
	public string NextBillingDate {get; private set;} = string.Empty;
	public string MinutesRemaining {get; private set;} = string.Empty;
	public string UpgradesRemaining {get; private set;} = string.Empty;
	public string LicensedTo {get; private set;} = string.Empty;
	public string TestDrivers {get; private set;} = string.Empty;
	public string SpecialBrailleDriver {get; private set;} = string.Empty;
}
