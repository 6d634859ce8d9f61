using System.Windows.Controls;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// The display modes of the tools screen (IsLiteView, ApplyLiteViewVisibility).
    /// </summary>
    public enum ViewModeStyle
    {
        Advanced,
        Lite
    }

    public partial class ToolsMainView
    {
        /// <summary>The named elements InitializeComponent creates: the view itself and its tab control.</summary>
        internal ToolsMainView rootView;
        internal TabControl mainTabControl;

        /// <summary>The filter panel, shown only when tool swapping is allowed (collapsed until then).</summary>
        internal StackPanel spFilters = new StackPanel { Visibility = System.Windows.Visibility.Collapsed };

        private ToolCatalog m_ToolsCatalog;

        /// <summary>
        /// The catalog of the selected article, whose articles are moved earlier and later
        /// (MoveArticleEarlier reads it as SelectedToolCatalog) and sorted by position.
        /// </summary>
        public ToolCatalog ToolsCatalog
        {
            get { return m_ToolsCatalog; }
            set
            {
                m_ToolsCatalog = value;
                OnPropertyChanged(nameof(ToolsCatalog));
                OnPropertyChanged(nameof(SelectedToolCatalog));
            }
        }

        public ToolCatalog SelectedToolCatalog
        {
            get { return ToolsCatalog; }
            set { ToolsCatalog = value; }
        }

        /// <summary>The name under which the view's older part raises a property change (OnPropertyChanged).</summary>
        private void RaisePropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }

        private ViewModeStyle m_ViewModeStyle;

        public ViewModeStyle ViewModeStyle
        {
            get { return m_ViewModeStyle; }
            set
            {
                m_ViewModeStyle = value;
                OnPropertyChanged(nameof(ViewModeStyle));
                OnPropertyChanged(nameof(IsLiteView));
            }
        }
    }
}
