// The document views set a sub-view's expanded state through IView, which
// declares IsChildExpanded read-only (CatalogDocumentView creates its catalog sub-view collapsed).
// The state is set on the views whose class gives IsChildExpanded a setter; a view whose class
// has none (its state is fixed) keeps it.
using System.Reflection;

namespace Obnotec.TISIS
{
    internal static class ViewExpansionExtensions
    {
        /// <summary>Sets the view's IsChildExpanded when the view's class can set it.</summary>
        public static void SetChildExpanded(this IView _View, bool _IsChildExpanded)
        {
            if (_View == null)
                return;
            PropertyInfo lProperty = _View.GetType().GetProperty(nameof(IView.IsChildExpanded), BindingFlags.Instance | BindingFlags.Public);
            if (lProperty != null && lProperty.CanWrite)
                lProperty.SetValue(_View, _IsChildExpanded);
        }
    }
}
