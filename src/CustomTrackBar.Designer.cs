partial class CustomTrackBar
{
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }
}
