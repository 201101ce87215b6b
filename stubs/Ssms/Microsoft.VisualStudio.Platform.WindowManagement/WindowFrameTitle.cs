// Stands in for Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle: a document tab's title.
namespace Microsoft.VisualStudio.Platform.WindowManagement
{
    public class WindowFrameTitle
    {
        public string Title { get; set; }

        public string AnnotatedTitle { get; set; }
    }
}
