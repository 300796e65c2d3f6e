/*
 * Abstract base for IDE wizards that add a new report unit to the active .NET project. Execute
 * drives the process: it adds the required assembly references, picks an unused file name, then
 * asks the module services to create a module with this object as creator. During that call the
 * IDE reads the creator properties and calls NewImplSource, which loads the embedded template and
 * substitutes the generated name. That name is shared through moduleName, so Execute has to set it
 * before CreateModule. Subclasses supply the gallery, personality, file name stem, extension and
 * template resource.
 */
namespace DevExpress.XtraReports.Design.Delphi
{
    using System;
    using System.Text;
    using System.Reflection;
    using System.IO;
    using Borland.Studio.ToolsAPI;
    using Microsoft.Win32;

    public abstract class XRNewReportWizardBase : IOTAFormWizard
    {
        /// <summary>
        /// Folder read from the registry by the constructor; while it is empty, the folder lookup
        /// is skipped and only loading by name is tried.
        /// </summary>
        private string dxPath = "";
        private string moduleName;

        public XRNewReportWizardBase()
        {
            RegistryKey rkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\.NETFramework\AssemblyFolders\DevExpress.Net.v3\");
            if (rkey != null)
            {
                // Reads the key's unnamed default value and trims it before it is used in
                // Path.Combine.
                dxPath = rkey.GetValue(String.Empty, String.Empty) as string;
                dxPath = dxPath.Trim();
                rkey.Close();
            }
        }

        public abstract string GalleryCategoryName { get; }
        public abstract string Designer { get; }
        public abstract string Personality { get; }
        public abstract string IDString { get; }
        public abstract string Name { get; }
        protected abstract string ReportModuleFileName { get; }
        protected abstract string ReportModuleExtension { get; }
        protected abstract string SourceTemplateResourceName { get; }

        public string Author { get { return "Example Components Inc."; } }
        public string Comment { get { return "Creates a class for creating reports using the visual designer"; } }

        public IOTAGalleryCategory GalleryCategory
        {
            get
            {
                IOTAGalleryCategoryManager service = BorlandIDE.GetService(typeof(IOTAGalleryCategoryManager)) as IOTAGalleryCategoryManager;
                if (service == null) return null;
                return service.FindCategory(GalleryCategoryName);
            }
        }

        public IntPtr Glyph { get { return IntPtr.Zero; } }

        public void Destroyed()
        {
        }

        /// <summary>
        /// Resolves the name through the runtime loader and returns the loaded file's location; any
        /// load failure gives an empty string.
        /// </summary>
        private string FindAssemblyInGAC(string name)
        {
            try
            {
                Assembly asm = Assembly.Load(name);
                if (asm != null)
                    return asm.Location;
            }
            catch { }
            return String.Empty;
        }

        /// <summary>
        /// Example: with dxPath "D:\DX" and name "DevExpress.Data3", the result is
        /// "D:\DX\DevExpress.Data3.dll", but only if that file exists; otherwise the result is
        /// empty.
        /// </summary>
        private string FindAssemblyInDevExpressLocation(string name)
        {
            if (dxPath != String.Empty)
            {
                string asmLocation = Path.Combine(dxPath, name + ".dll");
                try
                {
                    if (File.Exists(asmLocation))
                        return asmLocation;
                }
                catch
                { }
            }
            return String.Empty;
        }

        /// <summary>
        /// The folder copy takes precedence, and the loader is used only when the folder gives no
        /// result.
        /// </summary>
        private string FindAssemblyLocation(string name)
        {
            string reference = FindAssemblyInDevExpressLocation(name);
            if (reference != null && reference != string.Empty)
                return reference;
            return FindAssemblyInGAC(name);
        }

        /// <summary>
        /// Skips references the project already has; when neither lookup finds the assembly,
        /// nothing is added. Added references are set not to be copied locally.
        /// </summary>
        private void AddReference(IOTAReferences refs, string reference)
        {
            if (refs.Contains(reference)) return;
            string location = FindAssemblyLocation(reference);
            if (location != null && location != String.Empty)
            {
                IOTAReference r = refs.AddReference(location);
                if (r != null)
                    r.CopyLocal = false;
            }
        }

        protected void AddReferences(IOTAReferences refs)
        {
            AddReference(refs, "DevExpress.Data3");
            AddReference(refs, "DevExpress.Utils3");
            AddReference(refs, "DevExpress.XtraEditors3");
            AddReference(refs, "DevExpress.XtraNavBar3");
            AddReference(refs, "DevExpress.XtraPrinting3");
            AddReference(refs, "DevExpress.XtraReports3");
        }

        /// <summary>
        /// Creator properties read by CreateModule describe a new, unnamed user-control module
        /// whose form and source are both shown.
        /// </summary>
        public string CreatorType { get { return OTACreatorTypes.sUserControl; } }
        public bool Existing { get { return false; } }
        public string FileSystem { get { return String.Empty; } }
        /// <summary>
        /// Prefers an IOTAProject service and falls back to the active project of the main project
        /// group.
        /// </summary>
        public IOTAModule Owner
        {
            get
            {
                IOTAProject project = BorlandIDE.GetService(typeof(IOTAProject)) as IOTAProject;
                if (project == null)
                {
                    IOTAModuleServices services = (IOTAModuleServices)BorlandIDE.GetService(typeof(IOTAModuleServices));
                    return services.MainProjectGroup.ActiveProject;
                }
                else
                    return project;
            }
        }
        public bool Unnamed { get { return true; } }
        /// <summary>
        /// moduleName is only set by Execute, so this substitution depends on Execute running
        /// before the IDE asks for the source.
        /// </summary>
        protected virtual string PreprocessTemplate(string template)
        {
            return template.Replace("[!UserControlName]", moduleName);
        }

        /// <summary>
        /// No form file and no interface source are produced; the unit comes entirely from
        /// NewImplSource.
        /// </summary>
        public IOTAFile NewFormFile(string formIdent, string ancestorIdent)
        {
            return null;
        }

        public IOTAFile NewImplSource(string moduleIdent, string formIdent, string ancestorIdent)
        {
            string template = LoadSourceTemplate();
            return new OTAFile(PreprocessTemplate(template));
        }

        public IOTAFile NewIntfSource(string moduleIdent, string formIdent, string ancestorIdent)
        {
            return null;
        }

        public string AncestorName { get { return String.Empty; } }
        public string FormName { get { return String.Empty; } }
        public string ImplFileName { get { return String.Empty; } }
        public string IntfFileName { get { return String.Empty; } }
        public bool MainForm { get { return false; } }
        public bool ShowForm { get { return true; } }
        public bool ShowSource { get { return true; } }

        /// <summary>
        /// Example: for project "C:\P\App.bdsproj", stem "XtraReport" and extension ".cs", it tests
        /// "C:\P\XtraReport1.cs"; if that file is in the project it tests "C:\P\XtraReport2.cs",
        /// and so on, returning "XtraReport2" with the full path in the out parameter. Only project
        /// membership is checked, not the disk.
        /// </summary>
        private string GenerateNewModuleName(out string moduleFileName)
        {
            moduleFileName = String.Empty;
            IOTAModuleServices services = (IOTAModuleServices)BorlandIDE.GetService(typeof(IOTAModuleServices));
            if (services == null) return String.Empty;
            IOTAProject project = services.MainProjectGroup.ActiveProject;
            if (project == null) return String.Empty;
            string dir = project.FileName;
            int idx = dir.LastIndexOf('\\');
            if (idx <= 0) return String.Empty;
            // Keeps the trailing backslash so the stem can be appended directly.
            dir = dir.Substring(0, idx + 1);
            string name = this.ReportModuleFileName;
            string ext = this.ReportModuleExtension;
            string fullName = dir + name;
            int maxCount = 1;
            while (true)
            {
                string nameToCheck = fullName + maxCount.ToString().Trim() + ext;
                if (!project.FileInProject(nameToCheck))
                {
                    moduleFileName = nameToCheck;
                    return (name + maxCount.ToString().Trim());
                }
                maxCount++;
            }
        }

        /// <summary>
        /// A missing main project group throws, while a missing service, active project or .NET
        /// project makes the method return quietly without doing anything.
        /// </summary>
        public void Execute()
        {
            IOTAModuleServices services = (IOTAModuleServices)BorlandIDE.GetService(typeof(IOTAModuleServices));
            if (services == null) return;
            if (services.MainProjectGroup == null)
                throw new Exception("Impossible to add an XtraReport unit to the empty project group.");
            if (services.MainProjectGroup.ActiveProject == null) return;
            IOTADotNetProject project = services.MainProjectGroup.ActiveProject.GetService(typeof(IOTADotNetProject)) as IOTADotNetProject;
            if (project == null) return;
            AddReferences(project.References);

            string moduleFileName;
            // Must run before CreateModule, because the IDE calls back into NewImplSource during
            // that call and reads moduleName.
            moduleName = GenerateNewModuleName(out moduleFileName);
            if (moduleName == null || moduleName == String.Empty) return;

            IOTAModule module = services.CreateModule(this);
            // The generated path is assigned after the module exists, then the module is saved and
            // shown.
            module.FileName = moduleFileName;
            module.Save(false, true);
            module.Show();
        }

        /// <summary>
        /// Reads the whole resource into a buffer and decodes it as ASCII, so any byte above 127 in
        /// the template becomes '?'.
        /// </summary>
        protected string LoadSourceTemplate()
        {
            Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream(SourceTemplateResourceName);
            byte[] buffer = new byte[strm.Length];
            strm.Read(buffer, 0, buffer.Length);
            strm.Close();
            return new string(Encoding.ASCII.GetChars(buffer));
        }

    }
}
