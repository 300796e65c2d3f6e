/*
 * Drives the editors demo's main form through reflection and checks what each editor panel does.
 * Every test gets a freshly shown form and reads its private controls by field name with F. It
 * works those controls by clicking editor buttons, calling protected On... methods or feeding raw
 * key messages to the focused control. Setting List.SelectedIndex is what switches the name label,
 * the visible ctrlPanelN and the property grid's object, so most tests set it first. WithModal
 * lets a test go on past a modal window: a timer runs inside that window's loop and closes it, so
 * the blocking call returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using EditorsProperties;
using Xunit;

namespace Tests {
	/// <summary>
	/// xUnit creates one instance of this class per test, so each test gets its own form, and
	/// Dispose frees it when that test ends.
	/// </summary>
	public class Part008EditorsPropertiesTests : IDisposable {
		readonly frmMain form = new frmMain();

		/// <summary>
		/// DoEvents after Show lets the load handlers and queued paint and focus messages run
		/// before any assertion reads the form's state.
		/// </summary>
		public Part008EditorsPropertiesTests() { form.Show(); Application.DoEvents(); }
		public void Dispose() { form.Dispose(); }

		/// <summary>
		/// Reads a non-public instance field of frmMain by name and casts it to T. A misspelled
		/// name makes GetField return null, so GetValue throws. A T that doesn't fit the field
		/// throws InvalidCastException.
		/// </summary>
		T F<T>(string name) { return (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form); }
		ImageListBoxControl List { get { return F<ImageListBoxControl>("imllbEditors"); } }
		string Name { get { return F<Label>("lbEditorName").Text; } }
		/// <summary>
		/// Clicks the button at that index in the editor's Properties.Buttons collection, the same
		/// way a mouse click on it would; an index past the end throws.
		/// </summary>
		static void Click(ButtonEdit edit, int button) { edit.PerformClick(edit.Properties.Buttons[button]); }
		static void Raise(Control c, string method, EventArgs e) {
			// Finds the protected method whose single parameter has exactly the runtime type of e
			// and invokes it, so the control raises its event as though the input had really
			// happened.
			c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}
		// Sends a key press to the control that has the keyboard focus, as the message loop does.
		static void Press(Keys key) {
			// The last focused control found across all open forms gets the messages; if nothing
			// has focus, focused stays null and the Invoke below throws.
			Control focused = null;
			foreach(Form f in Application.OpenForms)
				foreach(Control c in All(f)) if(c.Focused) focused = c;
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
			const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_CHAR = 0x102;
			// Space and Enter also produce characters, so they get WM_CHAR between key down and
			// key up; other keys send only down and up.
			foreach(int msg in key == Keys.Space || key == Keys.Enter ? new[] { WM_KEYDOWN, WM_CHAR, WM_KEYUP } : new[] { WM_KEYDOWN, WM_KEYUP })
				wndProc.Invoke(focused, new object[] { Message.Create(focused.Handle, msg, (IntPtr)key, IntPtr.Zero) });
			Application.DoEvents();
		}
		// Runs the action and closes the modal window it opens once it is up.
		static void WithModal(Action action, Action<Form> onShown) {
			// The count before the action runs; once OpenForms grows past it, the newest form is
			// taken to be the modal window.
			int count = Application.OpenForms.Count;
			Timer t = new Timer();
			t.Interval = 100;
			// action() blocks in the modal window's message loop, and that loop still dispatches
			// this timer's ticks; onShown therefore runs while the window is up and gets the last
			// form in OpenForms.
			t.Tick += delegate {
				if(Application.OpenForms.Count <= count) return;
				t.Stop();
				onShown(Application.OpenForms[Application.OpenForms.Count - 1]);
			};
			t.Start();
			action();
			// Stopped after the action returns so that no tick can fire during later code, even
			// when no window ever appeared.
			t.Stop();
		}

		[Fact]
		public void StartsWithFirstEditorShownAndWaitDialogClosed() {
			// The wait dialog must already be hidden once the form has shown.
			Assert.False(F<Form>("dlg").Visible);
			Assert.Equal(0, List.SelectedIndex);
			Assert.Equal("Text Edit", Name);
			Assert.True(F<Control>("ctrlPanel1").Visible);
			Assert.False(F<Control>("ctrlPanel2").Visible);
			// Assert.Same: the grid must hold the editor's own Properties object, not a copy.
			Assert.Same(F<TextEdit>("textEdit1").Properties, F<PropertyGrid>("pgEditors").SelectedObject);
			Assert.False(F<Button>("sbPrev").Enabled);
			// Twenty images, one per editor entry, so index 19 is the last entry.
			Assert.Equal(20, List.ImageList.Images.Count);
		}

		[Fact]
		public void PicksEditorsByListPrevNextAndSortButtons() {
			// Selecting the last entry disables Next; Prev then moves to index 18.
			List.SelectedIndex = 19;
			Assert.Equal("MRU Edit", Name);
			Assert.False(F<Button>("sbNext").Enabled);
			F<Button>("sbPrev").PerformClick();
			Assert.Equal("HyperLink Edit", Name);
			// Panels are numbered from 1, so index 18 shows ctrlPanel19 and hides ctrlPanel20.
			Assert.True(F<Control>("ctrlPanel19").Visible);
			Assert.False(F<Control>("ctrlPanel20").Visible);
			Assert.Same(F<BaseEdit>("hyperLinkEdit1").Properties, F<PropertyGrid>("pgEditors").SelectedObject);

			// Pushed is set before each event is raised, which is the state a click on a toggle
			// button leaves. Button 0 sorts ascending and keeps the current editor; button 1 sorts
			// descending and unpushes button 0; unpushing button 1 restores the original order.
			// The selection follows the shown editor back to index 18.
			ToolBar tb = F<ToolBar>("tbListBox");
			tb.Buttons[0].Pushed = true;
			Raise(tb, "OnButtonClick", new ToolBarButtonClickEventArgs(tb.Buttons[0]));
			Assert.Equal("Button Edit", List.GetItemText(0));
			Assert.Equal("HyperLink Edit", Name);
			tb.Buttons[1].Pushed = true;
			Raise(tb, "OnButtonClick", new ToolBarButtonClickEventArgs(tb.Buttons[1]));
			Assert.False(tb.Buttons[0].Pushed);
			Assert.Equal("Time Edit", List.GetItemText(0));
			tb.Buttons[1].Pushed = false;
			Raise(tb, "OnButtonClick", new ToolBarButtonClickEventArgs(tb.Buttons[1]));
			Assert.Equal("Text Edit", List.GetItemText(0));
			Assert.Equal(18, List.SelectedIndex);
			Assert.Equal("HyperLink Edit", Name);
		}

		[Fact]
		public void DataBindingButtonTogglesPanelAndHeight() {
			// Opening the binding panel grows the form by exactly pnlBinding.Height, and a second
			// click returns it to h; the button text shows which way the next click goes.
			int h = form.Height;
			Button sb = F<Button>("sbDataBinding");
			sb.PerformClick();
			Assert.True(F<Control>("pnlBinding").Visible);
			Assert.Equal(h + F<Control>("pnlBinding").Height, form.Height);
			Assert.Equal("Data Binding <<", sb.Text);
			sb.PerformClick();
			Assert.Equal(h, form.Height);
			Assert.Equal("Data Binding >>", sb.Text);
		}

		[Fact]
		public void BindingFollowsLoadedViewAndNavigator() {
			// The test host starts far from Data/, so the form found no data and bound nothing.
			CheckEdit ce = F<CheckEdit>("ceBinding");
			// Index 9 shows this memo editor; with no data loaded, the check box stays disabled
			// and the editor carries no EditValue binding.
			BaseEdit memo = F<BaseEdit>("memoExEdit1");
			Assert.Null(memo.DataBindings["EditValue"]);
			List.SelectedIndex = 9;
			Assert.False(ce.Enabled);
			Assert.Equal("UnBound Mode", ce.Text);
			// With the Cars view loaded the check box binds the editor and the navigator moves it.
			System.Data.DataSet ds = new System.Data.DataSet();
			// Cars.xml must sit in a Data folder next to the test binaries; setting dv1 by
			// reflection gives the form the view it would have loaded itself.
			ds.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Cars.xml"));
			typeof(frmMain).GetField("dv1", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, ds.Tables[0].DefaultView);
			// Checking the box binds EditValue to the view: row 0's text shows, and navigator
			// position 1, the second row, moves the editor to that row's text.
			ce.Checked = true;
			Assert.Equal("Bound Mode", ce.Text);
			Assert.Equal("A roadster with a folding hard top.", memo.EditValue);
			F<DataNavigator>("dataNavigator1").Position = 1;
			Assert.Equal("A mid-size sedan.", memo.EditValue);
			// Unchecking removes the binding and clears the value, so the editor doesn't keep the
			// last bound row.
			ce.Checked = false;
			Assert.Null(memo.DataBindings["EditValue"]);
			Assert.Null(memo.EditValue);
		}

		[Fact]
		public void ButtonEditsAct() {
			// Index 1 is the button-edit panel: button 1 writes a fixed text, button 0 opens a
			// modal window before writing its text, and button 2 clears the editor.
			List.SelectedIndex = 1;
			ButtonEdit be = F<ButtonEdit>("buttonEdit1");
			Click(be, 1);
			Assert.Equal("Hello world", be.EditValue);
			bool shown = false;
			WithModal(() => Click(be, 0), f => { shown = true; f.Close(); });
			Assert.True(shown);
			Assert.Equal(" some Text", be.EditValue);
			Click(be, 2);
			Assert.Equal("", be.Text);

			// buttonEdit2 steps through the editor names. It starts on the first one with its back
			// button disabled; button 1 moves it one entry on, to "Button Edit". The arrow keys
			// reach it through the inner MaskBox: Right goes forward one entry, Left goes back
			// one, and the back button is enabled once it leaves the first entry.
			ButtonEdit steps = F<ButtonEdit>("buttonEdit2");
			Assert.Equal("Text Edit", steps.EditValue);
			Assert.False(steps.Properties.Buttons[0].Enabled);
			Click(steps, 1);
			Raise(steps.MaskBox, "OnKeyDown", new KeyEventArgs(Keys.Right));
			Assert.Equal("Spin Edit", steps.EditValue);
			Raise(steps.MaskBox, "OnKeyDown", new KeyEventArgs(Keys.Left));
			Assert.Equal("Button Edit", steps.EditValue);
			Assert.True(steps.Properties.Buttons[0].Enabled);

			ButtonEdit spin = F<ButtonEdit>("spinEdit3");
			Click(spin, 0);
			Assert.Equal(26m, spin.EditValue);
			Click(spin, 1);
			Assert.Equal("0", spin.Text);
		}

		[Fact]
		public void ColorEditAndProgressBarsAct() {
			// Index 8 shows the color editor; picking a color repaints ctrlPanel9's background
			// with it.
			List.SelectedIndex = 8;
			F<ColorEdit>("colorEdit1").Color = Color.Red;
			Assert.Equal(Color.Red, F<Control>("ctrlPanel9").BackColor);

			// timer1 runs only while index 13, the progress bars, is shown; selecting 14 stops it.
			Assert.False(F<Timer>("timer1").Enabled);
			List.SelectedIndex = 13;
			Assert.True(F<Timer>("timer1").Enabled);
			MethodInfo tick = typeof(frmMain).GetMethod("timer1_Tick", BindingFlags.Instance | BindingFlags.NonPublic);
			// Calling timer1_Tick through reflection gives an exact number of ticks instead of
			// waiting on the timer's interval.
			for(int i = 0; i < 3; i++) tick.Invoke(form, new object[] { null, EventArgs.Empty });
			Assert.Equal(3, F<ProgressBarControl>("progressBarControl2").Position);
			Assert.Equal(97, F<ProgressBarControl>("progressBarControl3").Position);
			List.SelectedIndex = 14;
			Assert.False(F<Timer>("timer1").Enabled);
		}

		[Fact]
		public void PopupSetsAnchorAndValue() {
			// Index 15 is the popup editor; its value lists the anchor sides checked in the
			// popup's list, with items 0 and 1 checked at first.
			List.SelectedIndex = 15;
			PopupContainerEdit pe = F<PopupContainerEdit>("popupContainerEdit1");
			CheckedListBoxControl cl = F<CheckedListBoxControl>("checkedListBoxControl1");
			Assert.Equal("Top, Left", pe.EditValue);
			pe.ShowPopup();
			// Opening the popup ties the shared popup container to this editor.
			Assert.Same(pe, F<PopupContainerControl>("popupContainerControl1").OwnerEdit);
			Assert.True(cl.GetItemChecked(0) && cl.GetItemChecked(1) && !cl.GetItemChecked(2));
			// The keyboard reaches the check list: down to Right and tick it, up to Top and untick
			// it; Enter closes the popup through the form's handler.
			foreach(Keys key in new[] { Keys.Down, Keys.Down, Keys.Space, Keys.Up, Keys.Up, Keys.Space, Keys.Enter })
				Press(key);
			// Closing by Enter writes the checked items back both to the editor's Anchor and to
			// its text.
			Assert.False(pe.IsPopupOpen);
			Assert.Equal(AnchorStyles.Left | AnchorStyles.Right, pe.Anchor);
			Assert.Equal("Left, Right", pe.EditValue);
			pe.ShowPopup();
			// Reopening rebuilds the checks from the current Anchor: item 2 is now checked and
			// item 0 is not.
			Assert.True(cl.GetItemChecked(2) && !cl.GetItemChecked(0));
			// simpleButton2 unchecks everything. After simpleButton1, unchecking items 2 and 3
			// leaves items 0 and 1, which ClosePopup writes back as "Top, Left".
			F<Button>("simpleButton2").PerformClick();
			Assert.Empty(cl.CheckedIndices);
			F<Button>("simpleButton1").PerformClick();
			cl.SetItemChecked(2, false);
			cl.SetItemChecked(3, false);
			pe.ClosePopup();
			Assert.Equal("Top, Left", pe.EditValue);
		}

		[Fact]
		public void MruEditAddsPickedFileName() {
			// Index 19 is the MRU editor; its button 1 opens a file dialog.
			List.SelectedIndex = 19;
			MRUEdit mru = F<MRUEdit>("mruEdit1");
			// GetTempFileName creates an empty file, so the dialog is given a path that exists.
			string file = Path.GetTempFileName();
			// The dialog falls back to the desktop folder when the folder it remembers is gone.
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			WithModal(() => Click(mru, 1), f => {
				// The full path goes into the dialog's name box; the editor then keeps only the
				// file name, both as its value and as the newest item, at index 0.
				foreach(Control c in All(f)) if(c is ComboBox || c is TextBox) c.Text = file;
				f.AcceptButton.PerformClick();
			});
			Assert.Equal(Path.GetFileName(file), mru.EditValue);
			Assert.Equal(Path.GetFileName(file), mru.Properties.Items[0]);
			File.Delete(file);
		}
		/// <summary>
		/// Yields every descendant depth-first, each parent before its own children.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Control> All(Control c) {
			foreach(Control child in c.Controls) {
				yield return child;
				foreach(Control d in All(child)) yield return d;
			}
		}
	}
}
