// Stand-in for the bar component's customization window content: Toolbars, Commands and Options
// pages, whose captions and item menu come from the active localizer.
using System.Windows.Forms;
using DevExpress.XtraBars.Localization;

namespace DevExpress.XtraBars.Customization {
	public class CustomizationControl : UserControl {
		protected TabControl tabControl = new TabControl();
		protected TabPage tpToolbars = new TabPage(), tpCommands = new TabPage(), tpOptions = new TabPage();
		protected Label lbHint = new Label();
		protected Button btReset = new Button(), btClose = new Button();
		protected ListBox lbCommands = new ListBox();
		protected ContextMenu cmItem = new ContextMenu();

		public CustomizationControl() {
			BarLocalizer loc = BarLocalizer.Active;
			tpToolbars.Text = loc.GetLocalizedString(BarString.CustomizationToolbarsTab);
			tpCommands.Text = loc.GetLocalizedString(BarString.CustomizationCommandsTab);
			tpOptions.Text = loc.GetLocalizedString(BarString.CustomizationOptionsTab);
			lbHint.Text = loc.GetLocalizedString(BarString.CustomizationFormHint);
			btReset.Text = loc.GetLocalizedString(BarString.BarResetUsageData);
			btClose.Text = loc.GetLocalizedString(BarString.CustomizationClose);
			// The item menu is one '$'-separated string; a leading '!' starts a new group.
			foreach(string entry in loc.GetLocalizedString(BarString.ItemCustomizeMenu).Split('$')) {
				if(entry.StartsWith("!")) cmItem.MenuItems.Add("-");
				cmItem.MenuItems.Add(entry.TrimStart('!'));
			}
			lbHint.Dock = DockStyle.Top;
			btReset.Dock = DockStyle.Bottom;
			tpToolbars.Controls.AddRange(new Control[] { btReset, lbHint });
			lbCommands.Dock = DockStyle.Fill;
			lbCommands.ContextMenu = cmItem;
			tpCommands.Controls.Add(lbCommands);
			// The Commands list and the Options page stay empty in this stub, whereas the bar
			// component's own window fills them with its commands and customization settings.
			tabControl.TabPages.AddRange(new TabPage[] { tpToolbars, tpCommands, tpOptions });
			tabControl.Dock = DockStyle.Fill;
			btClose.Dock = DockStyle.Bottom;
			btClose.Click += delegate {
				Form form = FindForm();
				if(form != null) form.Close();
			};
			Controls.AddRange(new Control[] { tabControl, btClose });
			Size = new System.Drawing.Size(360, 300);
		}
	}
}
