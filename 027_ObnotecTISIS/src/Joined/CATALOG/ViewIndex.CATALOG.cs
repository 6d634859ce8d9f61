// The article catalogue view's F4 shortcut asks which kind of view is the selected one
// (MainViewModel.ActiveViewIndex, EnumViewIndex) and closes the selected view (CloseMainGridView).
using Obnotec.TISIS.Views.CatalogView;

namespace Obnotec.TISIS
{
    /// <summary>The kinds of main views the shortcuts tell apart.</summary>
    public enum EnumViewIndex
    {
        Other = 0,
        ArticleCatalog = 1,
    }

    public partial class MainViewModel
    {
        /// <summary>The kind of the selected view.</summary>
        public EnumViewIndex ActiveViewIndex
        {
            get { return SelectedView is ArticleCatalogView ? EnumViewIndex.ArticleCatalog : EnumViewIndex.Other; }
        }

        /// <summary>Closes the selected main view (<see cref="CloseViewDialog"/>).</summary>
        public void CloseMainGridView()
        {
            CloseViewDialog(SelectedView);
        }
    }
}
