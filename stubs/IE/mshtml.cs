// Stand-in for Internet Explorer's mshtml document types (a host program), with only the
// members the translator calls. A browser window's selection is the X primary selection, the
// text the user last selected, read with Debian's xclip; with no selection its text is null.
namespace mshtml
{
    public interface IHTMLTxtRange
    {
        string text { get; }
    }

    public interface IHTMLSelectionObject
    {
        object createRange();
    }

    public class HTMLDocumentClass
    {
        public IHTMLSelectionObject selection
        {
            get { return new Selection(); }
        }

        private sealed class Selection : IHTMLSelectionObject, IHTMLTxtRange
        {
            private readonly string selected = SHDocVw.X11.Run("xclip", "-o -selection primary");

            public object createRange()
            {
                return this;
            }

            public string text
            {
                get { return selected; }
            }
        }
    }
}
