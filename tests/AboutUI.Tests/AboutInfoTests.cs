/*
 * Unit tests that feed JSON strings to AboutInfoParser and check what it writes into the product,
 * license, account and system detail objects. They also check that empty or broken JSON makes
 * parsing fail with a logged error, and how LocalizationInitializer maps three-letter product
 * language codes to cultures.
 */
using JAWS.AboutUI;
using Xunit;

namespace AboutUI.Tests;

public class AboutInfoTests
{
    /// <summary>
    /// Makes new, empty detail objects for each call, so a test sees only what its own JSON fills
    /// in. The parse result comes first in the returned tuple.
    /// </summary>
    private static (bool, ProductDetails, LicenseDetails, AccountDetails, SystemDetails) Parse(string aboutInfo)
    {
        var (product, license, account, system) = (new ProductDetails(), new LicenseDetails(), new AccountDetails(), new SystemDetails());
        bool parsed = new AboutInfoParser(aboutInfo, product, license, account, system).Parse();
        return (parsed, product, license, account, system);
    }

    [Fact]
    public void FullAboutInfoFillsAllFourTabsAndTheVersion()
    {
        var (parsed, product, license, account, system) = Parse("""
            {
              "Product": { "ProductLanguage": "deu", "ProductVersion": "2027.2501.3", "ScriptRevision": "42",
                           "SerialNumber": "123456", "LockingCode": "ABCD", "MDRNumber": "0123", "SpecialUpdateCodeButtonVisible": true },
              "License": { "LicenseType": "Home", "Edition": "Professional", "ExpirationDate": "2027-12-31", "SpecialBrailleDriver": "Focus",
                           "IsTimedSma": true },
              "Account": { "IsUserAccountFeatureEnabled": true, "UserIsLoggedIn": true, "AccountName": "Ann", "AccountEmail": "ann@example.org" },
              "System": { "SystemType": "64-bit", "DisplayDevice": "Monitor" }
            }
            """);
        // Version is checked only after UpdateVersion runs. The expected text is ProductVersion
        // 2027.2501.3 joined with ScriptRevision 42.
        product.UpdateVersion();

        Assert.True(parsed);
        Assert.Equal("deu", product.ProductLanguage);
        Assert.Equal("2027.2501.3 (Script Revision: 42)", product.Version);
        Assert.Equal("0123", product.MDRNumber);
        Assert.True(product.SpecialUpdateCodeButtonVisible);
        Assert.Equal("Professional", license.Edition);
        Assert.Equal("Focus", license.SpecialBrailleDriver);
        Assert.True(license.IsTimedSma);
        Assert.True(account.UserIsLoggedIn);
        Assert.Equal("ann@example.org", account.AccountEmail);
        Assert.Equal("Monitor", system.DisplayDevice);
    }

    /// <summary>
    /// Every case supplies both MinutesRemaining "90" and UpgradesRemaining "2", so the expected
    /// value shows which one is picked. "Days" is expected to give Hidden and a hidden row, while
    /// RemainingValue still reads "2".
    /// </summary>
    [Theory]
    [InlineData("Minutes", "90", RemainingRowStatus.Minutes, true)]
    [InlineData("Upgrades", "2", RemainingRowStatus.Upgrades, true)]
    [InlineData("Days", "2", RemainingRowStatus.Hidden, false)]
    public void RemainingRowShowsMinutesOrUpgradesElseHides(string status, string value, RemainingRowStatus expected, bool visible)
    {
        // The $$ raw string keeps single braces as literal JSON, and only {{status}} is filled in.
        var (_, _, license, _, _) = Parse($$"""
            { "License": { "RemainingRowStatus": "{{status}}", "MinutesRemaining": "90", "UpgradesRemaining": "2" } }
            """);

        Assert.Equal(expected, license.RemainingStatus);
        Assert.Equal(value, license.RemainingValue);
        Assert.Equal(visible, license.IsRemainingRowVisible);
    }

    [Fact]
    public void EmptyOrMalformedAboutInfoFailsAndLogsTheError()
    {
        // Swaps Console.Error for a StringWriter, because the logging library used here writes
        // each entry as one line to standard error.
        var error = new StringWriter();
        TextWriter standardError = Console.Error;
        Console.SetError(error);
        try
        {
            Assert.False(Parse(string.Empty).Item1);
            // A JSON object cut off after its first key must fail just as empty input does.
            Assert.False(Parse("{ \"Product\": ").Item1);
        }
        finally
        {
            // Restoring in finally stops a failed assertion from leaving standard error redirected
            // for later tests.
            Console.SetError(standardError);
        }

        // The expected text follows the "component/subcomponent error: message" form that the
        // logging library writes.
        Assert.Contains("AboutJAWS/AboutUI error: AboutInfoParser.Parse exception", error.ToString());
    }

    /// <summary>
    /// "heb" is included to check that a right-to-left culture is reported as right-to-left, not
    /// just that some culture is returned.
    /// </summary>
    [Theory]
    [InlineData("deu", "de", false)]
    [InlineData("heb", "he", true)]
    public void ProductLanguageGivesItsCulture(string language, string twoLetterCode, bool rightToLeft)
    {
        var culture = LocalizationInitializer.GetCultureInfoFromProductLanguage(language);

        Assert.Equal(twoLetterCode, culture!.TwoLetterISOLanguageName);
        Assert.Equal(rightToLeft, culture.TextInfo.IsRightToLeft);
    }

    /// <summary>
    /// An unrecognised code is expected to return null rather than throw.
    /// </summary>
    [Fact]
    public void UnknownProductLanguageGivesNoCulture() =>
        Assert.Null(LocalizationInitializer.GetCultureInfoFromProductLanguage("qqq"));
}
