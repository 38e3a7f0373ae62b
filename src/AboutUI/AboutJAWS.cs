/*
 * Declares a logging event source with one shared base component and three numbered subcomponents,
 * which the other files pass to FSLogError to tag their messages.
 */
using System.Diagnostics.Tracing;
using FSLogging;

namespace JAWS.AboutUI;

[EventSource(Name = "AboutJAWS", Guid = "a49bb5fe-ba9e-4089-95ec-c302980e336d")]
internal class AboutJAWS: LogComponent
{
	public static AboutJAWS Base = new AboutJAWS();
	public static LogSubcomponent JFW = new LogSubcomponent(Base, 1, "JFW");
	public static LogSubcomponent AboutDotNetBridge = new LogSubcomponent(Base, 2, "AboutDotNetBridge");
	public static LogSubcomponent AboutUI = new LogSubcomponent(Base, 3, "AboutUI");
}
