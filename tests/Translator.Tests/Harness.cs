using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the registry, the stand-in server's port and the X display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Reaches MainForm's private controls and handlers, as its designer code joins them.
/// </summary>
static class Ui
{
    /// <summary>
    /// Mono's System.Web, loaded by the first SOAP proxy, replaces the configuration system with
    /// one that reads the entry assembly's settings. The test host has no entry assembly, so the
    /// proxies would find no address: the test assembly's own settings (the program's App.config)
    /// are put back once that has happened.
    /// </summary>
    static Ui()
    {
        FieldInfo system = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        object settings = system.GetValue(null);
        try
        {
            new Translator.com.beldanex.www.WebService1();
        }
        catch (ArgumentNullException)
        {
            // Its address was read from the replaced system.
        }
        system.SetValue(null, settings);
    }

    public static T Get<T>(MainForm form, string field)
    {
        return (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    public static void Call(MainForm form, string method)
    {
        typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
    }

    /// <summary>
    /// Clears the program's registry key, so each test starts as on a first start.
    /// </summary>
    public static void ClearSettings()
    {
        Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\RENTAVAN", false);
    }

    /// <summary>
    /// Shows a new MainForm, with the registry holding the saved target language, or nothing, as
    /// on a first start, when it is null.
    /// </summary>
    public static MainForm Start(string savedTarget)
    {
        ClearSettings();
        if (savedTarget != null)
        {
            RegistryHelper.SaveSetting("target_lang", savedTarget);
        }
        MainForm form = new MainForm();
        form.Show();
        Application.DoEvents();
        return form;
    }
}

/// <summary>
/// A program run beside the tests (the stand-in server, xterm, xclip), whose printed lines are
/// collected.
/// </summary>
sealed class Run : IDisposable
{
    private readonly Process process;
    private readonly List<string> lines = new List<string>();

    public Run(string program, string arguments, string lang = null, string firstLine = null)
    {
        ProcessStartInfo info = new ProcessStartInfo(program, arguments);
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        info.RedirectStandardInput = true;
        if (lang != null)
        {
            info.EnvironmentVariables["LANG"] = lang;
        }
        process = Process.Start(info);
        process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
        process.BeginOutputReadLine();
        for (int i = 0; firstLine != null && i < 50 && Printed(firstLine).Count == 0; i++)
        {
        }
    }

    /// <summary>
    /// The stand-in server for both services, started under the given LANG.
    /// </summary>
    public static Run Server(string lang = "en_US.UTF-8")
    {
        return new Run("mono", "SoapServer.exe", lang, "Listening");
    }

    /// <summary>
    /// Writes the text to the program's input and closes it.
    /// </summary>
    public Run Input(string text)
    {
        process.StandardInput.Write(text);
        process.StandardInput.Close();
        Thread.Sleep(300);
        return this;
    }

    /// <summary>
    /// The lines printed so far that start with the text, after a moment for the last ones to arrive.
    /// </summary>
    public List<string> Printed(string start)
    {
        Thread.Sleep(300);
        lock (lines) return lines.FindAll(l => l.StartsWith(start));
    }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
    }
}
