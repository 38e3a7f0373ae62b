/*
 * Plain settable holders for license data: an enum that picks what the remaining-count row shows,
 * and a class whose string properties start empty rather than null.
 */
namespace JAWS.AboutUI;

#region LicenseDetails

public enum RemainingRowStatus
{
    Hidden,
    Minutes,
    Upgrades
}

public class LicenseDetails
{
    /// <summary>
    /// Starts as Hidden, the enum's zero value, until a caller sets it.
    /// </summary>
    public RemainingRowStatus RemainingStatus { get; set; }
    public bool IsRemainingRowVisible { get; set; }

    public bool IsLicenseAutoRenew { get; set; }
    public string LicenseType { get; set; } = string.Empty; 
    public string Edition { get; set; } = string.Empty;
    public string ExpirationDate { get; set; } = string.Empty;
    public bool IsTimedSma { get; set; }
    public bool IsAnnualMaintenanceSubscription { get; set; }
    public string MinutesRemaining { get; set; } = string.Empty;
    public string UpgradesRemaining { get; set; } = string.Empty;
    /// <summary>
    /// Kept apart from MinutesRemaining and UpgradesRemaining, so callers must fill it themselves;
    /// nothing here copies either of them into it.
    /// </summary>
    public string RemainingValue { get; set; } = string.Empty;
    public string RemoteAccessStatus { get; set; } = string.Empty;
    public string TandemDirectStatus { get; set; } = string.Empty;
    public string AuthorizationSource { get; set; } = string.Empty;
    public string IssuedBy { get; set; } = string.Empty;
    public string LicensedTo { get; set; } = string.Empty;
    public string TestDrivers { get; set; } = string.Empty;
    public string SpecialBrailleDriver { get; set; } = string.Empty;
}

#endregion
