/*
 * Drives the mask-edit demo form by reflection: private fields are read by name, focus is moved by
 * setting ActiveControl, and keys are fed straight to the protected OnKeyPress and OnKeyDown of an
 * editor's mask box. Each test gets a new form, shown in the constructor and disposed afterwards.
 * The checks cover the startup tab, the property grid, title and value label that follow the
 * focused editor, how numeric, date, regular-expression and regular masks take or refuse input,
 * and the alignment and firing-mode pickers.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Demos.EditorsMaskEdit;
using DevExpress.XtraEditors.Mask;
using Xunit;

namespace Tests {
	public class Part007MaskEditTests : IDisposable {
		readonly frmMain form = new frmMain();

		public Part007MaskEditTests() { form.Show(); Application.DoEvents(); }
		public void Dispose() { form.Dispose(); }

		/// <summary>
		/// Reads a private instance field of the form by name and casts it to T.
		/// </summary>
		T F<T>(string name) { return (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form); }
		TextEdit E(string name) { return F<TextEdit>(name); }
		/// <summary>
		/// Text of the label in which the form shows the focused editor's value.
		/// </summary>
		string Shown { get { return F<Label>("editValueBox").Text; } }
		void Enter(TextEdit edit) {
			// Focus goes to the inner mask box; DoEvents lets the form's focus handlers update the
			// grid, the title and the value label.
			form.ActiveControl = edit.MaskBox;
			Application.DoEvents();
		}
		// Types keys into the focused box as the keyboard would (Back/Delete go through KeyDown).
		static void Type(TextEdit edit, string keys, bool selectAll = false) {
			if(selectAll) edit.MaskBox.SelectAll();
			foreach(char c in keys) {
				// Backspace and Enter are sent through OnKeyDown with the matching key; every
				// other character goes through OnKeyPress.
				if(c == '\b' || c == '\r') {
					typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit.MaskBox, new object[] { new KeyEventArgs(c == '\b' ? Keys.Back : Keys.Enter) });
					continue;
				}
				KeyPressEventArgs e = new KeyPressEventArgs(c);
				typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit.MaskBox, new object[] { e });
				// The mask must mark every key press as handled, refused ones such as letters in a
				// number included.
				Assert.True(e.Handled);
			}
		}

		[Fact]
		public void StartsOnNumericTabWithCaptionsAndCurrentTimes() {
			DevExpress.XtraTab.XtraTabControl tabs = F<DevExpress.XtraTab.XtraTabControl>("xtcMain");
			Assert.Equal(5, tabs.TabPages.Count);
			Assert.Same(F<object>("xtpNumeric"), tabs.SelectedTabPage);
			foreach(DevExpress.XtraTab.XtraTabPage page in tabs.TabPages)
				foreach(Control c in page.Controls)
					if(c is TextEdit && !(c is ImageComboBoxEdit)) Assert.NotNull(c.Tag);
			object now = E("teDateTime2").EditValue;
			Assert.IsType<DateTime>(now);
			// Date editors start at the current time, checked to within a minute.
			Assert.True(Math.Abs((DateTime.Now - (DateTime)now).TotalMinutes) < 1);
			Assert.Equal("399.99", E("teNumeric1").Text);
		}

		[Fact]
		public void EnteringBoxShowsItsMaskTitleAndValue() {
			TextEdit edit = E("teNumeric3");
			Enter(edit);
			Assert.Same(edit.Properties.Mask, F<PropertyGrid>("propertyGrid1").SelectedObject);
			Assert.Equal("Currency with Display Format (Numeric)", F<Label>("lbTitle2").Text);
			Assert.Equal("399.99", Shown);
			// The value label shows the plain value, while the box shows it in the current
			// culture's currency format.
			Assert.Equal(399.99m.ToString("c"), edit.Text);
		}

		[Fact]
		public void TypingGivesValueOfTheMaskKind() {
			TextEdit phone = E("teSimple1");
			Enter(phone);
			// The "a" is refused and the ten digits fill the phone mask's places; the value label
			// shows the digits without the literals.
			Type(phone, "12a34567890");
			Assert.Equal("(123)456-78-90", phone.Text);
			Assert.Equal("1234567890", Shown);

			TextEdit cur = E("teNumeric1");
			Enter(cur);
			// With everything selected, typing replaces the text and "x" is dropped, giving 12.5;
			// of the "55" typed after it only one digit is taken, as the mask keeps two decimals.
			Type(cur, "12x.5", true);
			Assert.Equal(12.5m, cur.EditValue);
			Assert.Equal("12.5", Shown);
			Type(cur, "55");
			Assert.Equal("12.55", cur.Text);
			Enter(E("teNumeric7"));
			Type(E("teNumeric7"), "50", true);
			// Typing 50 into this box gives 0.5 as a float.
			Assert.Equal(0.5f, E("teNumeric7").EditValue);

			TextEdit date = E("teDateTime2");
			xtcSelect("xtpDateTime");
			Enter(date);
			// Single-digit hour, minute and second are accepted and the trailing "x" is refused;
			// only Enter commits the value, read as 17:06:07.
			Type(date, "03/04/2025 5:6:7 Px", true);
			Assert.Equal("03/04/2025 5:6:7 P", date.Text);
			Type(date, "\r");
			Assert.Equal(new DateTime(2025, 3, 4, 17, 6, 7), date.EditValue);
			Assert.Equal(date.EditValue.ToString(), Shown);
		}
		void xtcSelect(string page) { F<DevExpress.XtraTab.XtraTabControl>("xtcMain").SelectedTabPage = F<DevExpress.XtraTab.XtraTabPage>(page); Application.DoEvents(); }

		[Fact]
		public void RegExMasksCompleteLiteralsAndRefuseIncompleteValues() {
			xtcSelect("xtpRegEx");
			TextEdit ssn = E("textEdit4");
			Enter(ssn);
			Type(ssn, "123");
			// The literal dash is added as soon as the first three digits are in.
			Assert.Equal("123-", ssn.Text);
			Type(ssn, "4x56789");
			Assert.Equal("123-45-6789", ssn.Text);
			Assert.Equal("123-45-6789", Shown);
			// A key past a complete match is refused; after two backspaces the value is
			// incomplete, so validation fails and leaving the box clears both value and text.
			Type(ssn, "0");
			Assert.Equal("123-45-6789", ssn.Text);
			Type(ssn, "\b\b");
			Assert.False(ssn.DoValidate());
			Enter(E("textEdit9"));
			Assert.Equal("", ssn.EditValue);
			Assert.Equal("", ssn.Text);
			Enter(ssn);
			TextEdit time = E("textEdit1");
			Type(time, "1:00:00a");
			Assert.Equal("1:00:00am", time.Text);
			Assert.True(time.DoValidate());
			TextEdit url = E("textEdit7");
			Type(url, "f");
			Assert.Equal("file://", url.Text);
			Type(url, "host/a b");
			Assert.Equal("file://host/ab", url.Text);
			Assert.False(E("textEdit9").DoValidate());
		}

		[Fact]
		public void RegularMasksTakePunctuationLiterallyAndSwitchCase() {
			xtcSelect("xtpRegular");
			TextEdit phone = E("teRegular1");
			Enter(phone);
			// Typed parentheses are taken as the mask's own literals, and a lowercase "pm" is
			// shown in upper case.
			Type(phone, "(12)3456789");
			Assert.Equal("(12)345-67-89", phone.Text);
			TextEdit time = E("teRegular3");
			Type(time, "1:02:03 pm");
			Assert.Equal("1:02:03 PM", time.Text);
			Assert.True(time.DoValidate());
		}

		[Fact]
		public void ChangingMaskInGridClearsEditor() {
			TextEdit edit = E("teNumeric2");
			Enter(edit);
			edit.Properties.Mask.EditMask = "n3";
			// Calls the grid's change handler directly, as if the mask had been edited in the
			// grid; the form then clears the editor and the value label, and under "n3" the fourth
			// decimal is refused.
			typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(F<PropertyGrid>("propertyGrid1"), new object[] { new PropertyValueChangedEventArgs(null, "f") });
			Assert.Equal("", edit.Text);
			Assert.Equal("", Shown);
			Type(edit, "1.2345");
			Assert.Equal("1.234", edit.Text);
		}

		[Fact]
		public void AlignmentAndFiringModePickersApplyToTheirPages() {
			RadioGroup rg = F<RadioGroup>("radioGroup1");
			// Numeric editors start right-aligned.
			Assert.Equal(HorizontalAlignment.Right, E("teNumeric1").MaskBox.TextAlign);
			((RadioButton)rg.Controls[0]).PerformClick();
			// Clicking the first radio button selects Near, which reaches the numeric editors
			// (their box turns left-aligned) but not the editor on the simple page.
			Assert.Equal(HorzAlignment.Near, rg.EditValue);
			Assert.Equal(HorzAlignment.Near, E("teNumeric5").Properties.Appearance.TextOptions.HAlignment);
			Assert.Equal(HorizontalAlignment.Left, E("teNumeric5").MaskBox.TextAlign);
			Assert.Equal(HorzAlignment.Default, E("teSimple1").Properties.Appearance.TextOptions.HAlignment);

			xtcSelect("xtpDateTime");
			TextEdit date = E("teDateTime4");
			Enter(date);
			int fired = 0;
			// Under the starting firing mode the change is reported only when focus leaves; once
			// the picker sets Default on the date editors, retyping raises the event without
			// leaving the box.
			date.EditValueChanged += delegate { fired++; };
			Type(date, "2024-01-02 03:04:05Z", true);
			Assert.Equal(0, fired);
			Enter(E("teDateTime3"));
			Assert.Equal(1, fired);
			F<ImageComboBoxEdit>("imageComboBoxEdit1").EditValue = EditValueChangedFiringMode.Default;
			Assert.Equal(EditValueChangedFiringMode.Default, E("teDateTime8").Properties.EditValueChangedFiringMode);
			Assert.Equal("Default", F<ImageComboBoxEdit>("imageComboBoxEdit1").Text);
			Enter(date);
			Type(date, "2024-01-02 03:04:06Z", true);
			Assert.Equal(2, fired);
		}
	}
}
