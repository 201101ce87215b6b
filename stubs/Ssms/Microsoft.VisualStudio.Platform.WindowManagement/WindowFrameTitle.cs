// Stands in for Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle: the title a tab shows.
namespace Microsoft.VisualStudio.Platform.WindowManagement
{
    public class WindowFrameTitle
    {
        public WindowFrameTitle(string title)
        {
            Title = title;
            AnnotatedTitle = title;
        }

        public string Title { get; set; }

        public string AnnotatedTitle { get; set; }

        public override string ToString()
        {
            return Title;
        }
    }
}
