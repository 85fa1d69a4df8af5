/*
 * Tests the SOAP calls against the server Run.Server starts, which prints each request's operation
 * and arguments so a test can compare what the form sent.
 */
using System.Windows.Forms;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void TranslateButtonSendsTheTextAndBothCodes()
    {
        using (Run server = Run.Server())
        using (MainForm form = Ui.Start("ja"))
        {
            Ui.Get<RichTextBox>(form, "translateText").Text = "good morning";
            Button translate = Ui.Get<Button>(form, "translateButton");
            translate.PerformClick();
            Ui.Get<ComboBox>(form, "fromLanguage").SelectedItem = "en";
            translate.PerformClick();

            // The automatic source sends an empty from code; once a source is chosen, its code is
            // sent.
            Assert.Equal(new[] {
                "Translate appId=\"YOUR_TRANSLATOR_APP_ID\" text=\"good morning\" from=\"\" to=\"ja\" contentType=\"text/plain\" category=\"General\"",
                "Translate appId=\"YOUR_TRANSLATOR_APP_ID\" text=\"good morning\" from=\"en\" to=\"ja\" contentType=\"text/plain\" category=\"General\"" },
                server.Printed("Translate"));
        }
    }

    /// <summary>
    /// The server's locale sets the country: JP gives ja and DE gives de, while SE, a country with
    /// no language of its own in the list, and an unreachable service both give zh-CHS.
    /// </summary>
    [Theory]
    [InlineData("ja_JP.UTF-8", "ja")]
    [InlineData("de_DE.UTF-8", "de")]
    [InlineData("sv_SE.UTF-8", "zh-CHS")]
    [InlineData(null, "zh-CHS")]
    public void FirstStartTakesTheTargetFromTheCountryAndSavesIt(string lang, string target)
    {
        // No LANG: the service is not running.
        using (Run server = lang == null ? null : Run.Server(lang))
        using (MainForm form = Ui.Start(null))
        {
            Assert.Equal(target, Ui.Get<ComboBox>(form, "toLanguage").Text);
            // The target chosen on first start is saved to the registry as well.
            Assert.Equal(target, RegistryHelper.LoadSetting("target_lang"));
        }
    }
}
