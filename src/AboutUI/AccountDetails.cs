/*
 * Plain account data, filled by AboutInfoParser or by deserializing sign-in JSON in AboutWindow.
 */
namespace JAWS.AboutUI
{
    public class AccountDetails
    {
        public bool IsUserAccountFeatureEnabled { get; set; }
        public bool UserIsLoggedIn { get; set; }
        public string AccountName { get; set; } = string.Empty;
        public string AccountEmail { get; set; } = string.Empty;
    }
}
