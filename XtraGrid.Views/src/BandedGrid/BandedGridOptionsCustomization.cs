/*
 * Holds the customization switches a banded grid view adds to the plain grid's: whether bands and
 * columns may be moved to another parent band, and whether bands appear in the customization form.
 * Each setter raises OnChanged only on a real change. Assign copies the inherited options through
 * the base class, then the three banded fields directly, inside one BeginUpdate/EndUpdate pair.
 */
using DevExpress.XtraGrid.Design;
using System.ComponentModel;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
namespace DevExpress.XtraGrid.Views.BandedGrid {
	public class BandedGridOptionsCustomization : GridOptionsCustomization {
		/// <summary>
		/// Both parent-change switches start false in the constructor, matching their
		/// DefaultValue(false) attributes; the two must be changed together.
		/// </summary>
		bool allowChangeBandParent, allowChangeColumnParent;
		bool showBandsInCustomizationForm;
		public BandedGridOptionsCustomization() {
			allowChangeBandParent = false;
			allowChangeColumnParent = false;
			showBandsInCustomizationForm = true;
		}
		[XtraSerializableProperty(), DefaultValue(false), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.BandedGridOptionsCustomization,AllowChangeBandParent")]
		public virtual bool AllowChangeBandParent {
			get { return allowChangeBandParent; }
			set {
				// Returning on an equal value means assigning the current value raises no
				// OnChanged. The old value is read before the field is written so the event args
				// carry both states, e.g. false then true.
				if(AllowChangeBandParent == value) return;
				bool oldvalue = AllowChangeBandParent;
				allowChangeBandParent = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowChangeBandParent", oldvalue, AllowChangeBandParent));
			}
		}
		[XtraSerializableProperty(), DefaultValue(false), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.BandedGridOptionsCustomization,AllowChangeColumnParent")]
		public virtual bool AllowChangeColumnParent {
			get { return allowChangeColumnParent; }
			set {
				if( AllowChangeColumnParent	== value) return;
				bool oldvalue = AllowChangeColumnParent;
				allowChangeColumnParent = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowChangeColumnParent", oldvalue, AllowChangeColumnParent));
			}
		}
		[XtraSerializableProperty(), DefaultValue(true), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.BandedGridOptionsCustomization,ShowBandsInCustomizationForm")]
		public virtual bool ShowBandsInCustomizationForm {
			get { return showBandsInCustomizationForm; }
			set {
				if(ShowBandsInCustomizationForm == value) return;
				bool oldvalue = ShowBandsInCustomizationForm;
				showBandsInCustomizationForm = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowBandsInCustomizationForm", oldvalue, ShowBandsInCustomizationForm));
			}
		}
		public override void Assign(BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				BandedGridOptionsCustomization opt = options as BandedGridOptionsCustomization;
				// When the source is only a GridOptionsCustomization, just the inherited settings
				// are copied and the three banded fields keep their values; this return still
				// passes through finally, so EndUpdate runs.
				if(opt == null) return;
				allowChangeBandParent = opt.AllowChangeBandParent;
				allowChangeColumnParent = opt.AllowChangeColumnParent;
				showBandsInCustomizationForm = opt.ShowBandsInCustomizationForm;
			}
			finally {
				EndUpdate();
			}
		}
	}
}
