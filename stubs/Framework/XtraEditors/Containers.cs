// Stand-in for the component framework: the form, panel, button and split container classes,
// and a data navigator that moves the position of its data source's binding.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors {
	public class XtraForm : Form { }
	public class PanelControl : Panel { }
	public class SimpleButton : Button { }

	public class SplitContainerControl : SplitContainer {
		public int SplitterPosition { get { return SplitterDistance; } set { SplitterDistance = value; } }
	}

	public class DataNavigator : Control {
		object dataSource;
		readonly Label info = new Label();

		public DataNavigator() {
			// This stub has only four buttons, while the real DataNavigator also has page-step,
			// append, remove, end-edit and cancel-edit buttons.
			string[] captions = { "|<", "<", ">", ">|" };
			for(int i = 0; i < captions.Length; i++) {
				Button b = new Button();
				b.Text = captions[i];
				b.Tag = i;
				b.Bounds = new Rectangle(i * 26, 0, 26, 22);
				b.Click += delegate(object sender, EventArgs e) { Move((int)((Button)sender).Tag); };
				Controls.Add(b);
			}
			info.Bounds = new Rectangle(captions.Length * 26 + 4, 4, 120, 18);
			Controls.Add(info);
			Size = new Size(230, 22);
		}
		BindingManagerBase Manager {
			get { return dataSource != null && BindingContext != null ? BindingContext[dataSource] : null; }
		}
		public object DataSource {
			get { return dataSource; }
			set {
				if(Manager != null) Manager.PositionChanged -= OnPositionChanged;
				dataSource = value;
				if(Manager != null) Manager.PositionChanged += OnPositionChanged;
				UpdateInfo();
			}
		}
		public int Position {
			get { return Manager != null ? Manager.Position : -1; }
			set { if(Manager != null) Manager.Position = value; }
		}
		// 0 first, 1 previous, 2 next, 3 last record.
		void Move(int button) {
			BindingManagerBase m = Manager;
			if(m == null) return;
			m.Position = button == 0 ? 0 : button == 1 ? m.Position - 1 : button == 2 ? m.Position + 1 : m.Count - 1;
		}
		void OnPositionChanged(object sender, EventArgs e) { UpdateInfo(); }
		void UpdateInfo() {
			BindingManagerBase m = Manager;
			info.Text = m == null ? "" : "Record " + (m.Position + 1) + " of " + m.Count;
		}
	}
}
