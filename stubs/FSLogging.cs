// Stand-in for FSLogging, JAWS's logging library, which cannot be had here.
// It writes each entry as one line to standard error.
using System.Diagnostics.Tracing;

namespace FSLogging;

public class LogComponent : EventSource
{
}

public class LogSubcomponent(LogComponent component, int id, string name)
{
	public LogComponent Component { get; } = component;
	public int Id { get; } = id;
	public string Name { get; } = name;
}

public static class Logging
{
	public static void FSLogError(LogComponent component, string message) => Write("error", component.Name, message);

	public static void FSLogError(LogSubcomponent subcomponent, string message) =>
		Write("error", $"{subcomponent.Component.Name}/{subcomponent.Name}", message);

	public static void FSLogInfo(LogSubcomponent subcomponent, string message) =>
		Write("info", $"{subcomponent.Component.Name}/{subcomponent.Name}", message);

	private static void Write(string level, string source, string message) =>
		Console.Error.WriteLine($"{source} {level}: {message}");
}
