/*
 * C# version of the new-report wizard. It lists itself in the C# new-files gallery under the C#
 * personality and writes an XtraReportN.cs unit from an embedded template. It also substitutes the
 * active project's default namespace into that template.
 */
namespace DevExpress.XtraReports.Design.Delphi
{
    using System;
    using Borland.Studio.ToolsAPI;

    public class XRNewCSharpReportWizard : XRNewReportWizardBase
    {
        public override string GalleryCategoryName { get { return OTAGalleryCategories.sCategoryCSharpNewFiles; } }

        public override string Designer { get { return OTADesignerTypes.dDotNet; } }

        public override string Personality { get { return OTAIDEPersonalities.sCSharpPersonality; } }

        public XRNewCSharpReportWizard()
        {
        }

        public override string IDString { get { return "DevExpress.XtraReports3.Design.Delphi.CSharp"; } }
        public override string Name { get { return "XtraReport V3 C# Class"; } }

        protected override string ReportModuleFileName { get { return "XtraReport"; } }

        protected override string ReportModuleExtension { get { return ".cs"; } }
        protected override string SourceTemplateResourceName
        {
            // Must match the manifest name of the embedded resource, because LoadSourceTemplate
            // opens the resource by this exact name.
            get { return "DevExpress.XtraReports.Design.Delphi.XtraReport.cs"; } 
            
        }

        /// <summary>
        /// Returns an empty string when the module services, active project or project options are
        /// missing; the "as" cast gives null when the option value is not a string.
        /// </summary>
        private string GetDefaultNamespace()
        {
            IOTAModuleServices services = (IOTAModuleServices)BorlandIDE.GetService(typeof(IOTAModuleServices));
            if (services == null) return String.Empty;
            IOTAProject project = services.MainProjectGroup.ActiveProject;
            if (project == null) return String.Empty;
            IOTAOptions opts = project.ProjectOptions;
            if (opts == null) return String.Empty;
            return opts.GetOptionValue("DefaultNamespace") as string;
        }

        /// <summary>
        /// The base replacement of the control name runs first; when no namespace is found, the
        /// "[!output SAFE_NAMESPACE_NAME]" placeholder is left in the output unchanged.
        /// </summary>
        protected override string PreprocessTemplate(string template)
        {
            string templateProcessed = base.PreprocessTemplate(template);
            string defaultNamespace = GetDefaultNamespace();
            if (defaultNamespace != null && defaultNamespace != String.Empty)
            {
                templateProcessed = templateProcessed.Replace("[!output SAFE_NAMESPACE_NAME]", defaultNamespace);
            }
            return templateProcessed;
        }
    }
}
