/*
 * Holds system type and display device text, both empty until set.
 */
namespace JAWS.AboutUI;

#region SystemDetails

public class SystemDetails
{
	#region Properties

	public string SystemType { get; set; } = string.Empty;
	public string DisplayDevice { get; set; } = string.Empty;

	#endregion
}

#endregion
