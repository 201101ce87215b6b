/*
 * Finds the first WinForms TabControl below a window control and wraps it in a TabPageResolver.
 * FindActiveTab searches the host's frame control and stores the result in ActiveTab. TabForWindow
 * and TabForDocument search the control of a given document and return a new wrapper without
 * caching it.
 */
using EnvDTE;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Get SSMS TabControl tabs from document window element
/// </summary>
public class TabLocator
    {
        private AddInConnector _SSMSdteInstance;
        private TabPageResolver _TabsControl;
        public TabPageResolver ActiveTab
        {
            get { return _TabsControl; }
            private set  { _TabsControl = value; }
        }

        public TabLocator(AddInConnector pSSMSdteInstance)
        {
            _SSMSdteInstance = pSSMSdteInstance;
        }

        public void FindActiveTab()
        {
            var firstWinControl = _SSMSdteInstance.StatusBar.FrameControl;

            if (firstWinControl != null)
            {
                // Takes the first TabControl in GetDescendantControls order; if there is none,
                // FirstOrDefault leaves ActiveTab null, the same as when there is no frame
                // control.
                _TabsControl = UiExtensions.GetDescendantControls(firstWinControl)
                    .Where(x => x is TabControl)
                    .Select(x => new TabPageResolver(x as TabControl))
                    .FirstOrDefault();
            }
            else
            {
                ActiveTab = null;
            }
        }

        public TabPageResolver TabForWindow(Window pWindow)
        {
            if (pWindow == null)
                return null;

            // A window is resolved through its document, so a null window or document yields null.
            return TabForDocument(pWindow.Document);
        }

        public TabPageResolver TabForDocument(Document pDocument)
        {
            if(pDocument == null)
                return null;

            var winControl = _SSMSdteInstance.StatusBar.GetDocumentControl(pDocument);

            if (winControl == null)
                return null;
            return UiExtensions.GetDescendantControls(winControl)
                .Where(x => x is TabControl)
                .Select(x => new TabPageResolver((x as TabControl)))
                .FirstOrDefault();
        }
    }
