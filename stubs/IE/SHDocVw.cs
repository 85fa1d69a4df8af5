// Stand-in for Internet Explorer's SHDocVw automation types (a host program), with only the
// members the translator calls. The browser windows are the top-level X11 windows of class
// IEFrame, listed with Debian's xdotool; their window ids are the HWNDs.
using System.Collections.Generic;
using System.Diagnostics;

namespace SHDocVw
{
    public interface IShellWindows
    {
        int Count { get; }
        object Item(object index);
    }

    public interface IWebBrowser2
    {
        int HWND { get; }
        object Document { get; }
    }

    public class ShellWindowsClass : IShellWindows
    {
        private readonly List<IWebBrowser2> windows = new List<IWebBrowser2>();

        public ShellWindowsClass()
        {
            foreach (string id in (X11.Run("xdotool", "search --class ^IEFrame$") ?? string.Empty).Split('\n'))
            {
                if (id.Trim().Length > 0)
                {
                    windows.Add(new Browser(int.Parse(id)));
                }
            }
        }

        public int Count
        {
            get { return windows.Count; }
        }

        public object Item(object index)
        {
            return windows[(int)index];
        }

        private sealed class Browser : IWebBrowser2
        {
            private readonly int hwnd;

            public Browser(int hwnd)
            {
                this.hwnd = hwnd;
            }

            public int HWND
            {
                get { return hwnd; }
            }

            public object Document
            {
                get { return new mshtml.HTMLDocumentClass(); }
            }
        }
    }

    /// <summary>
    /// Runs an X11 command-line tool and returns what it printed, or null when it failed.
    /// </summary>
    internal static class X11
    {
        public static string Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode == 0 ? output : null;
            }
        }
    }
}
