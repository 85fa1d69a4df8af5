/*
 * Attaches to an existing window handle and intercepts its messages. When hasCallback is true,
 * each message goes to the callback first, and a nonzero result stops it there; otherwise the
 * window's normal processing runs.
 */
using System;
using System.Windows.Forms;

sealed partial class MessageFilterWindow : NativeWindow
{
    public delegate int MessageHandler(ref Message m);

    private string name = "";
    private MessageHandler callback;
    private bool hasCallback;

    public MessageFilterWindow(IntPtr handle, bool hasCallback)
    {
        this.AssignHandle(handle);

        this.hasCallback = hasCallback;
    }

    protected override void WndProc(ref Message m)
    {
        if (this.hasCallback && this.InvokeCallback(ref m) != 0)
        {
            return;
        }

        base.WndProc(ref m);
    }

    private int InvokeCallback(ref Message m)
    {
        return this.callback(ref m);
    }
}
