/*
 * Holds a new tool article plus a flag saying whether adding it is enabled, and raises
 * PropertyChanged whenever either is replaced so bound views update. The flag starts true only
 * when the configured computer mode is "Planning".
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.TISIS.Views.CatalogView
{
    using Settings = Obnotec.TISIS.Properties.Settings;
    public partial class AddingToolArticle : INotifyPropertyChanged
    {
        private GenericToolArticle fs_ToolArticle;
        private bool fs_AddToolArticle;

        public AddingToolArticle()
        {
            ToolArticle = new GenericToolArticle();
            // Exact, case-sensitive match, so any other mode value, including a differently cased
            // "planning", leaves adding disabled.
            AddToolArticle = (Settings.Default.ComputerMode == "Planning") ? true : false;
        }
        public GenericToolArticle ToolArticle
        {
            get { return fs_ToolArticle; }
            set
            {
                fs_ToolArticle = value;
                OnPropertyChanged("ToolArticle");
            }
        }
        public bool AddToolArticle
        {
            get { return fs_AddToolArticle; }
            set
            {
                fs_AddToolArticle = value;
                OnPropertyChanged("AddToolArticle");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler to a local first means the null check and the call see the same
            // delegate, even if a subscriber detaches in between.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
