/*
 * Tests MainForm's start-up lists, the target language kept under the registry name target_lang,
 * RegistryHelper's rules for saving and loading, pasting, and hiding to the tray. Each form comes
 * from Ui.Start, which clears the registry key and may store a saved target before the form is
 * built.
 */
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class FormTests
{
    /// <summary>
    /// The seventeen language codes in the order both lists show them, the same as Common's
    /// constants after str_auto.
    /// </summary>
    static readonly string[] Codes = { "vi", "en", "ja", "zh-CHS", "zh-CHT", "ko", "fr", "es", "de", "it", "th", "ar", "nl", "he", "pt", "id", "pl" };

    [Fact]
    public void StartFillsBothListsAndSelectsTheAutomaticSource()
    {
        using (MainForm form = Ui.Start("fr"))
        {
            ComboBox from = Ui.Get<ComboBox>(form, "fromLanguage");
            ComboBox to = Ui.Get<ComboBox>(form, "toLanguage");
            // Only the source list starts with the automatic entry; the target list holds the
            // codes alone.
            Assert.Equal("自动检测", from.Items[0].ToString());
            Assert.Equal(Codes, from.Items.Cast<object>().Skip(1).Select(i => i.ToString()));
            Assert.Equal(Codes, to.Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal(0, from.SelectedIndex);
        }
    }
}

public class TargetLanguageTests
{
    [Fact]
    public void SavedTargetIsRestoredAndANewChoiceIsSaved()
    {
        using (MainForm form = Ui.Start("ko"))
        {
            ComboBox to = Ui.Get<ComboBox>(form, "toLanguage");
            // The saved value ko is found by its text and selected at start.
            Assert.Equal("ko", to.Text);
            // Choosing a new target writes it to the registry at once, with no other step.
            to.SelectedItem = "it";
            Assert.Equal("it", RegistryHelper.LoadSetting("target_lang"));
        }
    }

    [Fact]
    public void SavedNameMissingFromTheListLeavesNoTargetSelected()
    {
        using (MainForm form = Ui.Start("klingon"))
        {
            // A saved name not among the codes leaves the target list with no selection, index -1.
            Assert.Equal(-1, Ui.Get<ComboBox>(form, "toLanguage").SelectedIndex);
        }
    }
}

public class RegistryHelperTests
{
    [Fact]
    public void SaveValueWritesNothingUntilTheKeyExists()
    {
        Ui.ClearSettings();
        // Into a cleared key SaveValue stores nothing; after SaveSetting has created the key,
        // SaveValue writes the value.
        RegistryHelper.SaveValue("name", "first");
        Assert.False(RegistryHelper.HasSetting("name"));
        RegistryHelper.SaveSetting("other", "x");
        RegistryHelper.SaveValue("name", "second");
        Assert.Equal("second", RegistryHelper.LoadSetting("name"));
    }

    [Fact]
    public void LoadSettingAnswersEmptyForAMissingName()
    {
        Ui.ClearSettings();
        Assert.Equal(string.Empty, RegistryHelper.LoadSetting("target_lang"));
        // The answer is empty both when the key is missing and when the key exists without the
        // name.
        RegistryHelper.SaveSetting("other", "x");
        Assert.Equal(string.Empty, RegistryHelper.LoadSetting("target_lang"));
    }
}

public class PasteAndTrayTests
{
    [Fact]
    public void PasteTakesClipboardTextOnly()
    {
        using (MainForm form = Ui.Start("en"))
        {
            RichTextBox text = Ui.Get<RichTextBox>(form, "translateText");
            Clipboard.SetText("pasted words");
            Ui.Get<ToolStripMenuItem>(form, "pasteMenuItem").PerformClick();
            Assert.Equal("pasted words", text.Text);

            // An image on the clipboard leaves the text as it was, so pasting takes text data
            // only.
            Clipboard.SetImage(new Bitmap(2, 2));
            Ui.Get<ToolStripMenuItem>(form, "pasteMenuItem").PerformClick();
            Assert.Equal("pasted words", text.Text);
        }
    }

    [Fact]
    public void UserCloseHidesToTheTrayAndShowBringsTheWindowBack()
    {
        using (MainForm form = Ui.Start("en"))
        {
            // Close must hide the form without disposing it; DoEvents lets the close be handled
            // before the checks.
            form.Close();
            Application.DoEvents();
            Assert.False(form.Visible);
            Assert.False(form.IsDisposed);

            Ui.Get<ToolStripMenuItem>(form, "showMenuItem").PerformClick();
            Assert.True(form.Visible);
        }
    }
}
