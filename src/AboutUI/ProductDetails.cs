/*
 * Settable product fields, plus a Version string that only UpdateVersion can set.
 */
namespace JAWS.AboutUI;

#region ProductDetails

public class ProductDetails
{
    #region Properties

    public string ProductLanguage { get; set; } = "enu";
    public string ProductVersion { get; set; } = string.Empty;
    public string ScriptRevision { get; set; } = string.Empty;
    public string Version { get; private set; } = string.Empty;
    public string SerialNumber { get; set; } = string.Empty;
    public bool SpecialUpdateCodeButtonVisible { get; set; }
    public string LockingCode { get; set; } = string.Empty;
    public string MDRNumber { get; set; } = string.Empty;

    #endregion

    #region Public methods

    /// <summary>
    /// Call this after setting ProductVersion and ScriptRevision; for example, "1.2" and "5" give
    /// "1.2 (Script Revision: 5)".
    /// </summary>
    public void UpdateVersion() => Version = ProductVersion + " (Script Revision: " + ScriptRevision + ")";

    #endregion
}

#endregion
