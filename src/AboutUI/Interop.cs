/*
 * Shows the About window modally for a caller that passes a parent window handle, an info string,
 * and callbacks for the window's buttons and links. ShowAboutWindow closes any window already
 * open, creates a new one, and blocks until it closes. The window lives in a static field shared
 * by every instance, so CloseAboutWindow and NotifyShutdown reach it through its Dispatcher from
 * any thread. Failures are logged, and only ShowAboutWindow reports one, as the exception's
 * HResult.
 */
using System;
using System.Windows.Interop;
using FSLogging;
using JAWS.AboutUI.Localization;

namespace JAWS.AboutUI;

#region Interop

public class Interop
{
    #region Public methods

    public int ShowAboutWindow(IntPtr parentWindow, string aboutInfo, Action onSpecialUpdateCodeButtonClicked, 
        Action onSignInButtonClicked, Action onViewAcknowledgementsLinkClicked, Action onManageLicenseLinkClicked, 
        Action onManageAccountLinkClicked)
    {
        try
        {
            // Closing first means a repeated call replaces the open window instead of opening a
            // second one.
            CloseAboutWindow();
            _aboutWindow = new AboutWindow(aboutInfo, onSpecialUpdateCodeButtonClicked, onSignInButtonClicked,
                onViewAcknowledgementsLinkClicked, onManageLicenseLinkClicked, onManageAccountLinkClicked);
            if (parentWindow != IntPtr.Zero)
                new WindowInteropHelper(_aboutWindow).Owner = parentWindow;
            _aboutWindow.ShowDialog();
            // ShowDialog returns only after the window has closed, so clearing the field here
            // makes later close or shutdown calls do nothing.
            _aboutWindow = null;
        }
        catch (Exception e)
        {
            Logging.FSLogError(AboutJAWS.AboutUI, $"ShowAboutWindow exception\n{e}");
            return e.HResult;
        }

        return 0;
    }

    public void CloseAboutWindow()
    {
        try
        {
            _aboutWindow?.Dispatcher.Invoke(CloseAboutWindowWorker);
        }
        catch (Exception e)
        {
            Logging.FSLogError(AboutJAWS.AboutUI, $"CloseAboutWindow exception\n{e}");
        }
    }

    public void NotifyUserSignedIn(string accountInfo) => OnUserSignedIn?.Invoke(accountInfo);

    public void NotifyShutdown()
    {
        try
        {
            _aboutWindow?.Dispatcher.Invoke(NotifyShutdownWorker);
        }
        catch (Exception e)
        {
            Logging.FSLogError(AboutJAWS.AboutUI, $"NotifyShutdown exception\n{e}");
        }
    }

    #endregion

    #region Events

    public delegate void UserSignedInEventHandler(string accountInfo);

    public static event UserSignedInEventHandler OnUserSignedIn;

    #endregion

    #region Private methods

    private void CloseAboutWindowWorker()
    {
        _aboutWindow?.Close();
    }

    private void NotifyShutdownWorker()
    {
        _aboutWindow?.OnNotifyShutdown();
    }

    #endregion

    #region Private fields

    private static AboutWindow _aboutWindow;

    #endregion
}

#endregion
