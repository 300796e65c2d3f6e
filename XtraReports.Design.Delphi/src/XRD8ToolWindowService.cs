/*
 * Creates the tool windows the designer asks for and sets the IDE's window handle from its
 * IOTAService as each form's owner by writing GWL_HWNDPARENT.
 */
namespace DevExpress.XtraReports.Design.Delphi
{
    using System;
    using Borland.Studio.ToolsAPI;
    using System.Runtime.InteropServices;

    public class XRD8ToolWindowService : IXRToolWindowService
    {
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        public IXRToolWindow Create(IServiceProvider serviceProvider, string caption, Guid guid)
        {
            XRD8ToolWindow wnd = new XRD8ToolWindow(caption);
            SetFormParent(wnd.Form);
            return wnd;
        }
        void SetFormParent(System.Windows.Forms.Form form)
        {
            IOTAService ide = (IOTAService)BorlandIDE.GetService(typeof(IOTAService));
            const int GWL_HWNDPARENT = -8;
            // Reading form.Handle creates the native window if it does not exist yet, so the owner
            // is set before the form is first shown.
            SetWindowLong(form.Handle, GWL_HWNDPARENT, ide.ParentHandle);
        }

    }
}
