// Stand-in for the nav bar's list of available views, looked up by view name.
using System;
using System.Collections.Generic;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar.Internal {
	public static class NavBarViewRegistry {
		static readonly Dictionary<string, BaseViewInfoRegistrator> views = new Dictionary<string, BaseViewInfoRegistrator>();
		static NavBarViewRegistry() { Register(new ExplorerBarViewInfoRegistrator()); }
		/// <summary>Adds a view under its ViewName; a name already registered is refused.</summary>
		public static void Register(BaseViewInfoRegistrator view) {
			if(views.ContainsKey(view.ViewName))
				throw new ArgumentException("A view named '" + view.ViewName + "' is already registered.");
			views.Add(view.ViewName, view);
		}
		public static BaseViewInfoRegistrator Find(string viewName) {
			BaseViewInfoRegistrator view;
			return viewName != null && views.TryGetValue(viewName, out view) ? view : null;
		}
		public static IEnumerable<string> ViewNames { get { return views.Keys; } }
	}
}
