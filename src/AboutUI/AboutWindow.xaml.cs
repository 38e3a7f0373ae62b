/*
 * Shows the product, license, account and system details in a tabbed window. The constructor fills
 * the detail objects from the JSON text through AboutInfoParser, and the parsed product language
 * then picks the culture and flow direction. After that it loads the localized strings, builds the
 * controls, binds the window to itself and adjusts the controls. Button and link clicks are passed
 * to callbacks supplied by the caller, which are skipped once shutdown has begun. A sign-in event
 * swaps in a new AccountDetails object and raises PropertyChanged so the account bindings refresh.
 */
using System.Globalization;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Text.Json;
using System.Windows.Controls;
using FSLogging;
using JAWS.AboutUI.Localization;

namespace JAWS.AboutUI
{
    public partial class AboutWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Caller-supplied click actions; a null action makes its click do nothing.
        /// </summary>
        private readonly Action? _onSpecialUpdateCodeButtonClicked = null;
        private readonly Action? _onSignInButtonClicked = null;
        private readonly Action? _onViewAcknowledgementsLinkClicked = null;
        private readonly Action? _onManageLicenseLinkClicked = null;
        private readonly Action? _onManageAccountLinkClicked = null;
        /// <summary>
        /// Set only by OnNotifyShutdown; once true, every click handler stops invoking its
        /// callback.
        /// </summary>
        private bool _ShuttingDown = false;
        private AboutInfoParser _parser;

        /// <summary>
        /// The setter compares references, since AccountDetails defines no equality, so only
        /// assigning a different object raises PropertyChanged; setting fields on the current
        /// object raises nothing.
        /// </summary>
        public AccountDetails AccountDetails
        {
            get
            {
                return _accountDetails;
            }
            set
            {
                if (_accountDetails != value)
                {
                    _accountDetails = value;
                    OnPropertyChanged(nameof(AccountDetails));
                }
            }
        }

        /// <summary>
        /// Localized string tables; they hold no text until InitializeLocalizedStrings calls
        /// Initialize on each.
        /// </summary>
        public Common CommonStrings { get; set; } = new Common();
        public Product ProductStrings { get; set; } = new Product();
        public JAWS.AboutUI.Localization.License LicenseStrings { get; set; } = new JAWS.AboutUI.Localization.License();
        public Account AccountStrings { get; set; } = new Account();
        public JAWS.AboutUI.Localization.System SystemStrings { get; set; } = new JAWS.AboutUI.Localization.System();

        /// <summary>
        /// Built once in InitializeLocalizedStrings and never raise change notifications.
        /// </summary>
        public string ProductCopyright { get; private set; } = string.Empty;
        public string ProductMDR { get; private set; } = string.Empty;

        public ProductDetails ProductDetails { get; set; } = new ProductDetails();
        public LicenseDetails LicenseDetails { get; set; } = new LicenseDetails();
        /// <summary>
        /// The field initializer runs before the constructor body, so the parser gets this same
        /// instance through the AccountDetails getter.
        /// </summary>
        private AccountDetails _accountDetails = new AccountDetails();
        public SystemDetails SystemDetails { get; set; } = new SystemDetails();
        public int CurrentYear { get; } = DateTime.Now.Year;       

        public AboutWindow(string aboutInfo, Action? onSpecialUpdateCodeButtonClicked, Action? onSignInButtonClicked, Action? onViewAcknowledgementsLinkClicked, Action? onManageLicenseLinkClicked, Action? onManageAccountLinkClicked)
        {
            // The handler replaces AccountDetails with the deserialized payload.
            Interop.OnUserSignedIn += OnUserSignedIn;

            _onSpecialUpdateCodeButtonClicked = onSpecialUpdateCodeButtonClicked;
            _onSignInButtonClicked = onSignInButtonClicked;
            _onViewAcknowledgementsLinkClicked = onViewAcknowledgementsLinkClicked;
            _onManageLicenseLinkClicked = onManageLicenseLinkClicked;
            _onManageAccountLinkClicked = onManageAccountLinkClicked;

            _parser = new AboutInfoParser(aboutInfo, ProductDetails, LicenseDetails, AccountDetails, SystemDetails);
            // Parsing must come first because InitializeLocalization reads ProductLanguage and
            // InitializeLocalizedStrings reads MDRNumber.
            if (_parser.Parse())
            {                
                ProductDetails.UpdateVersion();
            }

            InitializeLocalization();
            // Strings and the two computed properties are ready before DataContext is assigned,
            // because those properties never announce changes.
            InitializeLocalizedStrings();
            InitializeComponent();
            this.DataContext = this;

            // Runs after InitializeComponent because it writes to named controls that
            // InitializeComponent creates.
            LocalizeControls();


            // Also true when the JSON had no Account section or no flag, since the flag defaults
            // to false.
            if (this.AccountDetails.IsUserAccountFeatureEnabled == false)
            {
                AboutWindowContent.Items.Remove(Account_AccountTabItem);
            }
        }

        /// <summary>
        /// Loads the shared icon into the four tab images, then moves keyboard focus to the product
        /// header.
        /// </summary>
        private void AboutWindow_Loaded(object sender, RoutedEventArgs e)
        {
            LoadImagesFromAssembly();
            Product_Header.Focus();
        }

        private void AboutWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape key pressed to close the Window.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        private void SpecialUpdateCode_Click(object sender, RoutedEventArgs e)
        {
            if (_ShuttingDown != true)
                _onSpecialUpdateCodeButtonClicked?.Invoke();
        }

        private void SignIn_Click(object sender, RoutedEventArgs e)
        {
            if (_ShuttingDown != true)
                _onSignInButtonClicked?.Invoke();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires that the window was opened with ShowDialog.
            DialogResult = true;
            this.Close();
        }

        private void ViewAcknowledgements_Click(object sender, RoutedEventArgs e)
        {
            if (_ShuttingDown != true)
                _onViewAcknowledgementsLinkClicked?.Invoke();
        }

        private void ManageLicense_Click(object sender, RoutedEventArgs e)
        {
            if (_ShuttingDown != true)
                _onManageLicenseLinkClicked?.Invoke();
        }

        private void ManageAccount_Click(object sender, RoutedEventArgs e)
        {
            if (_ShuttingDown != true)
                _onManageAccountLinkClicked?.Invoke();
        }

        private void InitializeLocalization()
        {
            // The lookup may yield null, hence the null check before reading the text direction.
            var cultureInfo = LocalizationInitializer.GetCultureInfoFromProductLanguage(ProductDetails.ProductLanguage);
            LocalizationInitializer.InitializeLocalization(cultureInfo);
            if (cultureInfo != null && cultureInfo.TextInfo.IsRightToLeft == true)
            {
                // A right-to-left culture mirrors the whole window layout.
                this.FlowDirection = FlowDirection.RightToLeft;
            }
        }

        private void InitializeLocalizedStrings()
        {
            CommonStrings.Initialize();
            ProductStrings.Initialize();
            LicenseStrings.Initialize();
            AccountStrings.Initialize();
            SystemStrings.Initialize();

            // Joins the start text, a space, the current year, a space and the end text.
            ProductCopyright = $"{ProductStrings.CopyrightStart} {CurrentYear} {ProductStrings.CopyrightEnd}";
            // With no MDRNumber in the JSON this is the start text followed by a space.
            ProductMDR = $"{ProductStrings.MDRStart} {ProductDetails.MDRNumber}";
        }

        private void LocalizeControls()
        {
            LocalizeCommonControls();
            LocalizeLicenseControls();
        }

        private void LocalizeCommonControls()
        {
            // double.Parse without a format provider uses the current culture and throws
            // FormatException if the localized text is not a number.
            AboutWindowContent.Width = double.Parse(CommonStrings.AboutContentWidth);
            AboutWindowContent.Height = double.Parse(CommonStrings.AboutContentHeight);
        }

        private void LocalizeLicenseControls()
        {
            // The first true flag wins: with both auto-renew and timed maintenance set, the
            // auto-renew label is shown.
            if (LicenseDetails.IsLicenseAutoRenew)
            {
                License_Expiration.Text = LicenseStrings.AutoRenewsOn;
            }
            else if (LicenseDetails.IsTimedSma)
            {
                License_Expiration.Text = LicenseStrings.MaintenanceAgreementExpiration;
            }
            else if (LicenseDetails.IsAnnualMaintenanceSubscription)
            {
                License_Expiration.Text = LicenseStrings.NextBillingDate;
            }
            else
            {
                License_Expiration.Text = LicenseStrings.Expiration;
            }

            // Mirrors the parser's choice: only Minutes gets the minutes label, and both Upgrades
            // and Hidden get the upgrades label.
            License_Remaining.Text = LicenseDetails.RemainingStatus == RemainingRowStatus.Minutes ? LicenseStrings.MinutesRemaining : LicenseStrings.UpgradesRemaining;
        }

        public static void LogEmbeddedResourceNames()
        {
            // Logs every manifest resource name at info level, in the naming that the lookup in
            // LoadImagesFromAssembly must match exactly.
            var resourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            foreach (var resourceName in resourceNames)
            {
                Logging.FSLogInfo(AboutJAWS.AboutUI, resourceName);
            }
        }

        public void LoadImagesFromAssembly()
        {
            // GetManifestResourceStream returns null when no resource has exactly this name.
            using (var imageStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("AboutUI.resources.JAWS-32.png"))
            {
                BitmapImage imageSource = new BitmapImage();
                imageSource.BeginInit();
                imageSource.StreamSource = imageStream;
                // OnLoad makes EndInit read the whole stream, so the bitmap stays usable after the
                // using block disposes the stream.
                imageSource.CacheOption = BitmapCacheOption.OnLoad;
                imageSource.EndInit();

                // One bitmap instance is shared by all four image controls.
                Product_Image.Source = imageSource;
                License_Image.Source = imageSource;
                Account_Image.Source = imageSource;
                System_Image.Source = imageSource;
            }            
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private void OnUserSignedIn(string accountInfo)
        {
            // Deserialization matches JSON names to property names case-sensitively, and a JSON
            // null yields fresh empty details; the setter then raises PropertyChanged for the
            // bindings.
            AccountDetails = JsonSerializer.Deserialize<AccountDetails>(accountInfo) ?? new AccountDetails();
            // Focus moves only when the selected tab's header text equals the localized account
            // header, which means the account tab is showing.
            if (GetSelectedTabItemHeader() == AccountStrings.Header)
            {
                Account_AccountNameTextBox.Focus();
            }
        }

        private string GetSelectedTabItemHeader()
        {
            TabItem? selectedTabItem = AboutWindowContent.SelectedItem as TabItem;
            // No selection, a non-TabItem or a null header all give an empty string.
            return selectedTabItem?.Header?.ToString() ?? string.Empty;
        }

        public void OnNotifyShutdown()
        {
            // The flag is set before closing so no callback runs during the close, and
            // DialogResult false is set before Close is called.
            _ShuttingDown = true;
            DialogResult = false;
            this.Close();
        }
    }
}
