using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.TISIS.Views.CatalogView
{
    public partial class AddingToolArticle
    {
        private bool fs_IsSelected;

        /// <summary>
        /// The name under which the catalog view fills the article to add (ToolArticle).
        /// </summary>
        public GenericToolArticle Article
        {
            get { return ToolArticle; }
            set { ToolArticle = value; }
        }

        /// <summary>
        /// The catalog view flags the one adding article that is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return fs_IsSelected; }
            set
            {
                fs_IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
    }
}
