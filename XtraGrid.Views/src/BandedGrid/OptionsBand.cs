/*
 * Holds seven boolean settings for a grid band: caption display, visibility in the customization
 * form, fixed width, sizing, moving, hot tracking and pressing. Each setter does nothing when the
 * value is unchanged; otherwise it stores the value and calls OnChanged with the property name,
 * the old value and the new value. Assign copies every setting from another OptionsBand inside a
 * BeginUpdate/EndUpdate bracket. ConvertToOptions and FromOptions map six of the settings to and
 * from the BandOptions flag set. ShowCaption has no flag, so neither conversion touches it.
 */
namespace DevExpress.XtraGrid.Views.BandedGrid {
	using System.ComponentModel;
	using DevExpress.Utils.Controls;
	using DevExpress.Utils.Serializing;

	public class OptionsBand : DevExpress.XtraGrid.Views.Base.ViewBaseOptions {
		/// <summary>
		/// The constructor sets all of these to true except fixedWidth, which matches each
		/// DefaultValue attribute below.
		/// </summary>
		bool allowMove, allowSize, fixedWidth, showInCustomizationForm, showCaption, allowPress, allowHotTrack;
		public OptionsBand() : base() {
			this.allowPress = this.allowHotTrack = true;
			this.showCaption = true;
			this.fixedWidth = false;
			this.showInCustomizationForm = true;
			this.allowMove = true;
			this.allowSize = true;
		}
		[DevExpress.Utils.Serializing.XtraSerializableProperty, DefaultValue(true), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.OptionsBand,ShowCaption"),]
		public bool ShowCaption {
			get { return showCaption; }
			set {
				// Setting the current value again returns here, so OnChanged is called only for a
				// real change.
				if(ShowCaption == value) return;
				bool oldValue = ShowCaption;
				showCaption = value;
				// The new value is read back through the getter after the field is stored, so the
				// event carries the old value and then the new one.
				OnChanged(new BaseOptionChangedEventArgs("ShowCaption", oldValue, ShowCaption)); 
			}
		}

		[XtraSerializableProperty, DefaultValue(true), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.OptionsBand,ShowInCustomizationForm"), ]
		public bool ShowInCustomizationForm {
			get { return showInCustomizationForm; }
			set {
				if(ShowInCustomizationForm == value) return;
				bool oldValue = ShowInCustomizationForm;
				showInCustomizationForm = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowInCustomizationForm", oldValue, ShowInCustomizationForm)); 
			}
		}

		[XtraSerializableProperty, DefaultValue(false), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.OptionsBand,FixedWidth"),]
		public bool FixedWidth {
			get { return fixedWidth; }
			set {
				if(FixedWidth == value) return;
				bool oldValue = FixedWidth;
				fixedWidth = value;
				OnChanged(new BaseOptionChangedEventArgs("FixedWidth", oldValue, FixedWidth)); 
			}
		}

		[XtraSerializableProperty, DefaultValue(true), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.OptionsBand,AllowSize"),]
		public bool AllowSize {
			get { return allowSize; }
			set {
				if(AllowSize == value) return;
				bool oldValue = AllowSize;
				allowSize = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowSize", oldValue, AllowSize)); 
			}
		}

		[XtraSerializableProperty, DefaultValue(true), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.OptionsBand,AllowMove"),]
		public bool AllowMove {
			get { return allowMove; }
			set {
				if(AllowMove == value) return;
				bool oldValue = AllowMove;
				allowMove = value;
				OnChanged(new BaseOptionChangedEventArgs("AllowMove", oldValue, AllowMove)); 
			}
		}

        [XtraSerializableProperty, DefaultValue(true), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.OptionsBand,AllowHotTrack"),]
        public bool AllowHotTrack {
			get { return allowHotTrack; }
			set {
				if(AllowHotTrack == value) return;
				bool oldValue = AllowHotTrack;
				allowHotTrack = value;
                OnChanged(new BaseOptionChangedEventArgs("AllowHotTrack", oldValue, AllowHotTrack));
			}
		}
		[XtraSerializableProperty, DefaultValue(true), DXDescription("DevExpress.XtraGrid.Views.BandedGrid.OptionsBand,AllowPress"),]
		public bool AllowPress {
			get { return allowPress; }
			set {
				if(AllowPress == value) return;
				bool oldValue = AllowPress;
				allowPress = value;
                OnChanged(new BaseOptionChangedEventArgs("AllowPress", oldValue, AllowPress));
			}
		}

		/// <summary>
		/// base.Assign runs first, so the shared view options are copied even when the argument is
		/// not an OptionsBand. In that case only those shared options change, and the early return
		/// still reaches EndUpdate through finally. The band fields are written directly rather
		/// than through the setters, so this method raises no per-property OnChanged calls.
		/// </summary>
		public override void Assign(DevExpress.Utils.Controls.BaseOptions options) {
			BeginUpdate();
			try {
				base.Assign(options);
				OptionsBand opt = options as OptionsBand;
				if(opt == null) return;
				showCaption = opt.ShowCaption;
				allowMove = opt.AllowMove;
				allowSize = opt.AllowSize;
				fixedWidth = opt.FixedWidth;
				showInCustomizationForm = opt.ShowInCustomizationForm;
				allowPress = opt.AllowPress;
				allowHotTrack = opt.AllowHotTrack;
			}
			finally {
				EndUpdate();
			}
		}

		/// <summary>
		/// Opens a second update bracket around Assign, which opens and closes its own bracket. The
		/// outer bracket is then closed with CancelUpdate, not EndUpdate as in Assign.
		/// </summary>
		internal void AssignInternal(DevExpress.Utils.Controls.BaseOptions options) {
			BeginUpdate();
			try {
				Assign(options);
			}
			finally {
				CancelUpdate();
			}
		}

		/// <summary>
		/// Starts from None and adds one flag for each enabled setting. With the constructor
		/// defaults the result is CanMoved, CanResized, CanPressed, CanHotTracked and
		/// ShowInCustomizationForm, without FixedWidth.
		/// </summary>
		internal BandOptions ConvertToOptions() {
			BandOptions res = BandOptions.None;
			if(AllowMove) res |= BandOptions.CanMoved;
			if(AllowSize) res |= BandOptions.CanResized;
			if(AllowPress) res |= BandOptions.CanPressed;
			if(AllowHotTrack) res |= BandOptions.CanHotTracked;
			if(FixedWidth) res |= BandOptions.FixedWidth;
			if(ShowInCustomizationForm) res |= BandOptions.ShowInCustomizationForm;
			return res;
		}
		/// <summary>
		/// Any flag that is absent sets its property to false. For example, CanMoved alone gives
		/// AllowMove true and the other five false. The values go through the setters, so each real
		/// change calls OnChanged inside the update bracket.
		/// </summary>
		internal void FromOptions(BandOptions options) {
			BeginUpdate();
			try {
				AllowMove = (options & BandOptions.CanMoved) != 0;
				AllowHotTrack = (options & BandOptions.CanHotTracked) != 0;
				AllowPress = (options & BandOptions.CanPressed) != 0;
				AllowSize = (options & BandOptions.CanResized) != 0;
				FixedWidth = (options & BandOptions.FixedWidth) != 0;
				ShowInCustomizationForm = (options & BandOptions.ShowInCustomizationForm) != 0;
			}
			finally {
				EndUpdate();
			}
		}
	}
}
