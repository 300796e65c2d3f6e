/*
 * Wraps a topmost tool window form that stays out of the taskbar, can host one control, and shows
 * either with or without taking focus. The form cancels every close request, so the same instance
 * is only hidden and can be shown again. It saves its position and size under the current user's
 * registry hive in a key named after its caption: CloseFrame writes these values, and the form
 * reads them back when it first loads.
 */
using System;

namespace DevExpress.XtraReports.Design.Delphi
{
    using Microsoft.Win32;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class XRD8ToolWindow : IXRToolWindow
    {
        private XRToolWindowForm form;
        /// <summary>
        /// SetWindowPos flags that keep the size, position and activation unchanged, so the call
        /// only changes the z-order.
        /// </summary>
        const int SWP_NOSIZE = 0x0001;
        const int SWP_NOMOVE = 0x0002;
        const int SWP_NOACTIVATE = 0x0010;
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SetWindowPos(IntPtr hWnd, int hWndAfter,
            int x, int y, int cx, int cy, int flags);

        public XRToolWindowForm Form
        {
            get { return form; }
        }
        public XRD8ToolWindow(string caption)
        {
            form = new XRToolWindowForm();
            form.Text = caption;
        }
        public void Show()
        {
            form.Show();
            form.Activate();
        }
        /// <summary>
        /// Passing -1 (HWND_TOPMOST) places the window above all non-topmost windows without
        /// focusing it, unlike Show followed by Activate.
        /// </summary>
        static void MakeFormTopmost(Form form)
        {
            int topmostWindow = -1;
            SetWindowPos(form.Handle, topmostWindow, 0, 0, 0, 0,
                SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE);
        }
        public void ShowNoActivate()
        {
            form.Show();
            MakeFormTopmost(form);
        }
        public void Hide()
        {
            form.Hide();
        }
        public void CloseFrame()
        {
            form.SaveState();
            form.Hide();
        }
        /// <summary>
        /// Adds the control at most once and docks it to fill the form; a control that is already
        /// hosted is left as it is.
        /// </summary>
        public void HostControl(Control control)
        {
            if (form != null && form.Controls.IndexOf(control) < 0)
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Dock = DockStyle.Fill;
            }
        }
    }
    public class XRToolWindowForm : Form
    {
        const string keyPrefix = "D8-";
        const string regX = "X";
        const string regY = "Y";
        const string regW = "Width";
        const string regH = "Height";
        public XRToolWindowForm() {
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
        }
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancelling after the base handler turns a close into a no-op, so the form is hidden
        /// through Hide or CloseFrame rather than destroyed.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            e.Cancel = true;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RestoreState();
        }
        /// <summary>
        /// The key name includes the caption, so windows that share a caption share their stored
        /// bounds, and changing Text later moves the state to a different key.
        /// </summary>
        public void SaveState()
        {
            if (IsDisposed) return;
            string keyName = @"Software\Developer Express\XtraReports\" + keyPrefix + this.Text;
            RegistryKey baseKey = Registry.CurrentUser;
            RegistryKey key = baseKey.OpenSubKey(keyName, true);
            if (key == null) key = baseKey.CreateSubKey(keyName);
            key.SetValue(regX, this.Location.X);
            key.SetValue(regY, this.Location.Y);
            key.SetValue(regW, this.Size.Width);
            key.SetValue(regH, this.Size.Height);
            key.Close();
        }
        /// <summary>
        /// The values are cast back to int, matching the integers SaveState writes; location and
        /// size are each applied only when both of their values exist.
        /// </summary>
        private void RestoreState()
        {
            RegistryKey key = Registry.CurrentUser;
            key = key.OpenSubKey(@"Software\Developer Express\XtraReports\" + keyPrefix + this.Text, false);
            if (key == null) return;
            object x = key.GetValue(regX);
            object y = key.GetValue(regY);
            object w = key.GetValue(regW);
            object h = key.GetValue(regH);
            key.Close();
            if (x != null && y != null)
                this.Location = new Point((int)x, (int)y);
            if (w != null && h != null)
                this.Size = new Size((int)w, (int)h);
        }
    }
}
