/*
 * Tests the grid view, its option classes and the banded views through their public behavior.
 * Watch records each Changed event an options object raises. Shown attaches a view to a
 * GridControl of known size, so layout and scroll numbers come from real widths. At builds
 * left-button mouse arguments that are fed straight to the view's handler to walk it through
 * pressing, dragging and sizing. Later tests bind a DataSet table, type into the auto-filter row
 * and query the band type converter. Every test builds its own view, so no state carries over
 * between them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Dragging;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Handler;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using Xunit;

namespace Tests {
	public class Part003GridTests {
		/// <summary>
		/// The handler is never removed, so the returned list keeps filling for as long as the
		/// options object raises Changed.
		/// </summary>
		static List<BaseOptionChangedEventArgs> Watch(BaseOptions options) {
			List<BaseOptionChangedEventArgs> log = new List<BaseOptionChangedEventArgs>();
			options.Changed += delegate(object sender, BaseOptionChangedEventArgs e) { log.Add(e); };
			return log;
		}
		/// <summary>
		/// Setting MainView is what ties the view to a sized control and gives ViewInfo real
		/// bounds. The grid is never shown or disposed. The default width of 412 is the width the
		/// scroll numbers in the tests below are worked from.
		/// </summary>
		static T Shown<T>(T view, int width = 412) where T : GridView {
			GridControl grid = new GridControl();
			grid.Size = new Size(width, 200);
			grid.MainView = view;
			return view;
		}
		static MouseEventArgs At(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }

		[Fact]
		public void EveryOptionsClassStartsAtItsDefaultValues() {
			// Reflection picks every concrete BaseOptions subtype in the grid assembly. Each one
			// needs a public parameterless constructor or CreateInstance throws. A fresh object
			// must report nothing to serialize, and the type name is the failure message.
			Type[] types = typeof(GridView).Assembly.GetTypes().Where(t => typeof(BaseOptions).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
			foreach(Type t in types) Assert.False(((BaseOptions)Activator.CreateInstance(t)).ShouldSerialize(null), t.Name);
		}

		[Fact]
		public void SetterRaisesOneChangeWithOldAndNewValueAndNoneForAnEqualValue() {
			GridOptionsView options = new GridOptionsView();
			var log = Watch(options);
			options.ShowFooter = true;
			// Assigning the value it already holds raises no second event.
			options.ShowFooter = true;
			Assert.Single(log);
			Assert.Equal("ShowFooter", log[0].Name);
			Assert.Equal(false, log[0].OldValue);
			Assert.Equal(true, log[0].NewValue);
			// After a real change the options report something to serialize.
			Assert.True(options.ShouldSerialize(null));
		}

		[Fact]
		public void UpdatesBatchChangesAtTheOutermostEndAndCancelDropsThem() {
			GridOptionsPrint options = new GridOptionsPrint();
			var log = Watch(options);
			// Updates nest: two BeginUpdate calls need two EndUpdate calls. The two property
			// changes made inside are reported as one event, only when the outermost update ends.
			options.BeginUpdate();
			options.BeginUpdate();
			options.PrintFooter = false;
			options.PrintHeader = false;
			options.EndUpdate();
			Assert.Empty(log);
			options.EndUpdate();
			Assert.Single(log);
			options.BeginUpdate();
			options.PrintPreview = true;
			// CancelUpdate drops the pending change without an event. An update with no change
			// inside raises nothing when it ends.
			options.CancelUpdate();
			Assert.Single(log);
			options.BeginUpdate();
			options.EndUpdate();
			Assert.Single(log);
		}

		[Fact]
		public void AssignCopiesInOneChangeKeepingBandedRules() {
			GridOptionsView source = new GridOptionsView() { AllowCellMerge = true, RowAutoHeight = true, ShowFooter = true, ShowFilterPanel = false };
			BandedGridOptionsView banded = new BandedGridOptionsView() { ShowBands = false };
			var log = Watch(banded);
			// Copying the plain view options into the banded ones raises a single event for the
			// whole copy. ShowBands stays false because the source has no such setting, and the
			// banded copy reports ShowGroupedColumns as true.
			banded.Assign(source);
			Assert.Single(log);
			Assert.True(banded.ShowFooter && banded.AllowCellMerge && banded.ShowGroupedColumns);
			Assert.False(banded.ShowFilterPanel || banded.ShowBands);
			AdvBandedGridOptionsView adv = new AdvBandedGridOptionsView();
			// The advanced banded copy keeps AllowCellMerge and RowAutoHeight false even though
			// the source set both, and it keeps ColumnAutoWidth on.
			adv.Assign(source);
			Assert.False(adv.AllowCellMerge || adv.RowAutoHeight);
			Assert.True(adv.ShowFooter && adv.ColumnAutoWidth);
			GridOptionsView back = new GridOptionsView();
			// Copying back from default banded options leaves the plain view with
			// ShowGroupedColumns true.
			back.Assign(new BandedGridOptionsView());
			Assert.True(back.ShowGroupedColumns);
			BandedGridOptionsCustomization cust = new BandedGridOptionsCustomization() { AllowChangeBandParent = true };
			// A band-only setting survives Assign from plain customization options, while the
			// shared AllowSort is copied over.
			cust.Assign(new GridOptionsCustomization() { AllowSort = false });
			Assert.True(cust.AllowChangeBandParent);
			Assert.False(cust.AllowSort);
		}

		[Fact]
		public void BandFlagsRoundTripAndBandAssignRaisesNoChange() {
			GridBand band = new GridBand();
			band.OptionsBand.ShowCaption = false;
			var log = Watch(band.OptionsBand);
			// Setting the flags writes the matching OptionsBand properties in one Changed event.
			// Any flag left out turns its option off: FixedWidth clears AllowSize, and
			// ShowInCustomizationForm and ShowCaption are not listed. Reading Options back
			// rebuilds the same flags, and None round-trips too.
			band.Options = BandOptions.CanMoved | BandOptions.FixedWidth;
			Assert.Single(log);
			Assert.Equal(BandOptions.CanMoved | BandOptions.FixedWidth, band.Options);
			Assert.False(band.OptionsBand.AllowSize || band.OptionsBand.ShowInCustomizationForm || band.OptionsBand.ShowCaption);
			band.Options = BandOptions.None;
			Assert.Equal(BandOptions.None, band.Options);
			GridBand copy = new GridBand();
			var copyLog = Watch(copy.OptionsBand);
			// Band Assign copies the option values without raising Changed on the target's
			// OptionsBand.
			copy.Assign(band);
			Assert.Empty(copyLog);
			Assert.False(copy.OptionsBand.AllowMove || copy.OptionsBand.ShowCaption);
		}

		[Fact]
		public void OldFlagsConvertOnlyWhileLoading() {
			GridView view = new GridView();
			// Outside BeginInit/EndInit the old flag properties are ignored.
			view.ViewOptions = ViewOptionsFlags.ShowFooter;
			view.BehaviorOptions = BehaviorOptionsFlags.MultiSelect;
			Assert.False(view.OptionsView.ShowFooter || view.OptionsSelection.MultiSelect);
			// While loading, the old flags take effect at EndInit, and every option they do not
			// list is switched off. So ShowColumnHeaders, ShowFilterPanel, ColumnAutoWidth,
			// AllowFilter, Editable, EnableMasterViewMode, AutoWidth and EnableColumnMenu all end
			// false, and ShowNewItemRow becomes NewItemRowPosition.Bottom.
			view.BeginInit();
			Assert.True(view.IsLoading);
			view.ViewOptions = ViewOptionsFlags.ShowFooter | ViewOptionsFlags.ShowNewItemRow;
			view.BehaviorOptions = BehaviorOptionsFlags.MultiSelect | BehaviorOptionsFlags.RowAutoHeight | BehaviorOptionsFlags.AllowSort | BehaviorOptionsFlags.UseTabKey;
			view.PrintOptions = PrintOptionsFlags.PrintHeader;
			view.MenuOptions = MenuOptionsFlags.EnableFooterMenu;
			view.EndInit();
			Assert.True(view.OptionsView.ShowFooter && view.OptionsView.RowAutoHeight && view.OptionsSelection.MultiSelect);
			Assert.Equal(NewItemRowPosition.Bottom, view.OptionsView.NewItemRowPosition);
			Assert.False(view.OptionsView.ShowColumnHeaders || view.OptionsView.ShowFilterPanel || view.OptionsView.ColumnAutoWidth);
			Assert.True(view.OptionsCustomization.AllowSort && view.OptionsNavigation.UseTabKey);
			Assert.False(view.OptionsCustomization.AllowFilter || view.OptionsBehavior.Editable || view.OptionsDetail.EnableMasterViewMode);
			Assert.True(view.OptionsPrint.PrintHeader);
			Assert.False(view.OptionsPrint.AutoWidth || view.OptionsMenu.EnableColumnMenu);
			Assert.True(view.OptionsMenu.EnableFooterMenu);
		}

		[Fact]
		public void OptionsSerializeOnlyAfterAChange() {
			GridView view = new GridView();
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(view);
			string[] names = { "OptionsBehavior", "OptionsHint", "OptionsDetail", "OptionsCustomization", "OptionsNavigation", "OptionsSelection", "OptionsView", "OptionsMenu", "OptionsPrint" };
			// The check goes through the TypeDescriptor property, the same path designer
			// serialization uses; every untouched options object says no.
			foreach(string name in names) Assert.False(props[name].ShouldSerializeValue(view), name);
			view.OptionsHint.ShowCellHints = false;
			view.OptionsView.GroupDrawMode = GroupDrawMode.Default;
			view.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
			// Turning ShowCellHints off is enough to make OptionsHint serialize, while
			// OptionsPrint, never touched, still does not.
			Assert.True(props["OptionsHint"].ShouldSerializeValue(view));
			Assert.True(props["OptionsView"].ShouldSerializeValue(view));
			Assert.False(props["OptionsPrint"].ShouldSerializeValue(view));
		}

		[Fact]
		public void PropertiesClampTheirValues() {
			GridView view = new GridView();
			// FixedLineWidth is held between 1 and 12: 0 becomes 1 and 20 becomes 12.
			view.FixedLineWidth = 0;
			Assert.Equal(1, view.FixedLineWidth);
			view.FixedLineWidth = 20;
			Assert.Equal(12, view.FixedLineWidth);
			view.IndicatorWidth = 3;
			view.ColumnPanelRowHeight = -5;
			view.RowSeparatorHeight = 500;
			view.GroupRowHeight = 0;
			view.PreviewLineCount = 0;
			view.DefaultRelationIndex = -2;
			view.VertScrollTipFieldName = null;
			// Worked results: an indicator width of 3 becomes -1, a row height of -5 becomes -1, a
			// separator height of 500 is capped at 100, and a group row height of 0 stays 0. A
			// preview line count of 0 becomes -1, a relation index of -2 becomes 0, and a null
			// field name becomes an empty string.
			Assert.Equal(new object[] { -1, -1, 100, 0, -1, 0, "" },
				new object[] { view.IndicatorWidth, view.ColumnPanelRowHeight, view.RowSeparatorHeight, view.GroupRowHeight, view.PreviewLineCount, view.DefaultRelationIndex, view.VertScrollTipFieldName });
		}

		[Fact]
		public void LeftCoordClampsToTheScrollRangeAndFocusedColumnScrollsIntoView() {
			GridView view = Shown(new GridView());
			for(int i = 0; i < 5; i++) view.Columns.AddField("F" + i).Width = 200;
			// With column auto width on, the columns are fitted to the panel, so there is nothing
			// to scroll and 300 clamps to 0.
			view.LeftCoord = 300;
			Assert.Equal(0, view.LeftCoord);
			view.OptionsView.ColumnAutoWidth = false;
			// With auto width off, the five 200-pixel columns are 1000 wide in a 400-pixel panel.
			// The largest left coordinate is therefore 1000 - 400 = 600, and 5000 clamps to it.
			Assert.Equal(400, view.ViewInfo.ViewRects.ColumnPanelWidth);
			view.LeftCoord = 5000;
			Assert.Equal(600, view.LeftCoord);
			view.LeftCoord = -3;
			Assert.Equal(0, view.LeftCoord);
			List<string> log = new List<string>();
			view.FocusedColumnChanged += (s, e) => log.Add(e.PrevFocusedColumn + ">" + e.FocusedColumn);
			// F3 spans 600 to 800, so scrolling it into view aligns its right edge: 800 - 400 =
			// 400. F0 starts at 0, so the view scrolls back to 0. The first log entry has an empty
			// previous column, hence ">F3".
			view.FocusedColumn = view.Columns["F3"];
			Assert.Equal(400, view.LeftCoord);
			view.FocusedColumn = view.Columns["F0"];
			Assert.Equal(0, view.LeftCoord);
			Assert.Equal(new[] { ">F3", "F3>F0" }, log);
		}

		[Fact]
		public void CustomizationFormBoundsKeepMinimumsAndStayOnScreen() {
			GridView view = new GridView();
			view.CustomizationFormBounds = new Rectangle(10, 20, 150, 300);
			// A width of 150 is stored as 0, and so is a height of 50 below. Both are under the
			// minimum, while the other side is kept.
			Assert.Equal(new Rectangle(10, 20, 0, 300), view.CustomizationFormBounds);
			Rectangle wa = Screen.GetWorkingArea(new Point(5000, 5000));
			view.CustomizationFormBounds = new Rectangle(5000, 5000, 300, 50);
			// Bounds off screen are pulled back: the right edge meets the working area's right,
			// and the top sits 100 above its bottom.
			Assert.Equal(new Rectangle(wa.Right - 300, wa.Bottom - 100, 300, 0), view.CustomizationFormBounds);
			view.CustomizationFormBounds = new Rectangle(30, 40, 0, 300);
			view.Columns.AddField("Hidden").Visible = false;
			// The one hidden column becomes the single item in the customization form, which opens
			// with the stored 0 width replaced by 200.
			view.ShowCustomization();
			try {
				Assert.Equal(new Rectangle(30, 40, 200, 300), view.CustomizationForm.Bounds);
				Assert.Single(view.CustomizationForm.Items);
				// While the form is open, new bounds move it at once, and a height of 0 keeps its
				// current 300.
				view.CustomizationFormBounds = new Rectangle(50, 60, 250, 0);
				Assert.Equal(new Rectangle(50, 60, 250, 300), view.CustomizationForm.Bounds);
			}
			finally {
				// Hiding in finally means a failed check cannot leave the form open. On close, the
				// form's final bounds are stored back into CustomizationFormBounds.
				view.HideCustomization();
			}
			Assert.Null(view.CustomizationForm);
			Assert.Equal(new Rectangle(50, 60, 250, 300), view.CustomizationFormBounds);
		}

		[Fact]
		public void StateQueriesFollowTheHandler() {
			GridView view = Shown(new GridView());
			view.OptionsView.ColumnAutoWidth = false;
			GridColumn a = view.Columns.AddField("A"), b = view.Columns.AddField("B");
			GridHandler handler = (GridHandler)view.Handler;
			Rectangle ra = view.ViewInfo.GetColumnBounds(a), rb = view.ViewInfo.GetColumnBounds(b);
			Assert.True(view.IsDefaultState);
			// Pressing inside A's header only marks A as pressed; no drag starts yet.
			handler.OnMouseDown(At(ra.X + 5, ra.Y + 5));
			Assert.Same(a, view.PressedColumn);
			// Moving onto B turns the press into a column drag and clears PressedColumn. Releasing
			// over B places A after B.
			handler.OnMouseMove(At(rb.X + 5, rb.Y + 5));
			Assert.True(view.IsDraggingState);
			Assert.Null(view.PressedColumn);
			handler.OnMouseUp(At(rb.X + 5, rb.Y + 5));
			Assert.Equal(new[] { b, a }, view.GetVisibleColumns());
			// After the move, B occupies A's old slot, so ra.Right - 1 is now B's right edge.
			// Pressing there starts sizing, and the 40-pixel move takes B from 75 to 115 wide.
			handler.OnMouseDown(At(ra.Right - 1, ra.Y + 5));
			Assert.True(view.IsSizingState);
			handler.OnMouseMove(At(ra.Right + 40, ra.Y + 5));
			handler.OnMouseUp(At(ra.Right + 40, ra.Y + 5));
			Assert.Equal(115, b.Width);
			Assert.True(view.IsDefaultState);
			// With column moving off, a move after pressing does not start a drag, and the state
			// stays ColumnDown.
			view.OptionsCustomization.AllowColumnMoving = false;
			handler.OnMouseDown(At(ra.X + 5, ra.Y + 5));
			handler.OnMouseMove(At(ra.X + 60, ra.Y + 5));
			Assert.Equal(GridState.ColumnDown, view.State);
		}

		[Fact]
		public void EditingAndDetailButtonsFollowTheDataAndOptions() {
			DataSet set = new DataSet();
			DataTable orders = set.Tables.Add("Orders"), lines = set.Tables.Add("Lines");
			orders.Columns.Add("Id", typeof(int));
			lines.Columns.Add("OrderId", typeof(int));
			orders.Rows.Add(1);
			GridView view = Shown(new GridView());
			view.GridControl.DataSource = orders;
			GridColumn id = view.Columns.AddField("Id");
			Assert.False(view.IsShowDetailButtons);
			// Detail buttons follow the data live: adding a relation to the bound table turns them
			// on, and EnableMasterViewMode off turns them back off.
			set.Relations.Add("OrderLines", orders.Columns[0], lines.Columns[0]);
			Assert.True(view.IsShowDetailButtons);
			view.OptionsDetail.EnableMasterViewMode = false;
			Assert.False(view.IsShowDetailButtons);
			view.FocusedColumn = id;
			// The editor opens on the default focused row 0, so EditingValue starts as that row's
			// Id of 1.
			view.ShowEditor();
			Assert.True(view.IsEditing);
			Assert.Equal(1, view.EditingValue);
			view.EditingValue = 7;
			// Moving focus away closes the editor, clears EditingValue and posts the edited 7 back
			// into the table row.
			view.FocusedColumn = null;
			Assert.False(view.IsEditing);
			Assert.Null(view.EditingValue);
			Assert.Equal(7, orders.Rows[0][0]);
			view.OptionsBehavior.Editable = false;
			view.FocusedColumn = id;
			// When the view is not editable, ShowEditor opens nothing.
			view.ShowEditor();
			Assert.False(view.IsEditing);
		}

		[Fact]
		public void TypedAutoFilterValueBecomesTheColumnFilter() {
			GridView view = Shown(new GridView());
			GridColumn name = view.Columns.AddField("Name");
			view.FocusedRowHandle = GridControl.AutoFilterRowHandle;
			view.FocusedColumn = name;
			// The auto-filter row takes no editor until ShowAutoFilterRow is on.
			view.ShowEditor();
			Assert.False(view.IsEditing);
			view.OptionsView.ShowAutoFilterRow = true;
			view.ShowEditor();
			view.EditingValue = "ab";
			// Closing the editor turns the typed text into a starts-with filter: "ab" becomes Like
			// 'ab%' in the filter string and shows as ~ in the display text.
			view.CloseEditor();
			Assert.Equal("[Name] Like 'ab%'", name.FilterInfo.FilterString);
			Assert.Equal("[Name] ~ 'ab'", name.FilterInfo.DisplayText);
			// Reopening the filter cell shows the text that was typed, not the built expression.
			view.ShowEditor();
			Assert.Equal("ab", view.EditingValue);
			view.EditingValue = "";
			view.CloseEditor();
			// An empty value removes the filter and leaves the shared ColumnFilterInfo.Empty
			// instance, which is why Same is used.
			Assert.Same(ColumnFilterInfo.Empty, name.FilterInfo);
			view.SetRowCellValue(GridControl.AutoFilterRowHandle, name, "O'Neil");
			// Setting the filter cell directly filters without an editor, and the single quote is
			// doubled inside the literal.
			Assert.Equal("[Name] Like 'O''Neil%'", name.FilterInfo.FilterString);
		}

		[Fact]
		public void CheckAndDateColumnsMatchExactlyUnlessFilteredByDisplayText() {
			GridView view = new GridView();
			GridColumn active = view.Columns.AddField("Active"), when = view.Columns.AddField("When"), qty = view.Columns.AddField("Qty");
			active.ColumnEdit = new RepositoryItemCheckEdit();
			when.ColumnEdit = new RepositoryItemDateEdit();
			qty.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Equals;
			int row = GridControl.AutoFilterRowHandle;
			view.SetRowCellValue(row, active, true);
			view.SetRowCellValue(row, when, new DateTime(2024, 3, 1));
			view.SetRowCellValue(row, qty, 5.5m);
			// A check edit column compares with = against an unquoted True, while the display text
			// quotes it.
			Assert.Equal("[Active] = True", active.FilterInfo.FilterString);
			Assert.Equal("[Active] = 'True'", active.FilterInfo.DisplayText);
			// A date edit column matches the exact value in a #...# literal, and Equals on a
			// decimal writes 5.5 with a dot.
			Assert.Equal("[When] = #2024-03-01 00:00:00#", when.FilterInfo.FilterString);
			Assert.Equal("[Qty] = 5.5", qty.FilterInfo.FilterString);
			active.FilterMode = ColumnFilterMode.DisplayText;
			view.SetRowCellValue(row, active, true);
			// With DisplayText filter mode, even the check column falls back to a Like on its
			// text.
			Assert.Equal("[Active] Like 'True%'", active.FilterInfo.FilterString);
		}

		/// <summary>
		/// This context gives the converter only the instance. The other members return null or do
		/// nothing, and OnComponentChanging returns true so SetValue is allowed to go ahead.
		/// </summary>
		class Context : ITypeDescriptorContext {
			public object Instance { get; set; }
			public IContainer Container { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public object GetService(Type serviceType) { return null; }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
		}

		[Fact]
		public void BandConverterOffersTheViewStylesForStyleNames() {
			AdvBandedGridView view = new AdvBandedGridView();
			GridBand band = view.Bands.Add(new GridBand());
			Context context = new Context() { Instance = band };
			PropertyDescriptorCollection props = TypeDescriptor.GetConverter(band).GetProperties(context, band);
			PropertyDescriptor style = props["HeaderStyleName"];
			// The style name list is offered from the band's view through the context, and a name
			// in that list can then be set.
			Assert.Contains("BandPanel", style.Converter.GetStandardValues(context).Cast<string>());
			style.SetValue(band, "Row");
			Assert.Equal("Row", band.HeaderStyleName);
			// Plain properties such as Caption offer no list of standard values.
			Assert.False(props["Caption"].Converter.GetStandardValuesSupported(context));
		}

		[Fact]
		public void AdvancedBandedHandlerNavigatesByBandAndDragsWithinBandRules() {
			AdvBandedGridView view = Shown(new AdvBandedGridView());
			foreach(string name in new[] { "A", "B", "C" }) view.Columns.AddField(name);
			GridBand b1 = view.Bands.Add(new GridBand()), b2 = view.Bands.Add(new GridBand());
			b1.Columns.Add(view.Columns["A"]);
			b1.Columns.Add(view.Columns["B"]);
			b2.Columns.Add(view.Columns["C"]);
			AdvBandedGridHandler handler = (AdvBandedGridHandler)view.Handler;
			// The advanced banded handler navigates with the banded row navigator and drags with a
			// manager bound to this view.
			Assert.IsType<BandedGridRegularRowNavigator>(handler.RowNavigator);
			AdvBandedGridDragManager drag = Assert.IsType<AdvBandedGridDragManager>(handler.DragManager);
			Assert.Same(view, drag.View);
			view.FocusedColumn = view.Columns["A"];
			// Ctrl+Right from A jumps to the first column of the next band, C. At the last band a
			// second press is not handled and returns false.
			Assert.True(handler.OnKeyDown(new KeyEventArgs(Keys.Control | Keys.Right)));
			Assert.Equal("C", view.FocusedColumn.FieldName);
			Assert.False(handler.OnKeyDown(new KeyEventArgs(Keys.Control | Keys.Right)));
			Point target = view.ViewInfo.GetColumnBounds(view.Columns["C"]).Location + new Size(5, 5);
			drag.StartDrag(view.Columns["A"]);
			drag.EndDrag(target);
			// Without AllowChangeColumnParent, dropping A onto C in another band leaves both bands
			// unchanged.
			Assert.Equal(2, b1.Columns.Count);
			view.OptionsCustomization.AllowChangeColumnParent = true;
			drag.StartDrag(view.Columns["A"]);
			drag.EndDrag(target);
			// With the option on, A moves into the second band ahead of C, and the handler ends in
			// its default state.
			Assert.Equal(new[] { "A", "C" }, b2.Columns.Select(c => c.FieldName));
			Assert.True(view.IsDefaultState);
		}
	}
}
