/*
 * A TrackBar subclass whose paint override only defers to the base class, and whose disposal
 * releases the components container when disposing is true.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class CustomTrackBar : TrackBar
{
    private System.ComponentModel.IContainer components;

    public CustomTrackBar()
    {
        InitializeComponent();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
    }



    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

}
