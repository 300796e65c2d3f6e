/*
 * Answers project questions for the designer through the Borland IDE services. It lists the class
 * names of modules in the active project whose design class matches a given type, and it gives the
 * folder that holds the active project file. Both members look up the module services on every
 * call and return an empty result when that service or an active project is missing.
 */
namespace DevExpress.XtraReports.Design.Delphi
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using Borland.Studio.ToolsAPI;


    public class XRD8DTEService : IDTEService
    {
        /// <summary>
        /// Linear search with ordinal string equality, so matching is case-sensitive; an empty list
        /// gives false.
        /// </summary>
        private bool FindClassName(string name, IList ignoreClassNames)
        {
            int count = ignoreClassNames.Count;
            for (int i = 0; i < count; i++)
            {
                if ((string)ignoreClassNames[i] == name)
                    return true;
            }
            return false;
        }
        
        public string[] GetClassesInfo(Type filterType, IList ignoreClassNames) {
            IOTAModuleServices modulesService = (IOTAModuleServices)BorlandIDE.GetService(typeof(IOTAModuleServices));
            if (modulesService == null) return new string[0];
            IOTAProject project = modulesService.MainProjectGroup.ActiveProject;
            if (project == null) return new string[0];
            ArrayList classesInfoList = new ArrayList();
            int count = project.ModuleCount;
            for (int i = 0; i < count; i++) {
                IOTAModuleInfo moduleInfo = project.GetModuleInfo(i);
                string className = moduleInfo.ClassName;
                // The filter compares against the full type name, namespace included, so a module
                // designed as "Reports.XtraReport" does not match a filter type whose FullName is
                // "DevExpress.XtraReports.UI.XtraReport".
                if (moduleInfo.DesignClassName == filterType.FullName && !FindClassName(className, ignoreClassNames))
                    classesInfoList.Add(className);
            }
            // Gives a typed string array, which is empty when no module matched.
            return (string[])classesInfoList.ToArray(typeof(string));
        }
        public string ProjectFullName {
            get {
                IOTAModuleServices modulesService = (IOTAModuleServices)BorlandIDE.GetService(typeof(IOTAModuleServices));
                if (modulesService == null) return String.Empty;

                IOTAProject project = modulesService.MainProjectGroup.ActiveProject;
                if (project == null) return String.Empty;

                // Example: "C:\Proj\App.bdsproj" gives "C:\Proj" with no trailing backslash; a
                // file name that has no backslash gives an empty string.
                string dir = project.FileName;
                int idx = dir.LastIndexOf('\\');
                if (idx < 0) return String.Empty;

                return dir.Substring(0, idx);
            }
        }

    }
}
