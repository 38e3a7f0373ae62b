/*
 * Turns a JSON text into values on four detail objects that are handed in at construction. Parse
 * reads the optional top-level sections "Product", "License", "Account" and "System". A missing
 * section is skipped and leaves its object untouched, and each missing key inside a section falls
 * back to a default. The license section also derives which "remaining" row to show and the value
 * for it from two raw fields. Parse returns false for empty input, for the JSON literal null and
 * for a JsonException, which it logs, and true otherwise.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using FSLogging;

namespace JAWS.AboutUI
{
    internal class AboutInfoParser
    {
        /// <summary>
        /// Raw JSON text; it is read only when Parse runs.
        /// </summary>
        private string _aboutInfo;
        private ProductDetails _productDetails;
        private LicenseDetails _licenseDetails;
        private AccountDetails _accountDetails;
        private SystemDetails _systemDetails;

        /// <summary>
        /// Only stores the text and the references; nothing is parsed until Parse is called, so the
        /// targets keep their current values until then.
        /// </summary>
        public AboutInfoParser(string aboutInfo, ProductDetails productDetails, LicenseDetails licenseDetails, AccountDetails accountDetails, SystemDetails systemDetails)
        {
            _aboutInfo = aboutInfo;
            _productDetails = productDetails;
            _licenseDetails = licenseDetails;
            _accountDetails = accountDetails;
            _systemDetails = systemDetails;
        }

        public bool Parse()
        {
            // Null or empty input returns false before any detail object is touched.
            if (string.IsNullOrEmpty(_aboutInfo))
            {
                return false;
            }

            try
            {
                // Malformed text makes JsonNode.Parse throw JsonException, handled by the catch
                // below; the text "null" parses to a null node instead.
                JsonNode? jsonNode = JsonNode.Parse(_aboutInfo);
                if (jsonNode == null)
                {
                    return false;
                }

                // Product
                JsonNode? productNode = jsonNode["Product"];
                if (productNode != null)
                {
                    // Every key is read with ?. and ??, so an absent key or a JSON null gives the
                    // default; the language falls back to "enu", which the window then uses to
                    // choose its culture.
                    _productDetails.ProductLanguage = productNode["ProductLanguage"]?.GetValue<string>() ?? "enu";
                    _productDetails.ProductVersion = productNode["ProductVersion"]?.GetValue<string>() ?? string.Empty;
                    _productDetails.ScriptRevision = productNode["ScriptRevision"]?.GetValue<string>() ?? string.Empty;
                    _productDetails.SerialNumber = productNode["SerialNumber"]?.GetValue<string>() ?? string.Empty;
                    _productDetails.LockingCode = productNode["LockingCode"]?.GetValue<string>() ?? string.Empty;
                    _productDetails.MDRNumber = productNode["MDRNumber"]?.GetValue<string>() ?? string.Empty;
                    _productDetails.SpecialUpdateCodeButtonVisible = productNode["SpecialUpdateCodeButtonVisible"]?.GetValue<bool>() ?? false;
                }

                // License
                JsonNode? licenseNode = jsonNode["License"];
                if (licenseNode != null)
                {
                    _licenseDetails.LicenseType = licenseNode["LicenseType"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.Edition = licenseNode["Edition"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.ExpirationDate = licenseNode["ExpirationDate"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.MinutesRemaining = licenseNode["MinutesRemaining"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.UpgradesRemaining = licenseNode["UpgradesRemaining"]?.GetValue<string>() ?? string.Empty;

                    RemainingRowStatus remainingStatus;
                    // Enum.TryParse is case-sensitive here, so "Minutes" gives Minutes while
                    // "minutes" fails and falls to Hidden; an absent key parses the literal
                    // "Hidden".
                    if (Enum.TryParse(licenseNode["RemainingRowStatus"]?.GetValue<string>() ?? "Hidden", out remainingStatus))
                    {
                        _licenseDetails.RemainingStatus = remainingStatus;
                    }
                    else
                    {
                        _licenseDetails.RemainingStatus = RemainingRowStatus.Hidden;
                    }

                    // Only Minutes takes MinutesRemaining; every other status, Hidden included,
                    // takes UpgradesRemaining, so RemainingValue is set even when the row stays
                    // hidden.
                    if (_licenseDetails.RemainingStatus == RemainingRowStatus.Minutes)
                    {
                        _licenseDetails.RemainingValue = _licenseDetails.MinutesRemaining;
                    }
                    else
                    {
                        _licenseDetails.RemainingValue = _licenseDetails.UpgradesRemaining;
                    }

                    // The row shows for any status except Hidden.
                    _licenseDetails.IsRemainingRowVisible = _licenseDetails.RemainingStatus != RemainingRowStatus.Hidden;
                    _licenseDetails.RemoteAccessStatus = licenseNode["RemoteAccessStatus"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.TandemDirectStatus = licenseNode["TandemDirectStatus"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.AuthorizationSource = licenseNode["AuthorizationSource"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.IssuedBy = licenseNode["IssuedBy"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.LicensedTo = licenseNode["LicensedTo"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.TestDrivers = licenseNode["TestDrivers"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.SpecialBrailleDriver = licenseNode["SpecialBrailleDriver"]?.GetValue<string>() ?? string.Empty;
                    _licenseDetails.IsLicenseAutoRenew = licenseNode["IsLicenseAutoRenew"]?.GetValue<bool>() ?? false;
                    _licenseDetails.IsTimedSma = licenseNode["IsTimedSma"]?.GetValue<bool>() ?? false;
                    _licenseDetails.IsAnnualMaintenanceSubscription = licenseNode["IsAnnualMaintenanceSubscription"]?.GetValue<bool>() ?? false;
                }

                // Account
                JsonNode? accountNode = jsonNode["Account"];
                if (accountNode != null)
                {
                    // The flag defaults to false, and when it is false the window removes its
                    // Account tab; a missing Account section leaves the object's own default.
                    _accountDetails.IsUserAccountFeatureEnabled = accountNode["IsUserAccountFeatureEnabled"]?.GetValue<bool>() ?? false;
                    _accountDetails.UserIsLoggedIn = accountNode["UserIsLoggedIn"]?.GetValue<bool>() ?? false;
                    _accountDetails.AccountName = accountNode["AccountName"]?.GetValue<string>() ?? string.Empty;
                    _accountDetails.AccountEmail = accountNode["AccountEmail"]?.GetValue<string>() ?? string.Empty;
                }

                // System
                JsonNode? systemNode = jsonNode["System"];
                if (systemNode != null)
                {
                    _systemDetails.SystemType = systemNode["SystemType"]?.GetValue<string>() ?? string.Empty;
                    _systemDetails.DisplayDevice = systemNode["DisplayDevice"]?.GetValue<string>() ?? string.Empty;
                }
            }
            catch (JsonException ex)
            {
                // Only JsonException is caught; the full exception text is logged before returning
                // false.
                Logging.FSLogError(AboutJAWS.AboutUI, $"{nameof(AboutInfoParser)}.{nameof(Parse)} exception\n{ex}");
                return false;
            }

            // True is returned even when none of the four sections were present.
            return true;
        }
    }
}
