/*
 * Records, at construction only, the working-area width and height of the screen holding most of
 * the given form.
 */
using System.Drawing;
using System.Windows.Forms;

sealed class WorkAreaSize
{
    public int WorkAreaWidth, WorkAreaHeight;
    public WorkAreaSize(Form form)
    {
        Rectangle workingRectangle = Screen.GetWorkingArea(form);

        WorkAreaWidth = workingRectangle.Width;
        WorkAreaHeight = workingRectangle.Height;
    }
}
