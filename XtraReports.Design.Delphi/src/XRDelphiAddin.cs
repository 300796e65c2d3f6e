/*
 * Registration entry point for the add-in. It adds the Delphi and C# new-report wizards when the
 * wizard service is available, then registers the DTE, tool window and command ID services with
 * the IDE.
 */
namespace DevExpress.XtraReports.Design.Delphi
{
    using Borland.Studio.ToolsAPI;
    using Microsoft.Win32;

    public class
    XRDelphiAddinV3
    {
        public static void IDERegister()
        {
            // Any exception is discarded, so a failure partway through leaves the earlier
            // registrations in place and skips the ones after it.
            try
            {
                IOTAWizardService wizardService = BorlandIDE.GetService(typeof(IOTAWizardService)) as IOTAWizardService;
                if (wizardService != null)
                {
                    wizardService.AddWizard(new XRNewDelphiReportWizard());
                    wizardService.AddWizard(new XRNewCSharpReportWizard());
                }
                
                BorlandIDE.AddService(typeof(IDTEService), new XRD8DTEService());
                BorlandIDE.AddService(typeof(IXRToolWindowService), new XRD8ToolWindowService());
                BorlandIDE.AddService(typeof(IXRCommandIdService), new XRD8CommandIdService());
            }
            catch
            {
            }
        }
    }
}
