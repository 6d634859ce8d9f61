using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using ToolSystemDisplay = Obnotec.TISIS.Database.Model.ToolSystemDisplay;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
    public partial class ImportCatalogCompareView
    {
        /// <summary>
        /// Compares the document's tools with those of a document already opened (the import window's
        /// ShowCompareView and SilentMerge with a new document): the new side is the tool articles of
        /// all its programs, in the same steps as the constructor that reads a program file.
        /// </summary>
        public ImportCatalogCompareView(ImportCatalogWindow _MainWindow, ProgramDocumentBase _Document, ProgramDocumentBase _NewDocument)
        {
            DataContext = this;
            m_MainWindow = _MainWindow;
            Document = _Document;
            FileName = _NewDocument.FileName;
            DisplayGroup = 1;
            ToolSystems = new ObservableCollection<ToolSystemDisplay>(Document.Machine.GetToolSystems());
            ToolArticleSynchronizers = new ObservableCollection<ToolArticleSynchronizer>();
            List<ToolArticle> sortedToolArticles = _NewDocument.File.Programs.SelectMany(_Program => _Program.ToolArticles).ToList();

            ToolArticleSynchronizerUtilities.ToolArticleSynchronize(Document, sortedToolArticles, ToolArticleSynchronizers, ToolSystems);
            InitializeRectangleValue();
            UpdateAllArticlePosition();

            CalculateHeightView();
            InitializeComponent();
        }

        /// <summary>
        /// Takes the chosen articles into the document as the import button does (after its
        /// confirmation), without the view being shown.
        /// </summary>
        internal void ImportCatalog()
        {
            ButtonImportCatalog_OnClick(this, new RoutedEventArgs());
        }
    }
}
