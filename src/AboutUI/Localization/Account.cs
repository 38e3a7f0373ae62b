/*
 * Holds the account section's display strings. Each string comes from the localizer under the
 * JAWS.AboutUI.Account context, passing its English text. Every property stays an empty string
 * until Initialize runs.
 */
using LocalizerDotNetAPI;

namespace JAWS.AboutUI.Localization;

public class Account
{
	/// <summary>
	/// Each getter calls the localizer at the moment this runs, so the results follow whatever
	/// locale InitializeLocalization set beforehand. Calling it again re-reads all seven strings.
	/// </summary>
	public void Initialize()
	{
		Header = GetHeader();
		AccountDetails = GetAccountDetails();
		AccountName = GetAccountName();
		AccountEmail = GetAccountEmail();
		ManageAccount = GetManageAccount();
		SignInForDetails = GetSignInForDetails();
		SignIn = GetSignIn();
	}

	private static string GetHeader() => Localizer.Localize("JAWS.AboutUI.Account",
		"Account");

	private static string GetAccountDetails() => Localizer.Localize("JAWS.AboutUI.Account",
		"Account Details");

	private static string GetAccountName() => Localizer.Localize("JAWS.AboutUI.Account",
		"Account Name:");

	private static string GetAccountEmail() => Localizer.Localize("JAWS.AboutUI.Account",
		"Account Email:");

	private static string GetManageAccount() => Localizer.Localize("JAWS.AboutUI.Account",
		"Manage Account");

	private static string GetSignInForDetails() => Localizer.Localize("JAWS.AboutUI.Account",
		"Sign in to see your account details.");

	private static string GetSignIn() => Localizer.Localize("JAWS.AboutUI.Account",
		"Sign In");

	public string Header {get; private set;} = string.Empty;
	public string AccountDetails {get; private set;} = string.Empty;
	public string AccountName {get; private set;} = string.Empty;
	public string AccountEmail {get; private set;} = string.Empty;
	public string ManageAccount {get; private set;} = string.Empty;
	public string SignInForDetails {get; private set;} = string.Empty;
	public string SignIn {get; private set;} = string.Empty;
}
