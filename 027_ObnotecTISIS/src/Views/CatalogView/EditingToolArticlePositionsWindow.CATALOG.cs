using System.Linq;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Views.DocumentView.Article;

namespace Obnotec.TISIS.Views.CatalogView
{
    public partial class EditingToolArticlePositionsWindow
    {
        /// <summary>
        /// The name under which the catalog view gives the window the position to edit (SelectedPosition).
        /// </summary>
        public Position Position
        {
            get { return SelectedPosition; }
            set { SelectedPosition = value; }
        }

        /// <summary>
        /// Whether the edit was confirmed; Escape sets it to false.
        /// </summary>
        public bool Result { get; set; }

        public MainViewModel MainViewModel { get; set; }

        /// <summary>
        /// Takes the catalog document of the main view model's selected catalog view (else the last
        /// opened catalog) when none was given, then records the undo baseline (InitializeUndoRedo).
        /// </summary>
        public void Initialize()
        {
            if (Document == null && MainViewModel != null)
            {
                Document = (MainViewModel.SelectedView as CatalogDocumentView)?.Document
                           ?? MainViewModel.Documents?.OfType<ArticleCatalogDocument>().LastOrDefault();
            }
            if (Document != null)
            {
                InitializeUndoRedo();
            }
        }
    }
}
