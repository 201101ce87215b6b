// Stand-in: the host's status bar (EnvDTE.StatusBar): the text the add-in leaves there.
using EnvDTE;

namespace Ssms.StandIn
{
    [StandsFor(typeof(StatusBar))]
    public class HostStatusBar
    {
        public string Text { get; set; } = "";

        public void Clear() => Text = "";

        public void Progress(bool inProgress, string label = "", int amountCompleted = 0, int total = 0)
        {
            Text = inProgress ? label : "";
        }

        public void Animate(bool on, object animationType)
        {
        }

        public void Highlight(bool highlight)
        {
        }
    }
}
