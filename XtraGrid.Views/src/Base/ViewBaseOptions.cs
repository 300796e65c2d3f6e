/*
 * Base for view option groups; exposes the inherited change event and serialization check to code
 * inside this assembly.
 */
namespace DevExpress.XtraGrid.Views.Base {
	using System.ComponentModel;
	using DevExpress.Utils.Serializing;
	using DevExpress.Utils.Controls;
	using DevExpress.XtraGrid.Views.Grid;

	public class ViewBaseOptions : BaseOptions {
		public ViewBaseOptions() : base() {
		}

		/// <summary>
		/// Redirects subscriptions to the base ChangedCore event.
		/// </summary>
		internal new event BaseOptionChangedEventHandler Changed { add { base.ChangedCore += value; } remove { base.ChangedCore -= value; } }

		protected internal bool ShouldSerializeCore(System.ComponentModel.IComponent owner) {
			return ShouldSerialize(owner);
		}
	}
}
