// Stand-in for the component framework's drawing states of painted elements.
namespace DevExpress.Utils.Drawing {
	public enum ObjectState { Normal, Hot, Pressed, Selected }
}
