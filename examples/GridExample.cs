/*
 * Dispatches a "grid" job to one of five demos that build grids in memory and print what the grid
 * reports back. Run passes on the inputs after the job name, and returns 2 with a usage line for
 * an unknown job. Set and PrintNonDefault are shared helpers. Set applies invariant-culture
 * "Name=value" strings through TypeDescriptor. PrintNonDefault lists properties whose value
 * differs from their declared default. Each demo creates its own GridControl and view, so no state
 * carries from one job to another.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;

namespace Examples {
	// Part 003: grid view options and the grid view.
	//   grid options [Prop=value ...]          set OptionsView properties, show the changes raised
	//   grid flags Behavior|Print|View|Menu f1,f2 [runtime]   convert old flags while loading
	//   grid view [Prop=value ...]             set view properties (5 columns of 200 in 400 px)
	//   grid filter field value [check|date] [display] [equals]   type a value into the auto-filter row
	//   grid band                              band properties, keyboard and drag in a banded view
	static class GridExample {
		public static int Run(string[] inputs) {
			string job = inputs.Length > 0 ? inputs[0] : "";
			// args holds the inputs after the job name; for example, {"view", "LeftCoord=100"}
			// leaves {"LeftCoord=100"}.
			string[] args = new string[Math.Max(0, inputs.Length - 1)];
			Array.Copy(inputs, 1, args, 0, args.Length);
			switch(job) {
				case "options": return Options(args);
				case "flags": return Flags(args);
				case "view": return ViewProps(args);
				case "filter": return Filter(args);
				case "band": return Band();
			}
			Console.Error.WriteLine("usage: Examples.exe grid options|flags|view|filter|band [inputs]");
			return 2;
		}
		/// <summary>
		/// Splits at the first '=' only, so a value may itself contain '='. It converts the text
		/// with the property's own converter and then prints the value read back, not the text
		/// given, so any change made by the setter shows.
		/// </summary>
		static void Set(object target, string assignment) {
			string[] p = assignment.Split(new char[] { '=' }, 2);
			PropertyDescriptor pd = TypeDescriptor.GetProperties(target)[p[0]];
			pd.SetValue(target, pd.Converter.ConvertFromInvariantString(p[1]));
			Console.WriteLine("{0} = {1}", p[0], pd.Converter.ConvertToInvariantString(pd.GetValue(target)));
		}
		/// <summary>
		/// Only properties that carry a DefaultValueAttribute are checked, and ShouldSerializeValue
		/// decides whether each one differs from that default.
		/// </summary>
		static void PrintNonDefault(object options) {
			foreach(PropertyDescriptor pd in TypeDescriptor.GetProperties(options))
				if(pd.Attributes[typeof(DefaultValueAttribute)] != null && pd.ShouldSerializeValue(options)) Console.WriteLine("  {0} = {1}", pd.Name, pd.GetValue(options));
		}
		/// <summary>
		/// Applies each assignment to OptionsView while its Changed handler prints every old and
		/// new value, then asks whether the options as a whole would be serialized. It then copies
		/// them into a fresh AdvBandedGridOptionsView, counts the Changed events that Assign
		/// raises, and lists what now differs from the defaults there.
		/// </summary>
		static int Options(string[] args) {
			GridView view = new GridView();
			view.OptionsView.Changed += delegate(object sender, BaseOptionChangedEventArgs e) {
				Console.WriteLine("changed {0}: {1} -> {2}", e.Name, e.OldValue, e.NewValue);
			};
			foreach(string a in args) Set(view.OptionsView, a);
			Console.WriteLine("should serialize OptionsView: {0}", view.OptionsView.ShouldSerializeCore(view));
			AdvBandedGridOptionsView adv = new AdvBandedGridOptionsView();
			int count = 0;
			// A parameterless anonymous delegate fits any delegate signature, so the event
			// arguments are ignored here.
			adv.Changed += delegate { count++; };
			adv.Assign(view.OptionsView);
			Console.WriteLine("assigned to an advanced banded view's options: {0} change(s), differing from defaults:", count);
			PrintNonDefault(adv);
			return 0;
		}
		/// <summary>
		/// args[0] picks the property "&lt;kind&gt;Options", so "Behavior" means BehaviorOptions.
		/// args[1] names the flags and defaults to "None". Each Options* object is then printed to
		/// show where the flags ended up.
		/// </summary>
		static int Flags(string[] args) {
			GridView view = new GridView();
			// Unless the third input is "runtime", the assignment is wrapped in BeginInit/EndInit
			// so the view handles it as part of loading.
			bool loading = !(args.Length > 2 && args[2] == "runtime");
			string kind = args[0], flags = args.Length > 1 ? args[1] : "None";
			if(loading) view.BeginInit();
			PropertyDescriptor flagsProperty = TypeDescriptor.GetProperties(view)[kind + "Options"];
			// Enum.Parse accepts comma-separated names and ORs them together, so "f1,f2" sets both
			// flags.
			flagsProperty.SetValue(view, Enum.Parse(flagsProperty.PropertyType, flags));
			if(loading) view.EndInit();
			foreach(string name in new string[] { "OptionsBehavior", "OptionsView", "OptionsPrint", "OptionsMenu", "OptionsSelection", "OptionsDetail", "OptionsNavigation", "OptionsCustomization" }) {
				PropertyDescriptor pd = TypeDescriptor.GetProperties(view)[name];
				Console.WriteLine("{0}{1}", name, pd.ShouldSerializeValue(view) ? ", differing from defaults:" : ": defaults");
				PrintNonDefault(pd.GetValue(view));
			}
			return 0;
		}
		/// <summary>
		/// Five 200 px columns make 1000 px in a 412 px control. With ColumnAutoWidth off they keep
		/// those widths instead of being squeezed to fit, so focusing a far column can change
		/// LeftCoord, which the handler prints.
		/// </summary>
		static int ViewProps(string[] args) {
			GridControl grid = new GridControl();
			grid.Size = new Size(412, 200);
			GridView view = new GridView();
			grid.MainView = view;
			view.OptionsView.ColumnAutoWidth = false;
			for(int i = 0; i < 5; i++) view.Columns.AddField("F" + i).Width = 200;
			view.FocusedColumnChanged += delegate { Console.WriteLine("focused column changed: {0}, LeftCoord {1}", view.FocusedColumn, view.LeftCoord); };
			foreach(string a in args) {
				// 14 is the length of "FocusedColumn=", and the remainder is a field name such as
				// "F3" looked up in view.Columns.
				if(a.StartsWith("FocusedColumn=")) view.FocusedColumn = view.Columns[a.Substring(14)];
				else Set(view, a);
			}
			return 0;
		}
		static int Filter(string[] args) {
			GridControl grid = new GridControl();
			GridView view = new GridView();
			grid.MainView = view;
			GridColumn column = view.Columns.AddField(args[0]);
			// Every input is scanned for the option words, so they can follow the field and value
			// in any order.
			foreach(string a in args) {
				if(a == "check") column.ColumnEdit = new RepositoryItemCheckEdit();
				if(a == "date") column.ColumnEdit = new RepositoryItemDateEdit();
				if(a == "display") column.FilterMode = ColumnFilterMode.DisplayText;
				if(a == "equals") column.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Equals;
			}
			object value = args.Length > 1 ? args[1] : "";
			if(column.ColumnEdit is RepositoryItemCheckEdit) value = bool.Parse(args[1]);
			if(column.ColumnEdit is RepositoryItemDateEdit) value = DateTime.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture);
			decimal number;
			// The cast holds because value is replaced only in the check and date branches, and
			// both of those set an editor. For example, "1,234.5" becomes the decimal 1234.5,
			// since NumberStyles.Number allows group separators.
			if(column.ColumnEdit == null && decimal.TryParse((string)value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number)) value = number;
			// Typed as a user would: focus the auto-filter row's cell, edit, close the editor.
			view.OptionsView.ShowAutoFilterRow = true;
			// The row must be focused before the column, and the editor opened, before
			// EditingValue has an active editor to receive the value. CloseEditor then commits it,
			// which is what builds the column filter.
			view.FocusedRowHandle = GridControl.AutoFilterRowHandle;
			view.FocusedColumn = column;
			view.ShowEditor();
			view.EditingValue = value;
			view.CloseEditor();
			// FilterString is the criteria text, and DisplayText is the text shown to the user for
			// that filter.
			Console.WriteLine("filter: {0}", column.FilterInfo.FilterString);
			Console.WriteLine("shown:  {0}", column.FilterInfo.DisplayText);
			return 0;
		}
		/// <summary>
		/// A minimal descriptor context that supplies only the instance. It has no container,
		/// property or services, and it always allows component changes.
		/// </summary>
		class Context : ITypeDescriptorContext {
			readonly object instance;
			public Context(object instance) { this.instance = instance; }
			public object Instance { get { return instance; } }
			public IContainer Container { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public object GetService(Type serviceType) { return null; }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
		}
		/// <summary>
		/// Builds a banded grid with band First holding A and B and band Second holding C and D. It
		/// lists the band properties its type converter exposes, maps old band flags to
		/// OptionsBand, then drives the view's handler directly with a key press and with mouse
		/// drags.
		/// </summary>
		static int Band() {
			GridControl grid = new GridControl();
			grid.Size = new Size(412, 200);
			AdvBandedGridView view = new AdvBandedGridView();
			grid.MainView = view;
			foreach(string name in new string[] { "A", "B", "C", "D" }) view.Columns.AddField(name);
			GridBand b1 = view.Bands.Add(new GridBand() { Caption = "First" }), b2 = view.Bands.Add(new GridBand() { Caption = "Second" });
			foreach(string name in new string[] { "A", "B", "C", "D" }) (name == "A" || name == "B" ? b1 : b2).Columns.Add(view.Columns[name]);
			// The context hands the converter the band itself, so it reports the same properties a
			// property grid would.
			PropertyDescriptorCollection props = TypeDescriptor.GetConverter(b1).GetProperties(new Context(b1), b1);
			foreach(PropertyDescriptor pd in props) {
				Console.Write("band property {0}", pd.Name);
				if(pd.Converter.GetStandardValuesSupported()) Console.Write(", choices: {0}", string.Join(" ", pd.Converter.GetStandardValues(new Context(b1)).Cast<string>()));
				Console.WriteLine();
			}
			// Sets the flags through Options and reads them back both through OptionsBand and
			// through Options, showing the mapping both ways.
			b1.Options = BandOptions.CanMoved | BandOptions.FixedWidth;
			Console.WriteLine("band flags CanMoved|FixedWidth -> AllowMove {0}, AllowSize {1}, FixedWidth {2}, back: {3}", b1.OptionsBand.AllowMove, b1.OptionsBand.AllowSize, b1.OptionsBand.FixedWidth, b1.Options);
			GridHandler handler = (GridHandler)view.Handler;
			Console.WriteLine("handler {0}, navigator {1}, drag manager {2}", handler.GetType().Name, handler.RowNavigator.GetType().Name, handler.DragManager.GetType().Name);
			view.FocusedColumn = view.Columns["A"];
			// Calling OnKeyDown on the handler directly lets the keystroke be tested without a
			// window handle or message loop.
			handler.OnKeyDown(new KeyEventArgs(Keys.Control | Keys.Right));
			Console.WriteLine("Ctrl+Right from A focuses {0}", view.FocusedColumn);
			foreach(bool allow in new bool[] { false, true }) {
				view.OptionsCustomization.AllowChangeColumnParent = allow;
				// Bounds are recomputed on every pass because the first drag may already have
				// moved A.
				Rectangle from = view.ViewInfo.GetColumnBounds(view.Columns["A"]), to = view.ViewInfo.GetColumnBounds(view.Columns["D"]);
				// The button goes down 5 px inside A's header, moves with the button held, and is
				// released 5 px inside D's header, a full drag in three events.
				handler.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X + 5, from.Y + 5, 0));
				handler.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X + 5, to.Y + 5, 0));
				handler.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 0, to.X + 5, to.Y + 5, 0));
				Console.WriteLine("drag A onto D (AllowChangeColumnParent {0}): First [{1}], Second [{2}]", allow,
					string.Join(" ", b1.Columns), string.Join(" ", b2.Columns));
			}
			return 0;
		}
	}
}
