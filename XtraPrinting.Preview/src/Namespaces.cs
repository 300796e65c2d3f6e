// PrintPreviewBarButton.cs imports this namespace but uses none of its types.
namespace DevExpress.Data.Utils {
}
