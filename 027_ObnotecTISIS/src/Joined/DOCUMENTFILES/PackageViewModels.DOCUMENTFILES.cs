// What the article catalog document calls on the support package views: the
// package view model shown (its packages and magazine layout), the package tools linked again to
// a reloaded catalog, and the compare dialog given the file to compare.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Views.DocumentView.Article;

namespace Obnotec.TISIS.Package.ViewModel
{
    /// <summary>Magazine layouts of a support package view.</summary>
    public enum ID
    {
        GrinderMagazine
    }

    /// <summary>The support packages shown by the package view and the layout of its magazine.</summary>
    public class SupportPackageViewModel
    {
        private static SupportPackageViewModel s_Current = new SupportPackageViewModel();

        /// <summary>The package view model of the package view shown.</summary>
        public static SupportPackageViewModel CurrentPackageViewModel
        {
            get { return s_Current; }
            set { s_Current = value ?? new SupportPackageViewModel(); }
        }

        /// <summary>The support packages of the view.</summary>
        public ObservableCollection<SupportPackage> SupportPackages { get; } = new ObservableCollection<SupportPackage>();

        /// <summary>Layout of the magazine shown (null while none is chosen).</summary>
        public ID? LayoutMagazine { get; set; }

        /// <summary>
        /// The tools of the open article catalogs read from the file are linked again to the support
        /// package positions (<see cref="ArticleCatalogDocument.SearchToolsPosition"/>).
        /// </summary>
        public void ReloadTools(string _FileName)
        {
            TISISApplication application = TISISApplication.CurrentApplication;
            if (application == null)
            {
                return;
            }
            foreach (ArticleCatalogDocument document in application.Views.OfType<CatalogDocumentView>()
                .Select(v => v.Document)
                .Where(d => d != null && d.ArticleCatalog != null && string.Equals(d.FileName, _FileName, StringComparison.OrdinalIgnoreCase))
                .Distinct())
            {
                document.SearchToolsPosition();
            }
        }
    }

    /// <summary>The package view model of the article catalog views (<see cref="SupportPackageViewModel.CurrentPackageViewModel"/>).</summary>
    public static class ArticleCatalogViewModel
    {
        public static SupportPackageViewModel CurrentPackageViewModel
        {
            get { return SupportPackageViewModel.CurrentPackageViewModel; }
        }
    }
}

namespace Obnotec.TISIS.CompareDocument
{
    /// <summary>The compare dialog of the application: the file given to compare opens the compare tool with it.</summary>
    public class CompareFileDialogBase
    {
        private static readonly CompareFileDialogBase s_Current = new CompareFileDialogBase();
        private string m_FileToCompare;

        public static CompareFileDialogBase CurrentCompareDialog
        {
            get { return s_Current; }
        }

        /// <summary>The file to compare; setting it opens the compare tool with the file (<see cref="MainWindow.CompareFileDialog"/>).</summary>
        public string FileToCompare
        {
            get { return m_FileToCompare; }
            set
            {
                m_FileToCompare = value;
                MainWindow window = Application.Current == null ? null : Application.Current.MainWindow as MainWindow;
                if (window != null)
                {
                    window.CompareFileDialog(value);
                }
            }
        }
    }
}
