/*
 * Defines a navigation bar view built on the Explorer Bar view registration, keeping the inherited
 * default styles and naming itself after its class.
 */
using DevExpress.Utils;
using DevExpress.Utils.Paint;
using DevExpress.Utils.Drawing;
using DevExpress.XtraNavBar.Paint;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraNavBar.Internal;

namespace DevExpress.XtraNavBar
{
    public class MyView1: ExplorerBarViewInfoRegistrator
    {
        public override StyleDefaults[] GetDefaultStyles()
        {
            return baseDefaultStyles;
        }

        public override string ViewName
        {
            // nameof gives "MyView1", so renaming the class also changes this view name.
            get { return nameof(MyView1); }
        }
    }
}
