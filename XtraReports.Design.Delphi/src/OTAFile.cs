namespace DevExpress.XtraReports.Design.Delphi
{
    using Borland.Studio.ToolsAPI;

    /// <summary>
    /// A unit's text handed to the IDE by a module creator.
    /// </summary>
    public class OTAFile : IOTAFile
    {
        private string source;
        public OTAFile(string source)
        {
            this.source = source;
        }
        public string Source { get { return source; } }
    }
}
