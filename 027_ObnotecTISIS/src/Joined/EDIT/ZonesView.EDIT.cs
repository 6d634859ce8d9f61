// The zone catalog view creates its zones view with this start option.
namespace Obnotec.TISIS.Views.ZoneView
{
    public partial class ZonesView
    {
        /// <summary>False when the view is created before it has a document to refresh from.</summary>
        public bool RefreshOnStart { get; set; } = true;
    }
}
