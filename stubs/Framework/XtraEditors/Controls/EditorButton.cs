// Stand-in for the component framework: the buttons of a button editor and their events.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraEditors.Controls {
	public enum ButtonPredefines { Glyph, Ellipsis, Combo, DropDown, Close, OK, Plus, Minus, Left, Right, Up, Down, Delete, Undo, Redo, SpinUp, SpinDown, SpinLeft, SpinRight }
	public enum EditValueChangedFiringMode { Default, Buffered }

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class EditorButton {
		bool enabled = true, visible = true;
		string caption = "";
		internal EditorButtonCollection Owner;
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public EditorButton(ButtonPredefines kind, string caption) : this(kind) { this.caption = caption; }
		public ButtonPredefines Kind { get; set; }
		public Image Image { get; set; }
		public string Caption { get { return caption; } set { caption = value; Changed(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
		public bool Visible { get { return visible; } set { visible = value; Changed(); } }
		void Changed() { if(Owner != null) Owner.OnChanged(); }
		// The text the button face shows: its caption, or a sign for its kind.
		internal string FaceText {
			get {
				// Predefined kinds get a text sign here, while the real editor paints a drawn
				// glyph for each kind.
				if(caption.Length > 0 || Kind == ButtonPredefines.Glyph) return caption;
				switch(Kind) {
					case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "v";
					case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "^";
					case ButtonPredefines.Left: case ButtonPredefines.SpinLeft: return "<";
					case ButtonPredefines.Right: case ButtonPredefines.SpinRight: return ">";
					case ButtonPredefines.Plus: return "+";
					case ButtonPredefines.Minus: return "-";
					case ButtonPredefines.Delete: case ButtonPredefines.Close: return "x";
					case ButtonPredefines.OK: return "OK";
					default: return "...";
				}
			}
		}
	}

	public class EditorButtonCollection : Collection<EditorButton> {
		internal event EventHandler CollectionChanged;
		public void AddRange(EditorButton[] buttons) { foreach(EditorButton b in buttons) Add(b); }
		internal void OnChanged() { if(CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }
		protected override void InsertItem(int index, EditorButton item) { item.Owner = this; base.InsertItem(index, item); OnChanged(); }
		protected override void SetItem(int index, EditorButton item) { item.Owner = this; base.SetItem(index, item); OnChanged(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
		protected override void ClearItems() { base.ClearItems(); OnChanged(); }
	}

	public class ButtonPressedEventArgs : EventArgs {
		public ButtonPressedEventArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; private set; }
	}
	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
