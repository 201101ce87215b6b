/*
 * Stores the add-in instance given to its constructor and exposes nothing else.
 */
using System.Windows.Forms;
using EnvDTE;

public class HostBinding
    {
        private VisualStudioAddIn _SSMSdteInstance;

        public HostBinding(VisualStudioAddIn pSSMSdteInstance)
        {
            _SSMSdteInstance = pSSMSdteInstance;
        }
    }
