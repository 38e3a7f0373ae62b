/*
 * Holds the product section's display strings, each localized under the JAWS.AboutUI.Product
 * context when Initialize runs and empty before that.
 */
using LocalizerDotNetAPI;

namespace JAWS.AboutUI.Localization;

public class Product
{
	public void Initialize()
	{
		Header = GetHeader();
		ProductDetails = GetProductDetails();
		Version = GetVersion();
		SerialNumber = GetSerialNumber();
		LockingCode = GetLockingCode();
		SpecialUpdateCode = GetSpecialUpdateCode();
		CopyrightStart = GetCopyrightStart();
		CopyrightEnd = GetCopyrightEnd();
		MDRStart = GetMDRStart();
		ViewAcknowledgements = GetViewAcknowledgements();
	}

	private static string GetHeader() => Localizer.Localize("JAWS.AboutUI.Product",
		"Product");

	private static string GetProductDetails() => Localizer.Localize("JAWS.AboutUI.Product",
		"Product Details");

	private static string GetVersion() => Localizer.Localize("JAWS.AboutUI.Product",
		"Version:");

	private static string GetSerialNumber() => Localizer.Localize("JAWS.AboutUI.Product",
		"Serial Number:");

	private static string GetLockingCode() => Localizer.Localize("JAWS.AboutUI.Product",
		"Locking Code:");

	/// <summary>
	/// This text and ViewAcknowledgements have no colon; they match the special-update-code button
	/// and the acknowledgements link whose callbacks Interop passes to the window.
	/// </summary>
	private static string GetSpecialUpdateCode() => Localizer.Localize("JAWS.AboutUI.Product",
		"Special Update Code");

	private static string GetCopyrightStart() => Localizer.Localize("JAWS.AboutUI.Product",
		"© ");

	private static string GetCopyrightEnd() => Localizer.Localize("JAWS.AboutUI.Product",
		" Northwind Systems, Inc. ®");

	/// <summary>
	/// Ends in "# " so a number can follow it directly.
	/// </summary>
	private static string GetMDRStart() => Localizer.Localize("JAWS.AboutUI.Product",
		"EU MDR UDI - DI # ");

	private static string GetViewAcknowledgements() => Localizer.Localize("JAWS.AboutUI.Product",
		"View Acknowledgements");

	public string Header {get; private set;} = string.Empty;
	public string ProductDetails {get; private set;} = string.Empty;
	public string Version {get; private set;} = string.Empty;
	public string SerialNumber {get; private set;} = string.Empty;
	public string LockingCode {get; private set;} = string.Empty;
	public string SpecialUpdateCode {get; private set;} = string.Empty;
	public string CopyrightStart {get; private set;} = string.Empty;
	public string CopyrightEnd {get; private set;} = string.Empty;
	public string MDRStart {get; private set;} = string.Empty;
	public string ViewAcknowledgements { get; private set;} = string.Empty;
}
