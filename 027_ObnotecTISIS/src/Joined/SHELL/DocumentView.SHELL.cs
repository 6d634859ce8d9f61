using System.ComponentModel;

namespace Obnotec.TISIS.Views.DocumentView
{
    /// <summary>
    /// The physical support display of a document view (MainViewModel.UpdateAngleField/UpdateToolsView):
    /// it is told to show the current spindle angle, to reload the document's tools and to follow a
    /// change of the tool/article sort; bound displays refresh on its notifications.
    /// </summary>
    public class PhysicalSupportView : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public PhysicalSupportView(DocumentView _Owner)
        {
            Owner = _Owner;
        }

        /// <summary>The document view the display belongs to.</summary>
        public DocumentView Owner { get; private set; }

        /// <summary>Number of reloads of the document's tools (a bound display reloads on its change).</summary>
        public int ToolsVersion { get; private set; }

        public void SetSpindleAngle()
        {
            OnPropertyChanged("SpindleAngle");
        }

        public void ReloadDocumentTool()
        {
            ToolsVersion++;
            OnPropertyChanged(nameof(ToolsVersion));
        }

        public void ToolArticleSortChange()
        {
            OnPropertyChanged("ToolArticleSort");
        }

        protected void OnPropertyChanged(string _PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }

    public partial class DocumentView
    {
        /// <summary>The view's physical support display; null while none is shown.</summary>
        public PhysicalSupportView PhysicalSupportView { get; set; }

        /// <summary>
        /// A tab for the document. The placement (bounds, secondary monitor) the openings pass is that of
        /// a window; a tab of the main window takes the main window's place, so it is not used.
        /// </summary>
        public DocumentView(Obnotec.TISIS.Document.ProgramDocumentBase _Document, System.Windows.Rect _Bounds, bool _OpenOnSecondaryMonitor) : this(_Document)
        {
        }

        /// <summary>The main view model managing the tab (MainViewModel).</summary>
        public MainViewModel ViewManager
        {
            get { return MainViewModel; }
            set { MainViewModel = value; }
        }

        /// <summary>The edition view of the tab (EditionMainView).</summary>
        public Obnotec.TISIS.Views.EditionView.EditionMainView EditionView
        {
            get { return EditionMainView; }
        }

        /// <summary>The succession view of the tab (the part variable view's SuccessionMainView).</summary>
        public Obnotec.TISIS.Views.SuccessionView.SuccessionMainView SuccessionView
        {
            get { return PartVariableMainView == null ? null : PartVariableMainView.SuccessionMainView; }
        }
    }
}
