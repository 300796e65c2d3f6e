// Stand-in for the component framework: the menu a demo window gets for choosing the
// look-and-feel style, with an About item naming the demo.
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.Utils {
	public class LookAndFeelMenu {
		public LookAndFeelMenu(Form form, DefaultLookAndFeel lookAndFeel, string about) {
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem styles = new ToolStripMenuItem("&Look and Feel");
			foreach(LookAndFeelStyle s in Enum.GetValues(typeof(LookAndFeelStyle))) {
				ToolStripMenuItem item = new ToolStripMenuItem(s.ToString());
				item.Tag = s;
				item.Checked = lookAndFeel.LookAndFeel.Style == s;
				item.Click += delegate(object sender, EventArgs e) {
					lookAndFeel.LookAndFeel.Style = (LookAndFeelStyle)((ToolStripItem)sender).Tag;
					foreach(ToolStripMenuItem mi in styles.DropDownItems) mi.Checked = mi == sender;
				};
				styles.DropDownItems.Add(item);
			}
			ToolStripMenuItem help = new ToolStripMenuItem("&Help");
			help.DropDownItems.Add("&About", null, delegate { MessageBox.Show(form, about, "About"); });
			menu.Items.AddRange(new ToolStripItem[] { styles, help });
			form.Controls.Add(menu);
			form.MainMenuStrip = menu;
		}
	}
}
