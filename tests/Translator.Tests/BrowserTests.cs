/*
 * Tests the program's reading of browser text and its timer tick against real X11 programs: an
 * xterm started with class IEFrame serves as the browser window, and xclip holds the primary
 * selection. Each test kills both processes in finally, so later tests find no browser window.
 */
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class BrowserTests
{
    /// <summary>
    /// A browser window (an X11 window of class IEFrame) and the text selected in it (the X
    /// primary selection), waiting until the program sees them.
    /// </summary>
    static Run[] OpenBrowserWithSelection(string text)
    {
        // The selection is started before the window, so the polling below ends only once both
        // exist.
        Run selection = new Run("xclip", "-selection primary -quiet").Input(text);
        Run browser = new Run("xterm", "-class IEFrame");
        // Polls up to 50 times at 100 ms, about five seconds; on timeout the caller goes on and
        // its assertion fails.
        for (int i = 0; i < 50 && MainForm.GetSelectedBrowserText() == null; i++)
        {
            Thread.Sleep(100);
        }
        return new[] { browser, selection };
    }

    [Fact]
    public void SelectedTextIsReadFromTheBrowserWindowOnly()
    {
        // A selection with no IEFrame window open must yield no text.
        using (new Run("xclip", "-selection primary -quiet").Input("no browser"))
        {
            Assert.Null(MainForm.GetSelectedBrowserText());
        }
        Run[] browser = OpenBrowserWithSelection("good morning");
        try
        {
            Assert.Equal("good morning", MainForm.GetSelectedBrowserText());
        }
        finally
        {
            browser[0].Dispose();
            browser[1].Dispose();
        }
    }

    [Fact]
    public void TickTranslatesANewSelectionOnce()
    {
        Run[] browser = OpenBrowserWithSelection("good evening");
        try
        {
            using (Run server = Run.Server())
            using (MainForm form = Ui.Start("fr"))
            {
                Ui.Call(form, "timeWork_Tick");
                Assert.Equal("good evening", Ui.Get<RichTextBox>(form, "translateText").Text);
                // A second tick with the same selection must send nothing more, so the server
                // prints exactly one Translate line.
                Ui.Call(form, "timeWork_Tick");
                Assert.Equal(new[] {
                    "Translate appId=\"YOUR_TRANSLATOR_APP_ID\" text=\"good evening\" from=\"\" to=\"fr\" contentType=\"text/plain\" category=\"General\"" },
                    server.Printed("Translate"));
            }
        }
        finally
        {
            browser[0].Dispose();
            browser[1].Dispose();
        }
    }
}
