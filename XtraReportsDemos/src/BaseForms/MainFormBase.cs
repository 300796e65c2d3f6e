/*
 * Main window shell for the report demos: a nav bar on the left lists demo modules, and the panel
 * on the right shows the chosen one. Subclasses fill moduleControls in FillModuleControls, which
 * OnLoad calls before building one nav bar group per distinct Group caption and one link per
 * module, each item tagged with its module. Loading the form or clicking a link puts that module
 * alone into gcContainer. ShowFeaturesList lists every module's caption and description in a modal
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;

namespace XtraReportsDemos {
	// A demo module shown on the right of the main window; its link sits in the nav bar group
	// named Group.
	public class ModuleControl : UserControl {
		protected string fDescription = "";
		public ModuleControl() {
			ForeColor = System.Drawing.SystemColors.ControlText;
		}
		public ModuleControl(string caption, int imageIndex, string group) : this() {
			Caption = caption;
			ImageIndex = imageIndex;
			Group = group;
		}
		public string Caption { get; private set; }
		public int ImageIndex { get; private set; }
		public string Group { get; private set; }
		public string Description { get { return fDescription; } }
	}

	public class MainFormBase : Form {
		protected NavBarControl navBar = new NavBarControl();
		protected Panel gcContainer = new Panel();
		protected List<ModuleControl> moduleControls = new List<ModuleControl>();

		public MainFormBase() {
			Panel left = new Panel();
			left.Dock = DockStyle.Left;
			left.Width = 192;
			left.Padding = new Padding(4);
			left.Controls.Add(navBar);
			Panel right = new Panel();
			right.Dock = DockStyle.Fill;
			right.Padding = new Padding(4);
			gcContainer.Dock = DockStyle.Fill;
			right.Controls.Add(gcContainer);
			Controls.Add(right);
			// Docking is laid out in reverse add order, so the left panel takes its strip first
			// and the right panel fills what remains.
			Controls.Add(left);
			navBar.LinkClicked += delegate(object sender, NavBarLinkEventArgs e) { ShowModule((ModuleControl)e.Link.Item.Tag); };
		}
		protected virtual void FillModuleControls() { }
		/// <summary>
		/// The shown module is always gcContainer's only child, because ShowModule clears the
		/// container first.
		/// </summary>
		public ModuleControl CurrentModule { get { return gcContainer.Controls.Count > 0 ? (ModuleControl)gcContainer.Controls[0] : null; } }

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			FillModuleControls();
			foreach(ModuleControl module in moduleControls) {
				// Groups are matched by caption, so modules with the same Group share one group,
				// created on first use in list order.
				NavBarGroup group = navBar.Groups.FirstOrDefault(g => g.Caption == module.Group) ?? navBar.Groups.Add(module.Group);
				NavBarItem item = navBar.Items.Add(module.Caption);
				item.Tag = module;
				group.ItemLinks.Add(item);
			}
			// The first group's first link belongs to the first module, since that module created
			// the first group; with an empty list nothing is selected.
			if(moduleControls.Count > 0) {
				navBar.ActiveGroup = navBar.Groups[0];
				navBar.SelectedLink = navBar.Groups[0].ItemLinks[0];
				ShowModule(moduleControls[0]);
			}
		}
		void ShowModule(ModuleControl module) {
			// Clearing detaches the previous module without disposing it, so it can be shown again
			// later.
			gcContainer.Controls.Clear();
			module.Dock = DockStyle.Fill;
			gcContainer.Controls.Add(module);
		}

		protected void ShowFeaturesList() {
			using(Form form = new Form()) {
				form.Text = "Features";
				form.Size = new System.Drawing.Size(600, 400);
				form.StartPosition = FormStartPosition.CenterParent;
				ListView list = new ListView();
				list.Dock = DockStyle.Fill;
				list.View = View.Details;
				list.Columns.Add("Module", 150);
				list.Columns.Add("Description", 420);
				foreach(ModuleControl module in moduleControls)
					list.Items.Add(new ListViewItem(new string[] { module.Caption, module.Description }));
				form.Controls.Add(list);
				form.ShowDialog(this);
			}
		}
	}
}
