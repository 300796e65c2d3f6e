namespace DevExpress.XtraReports.Design
{
    using System;
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Windows.Forms;

    /// <summary>
    /// What the report designer asks of the host environment: the project's report classes and
    /// the project folder.
    /// </summary>
    public interface IDTEService
    {
        string[] GetClassesInfo(Type filterType, IList ignoreClassNames);
        string ProjectFullName { get; }
    }
    public interface IXRToolWindow
    {
        void Show();
        void ShowNoActivate();
        void Hide();
        void CloseFrame();
        void HostControl(Control control);
    }
    public interface IXRToolWindowService
    {
        IXRToolWindow Create(IServiceProvider serviceProvider, string caption, Guid guid);
    }
    public interface IXRCommandIdService
    {
        CommandID ViewCodeCommandId { get; }
    }
}
