// Does the host's part, as JAWS does: shows the About dialog from the about-info JSON file named by the first argument.
// Its Sign In stands in for JAWS's sign-in service: it signs in one fixed account.
using System.IO;
using JAWS.AboutUI;

namespace AboutUI.Example;

#region Program

public static class Program
{
    private const string SignedInAccount =
        """{ "IsUserAccountFeatureEnabled": true, "UserIsLoggedIn": true, "AccountName": "Sample User", "AccountEmail": "sample.user@example.org" }""";

    /// <summary>
    /// Windows UI dialogs need the main thread to be in a single-threaded apartment.
    /// </summary>
    [STAThread]
    public static void Main(string[] args)
    {
        var interop = new Interop();
        // args[0] must name a readable file, or ReadAllText throws. The five callbacks go by
        // position, so their order must match ShowAboutWindow's parameters.
        int result = interop.ShowAboutWindow(IntPtr.Zero, File.ReadAllText(args[0]),
            () => Console.WriteLine("Special Update Code asked for"),
            () =>
            {
                Console.WriteLine("Sign In asked for");
                // Answers Sign In by pushing the fixed account back, so the dialog can show a
                // signed-in state.
                interop.NotifyUserSignedIn(SignedInAccount);
            },
            () => Console.WriteLine("View Acknowledgements asked for"),
            () => Console.WriteLine("Manage License asked for"),
            () => Console.WriteLine("Manage Account asked for"));
        Console.WriteLine($"ShowAboutWindow returned {result}");
    }
}

#endregion
