/*
 * Turns clicks on bricks with a non-empty ID into the ChangeClickBrick event, passing the clicked
 * brick as sender.
 */
using System;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;

namespace DevExpress.XtraPrinting.Demos.HierarchicalReport {
	public class MyPrintControl: PrintControl {
		public event EventHandler ChangeClickBrick;

		public MyPrintControl() {
			this.BrickClick += new BrickEventHandler(MyBrickClick);
		}

		protected override void Dispose(bool disposing) {
			// A new delegate for the same method still unsubscribes, because delegates compare
			// equal by target and method.
			this.BrickClick -= new BrickEventHandler(MyBrickClick);
			base.Dispose(disposing);
		}

		private void MyBrickClick(object sender, BrickEventArgs e) {
			if (e.Brick == null) return;
			if (e.Brick.ID != "") {
				// A local copy keeps the null check and the call on the same handler list.
				EventHandler handler = ChangeClickBrick;
				if (handler != null)
					handler(e.Brick, e);
			}
		}
	}
}
