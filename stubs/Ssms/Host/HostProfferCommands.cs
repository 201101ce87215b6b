// Stand-in: the shell's command profferer (Microsoft.VisualStudio.Shell.Interop.IVsProfferCommands3, service
// SVsProfferCommands), which a package uses to add named commands. A command named "<ProgID>.<name>" belongs to the
// add-in of that ProgID: running it calls the add-in's Exec, as SSMS does.
using System;
using System.Linq;
using EnvDTE;

namespace Ssms.StandIn
{
    [StandsFor(typeof(Microsoft.VisualStudio.Shell.Interop.IVsProfferCommands3))]
    public class HostProfferCommands
    {
        private readonly HostDte dte;

        public HostProfferCommands(HostDte dte)
        {
            this.dte = dte;
        }

        public int AddNamedCommand(ref Guid pguidPackage, ref Guid pguidCmdGroup, string pszCmdNameCanonical, out uint pdwCmdId, string pszCmdNameLocalized, string pszBtnText, string pszCmdTooltip, string pszSatelliteDLL, uint dwBitmapResourceId, uint dwBitmapImageIndex, uint dwCmdFlagsDefault, uint cUIContexts, Guid[] rgguidUIContexts)
        {
            AddIn owner = dte.AddInList.OfType<AddIn>().FirstOrDefault(a => pszCmdNameCanonical.StartsWith(a.ProgID + ".", StringComparison.Ordinal));
            HostCommand command = new HostCommand(dte.Commands, pszCmdNameCanonical, owner, pguidCmdGroup.ToString("B"), dte.Commands.List.Count + 1)
            {
                ButtonText = pszBtnText,
                Tooltip = pszCmdTooltip
            };
            dte.Commands.List.Add(command);
            pdwCmdId = (uint)command.ID;
            return 0;
        }

        public int RemoveNamedCommand(string pszCmdNameCanonical)
        {
            dte.Commands.List.RemoveAll(c => c.Name == pszCmdNameCanonical);
            return 0;
        }
    }
}
