/*
 * Delphi .NET version of the new-report wizard. It lists itself in the Delphi new-files gallery
 * and writes an XtraReportN.pas unit from an embedded template, using only the base template
 * substitution.
 */
namespace DevExpress.XtraReports.Design.Delphi
{
    using Borland.Studio.ToolsAPI;

    public class XRNewDelphiReportWizard : XRNewReportWizardBase
    {
        public override string GalleryCategoryName { get { return OTAGalleryCategories.sCategoryDelphiNewFiles; } }

        public override string Designer { get { return OTADesignerTypes.dDotNet; } }

        public override string Personality { get { return OTAIDEPersonalities.sDelphiDotNetPersonality; } }

        public XRNewDelphiReportWizard()
        {
        }

        /// <summary>
        /// Distinct from the C# wizard's IDString, so the IDE can tell the two wizards apart.
        /// </summary>
        public override string IDString { get { return "DevExpress.XtraReports3.Design.Delphi.DelphiNET"; } }
        public override string Name { get { return "XtraReport V3 Delphi .NET Class"; } }

        protected override string ReportModuleFileName { get { return "XtraReport"; } }

        protected override string ReportModuleExtension { get { return ".pas"; } }
        protected override string SourceTemplateResourceName
        {
            get { return "DevExpress.XtraReports.Design.Delphi.XtraReport.pas"; }
        }
    }
}
