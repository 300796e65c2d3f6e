using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
using DevExpress.Data.Utils;
namespace DevExpress.XtraPrinting.Preview
{
#if !SL
	[System.ComponentModel.ToolboxItem(false)]
#endif
	public class PrintPreviewBarButton : ToolBarButton {
		string id;
		PrintingSystemCommand command = PrintingSystemCommand.None;

#if !SL
		[DXDescription("DevExpress.XtraPrinting.Preview.PrintPreviewBarButton,ID"), EditorBrowsable(EditorBrowsableState.Never), DefaultValue("None"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
#endif
		public string ID {
			get { return id; }
			set { 
				id = value;
				if(PSNativeMethods.LengthOf(id) != 0) {
					try {
						EnumConverter converter = new EnumConverter(typeof(PrintingSystemCommand));
						this.command = (PrintingSystemCommand)converter.ConvertFromString(id);
					} catch {}
				}
			}
		}
#if !SL
		[DXDescription("DevExpress.XtraPrinting.Preview.PrintPreviewBarButton,Command"), DefaultValue(PrintingSystemCommand.None)]
#endif
		public PrintingSystemCommand Command {
			get { return command; }
			set {
				command = value;
			}
		}
#if !SL
		[DXDescription("DevExpress.XtraPrinting.Preview.PrintPreviewBarButton,Visible")]
#endif
		public bool Visible {
			get { return base.Visible; }
			set {
				SynchCommandVisibility(value);
			}
		}
		public PrintPreviewBarButton() : base() {}
		void SynchCommandVisibility(bool visible) {
			PrintPreviewBar bar = Parent as PrintPreviewBar;
			if(bar != null && bar.PrintingSystem != null) {
				CommandVisibility commandVisibility = bar.PrintingSystem.GetCommandVisibility(command);
				if(visible)
					commandVisibility |= CommandVisibility.Toolbar;
				else {
					commandVisibility&= ~CommandVisibility.Toolbar;
				}
				bar.PrintingSystem.SetCommandVisibility(command, commandVisibility);
			}
			base.Visible = visible;
		}
		#region invisible on designer members
		internal PrintPreviewBarButton(PrintingSystemCommand command) : base() {
			this.command = command;
		}
	#endregion
	}
}
