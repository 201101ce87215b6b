using EnvDTE;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Get SSMS TabControl tabs from document window element
/// </summary>
public class TabLocator
    {
        private VisualStudioAddIn _SSMSdteInstance;
        private TabGridLocator _TabsControl;
        public TabGridLocator ActiveTab
        {
            get { return _TabsControl; }
            private set  { _TabsControl = value; }
        }

        public TabLocator(VisualStudioAddIn pSSMSdteInstance)
        {
            _SSMSdteInstance = pSSMSdteInstance;
        }

        public void FindActiveTab()
        {
            var firstWinControl = _SSMSdteInstance.SolutionEvents.j;

            if (firstWinControl != null)
            {
                _TabsControl = UiExtensions.GetDescendantControls(firstWinControl)
                    .Where(x => x is TabControl)
                    .Select(x => new TabGridLocator(x as TabControl))
                    .FirstOrDefault();
            }
            else
            {
                ActiveTab = null;
            }
        }

        public TabGridLocator TabForWindow(Window pWindow)
        {
            if (pWindow == null)
                return null;

            return TabForDocument(pWindow.Document);
        }

        public TabGridLocator TabForDocument(Document pDocument)
        {
            if(pDocument == null)
                return null;

            var winControl = _SSMSdteInstance.SolutionEvents.o(pDocument);

            if (winControl == null)
                return null;
            return UiExtensions.GetDescendantControls(winControl)
                .Where(x => x is TabControl)
                .Select(x => new TabGridLocator((x as TabControl)))
                .FirstOrDefault();
        }
    }
