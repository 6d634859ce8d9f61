// Names the settings views and the document opening use for the main view model's declared members.
using System.Collections.ObjectModel;
using Obnotec.TISIS.Document;
namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The running application whose settings the settings views read and write: this view model.</summary>
        public MainViewModel CurrentApp
        {
            get { return this; }
        }

        /// <summary>
        /// The text of <paramref name="_Key"/> for the view <paramref name="_Scope"/> in the current
        /// language; <paramref name="_Default"/> when the language has no text for it.
        /// </summary>
        public string GetString(string _Scope, string _Key, string _Default)
        {
            string text = Obnotec.TISIS.Localization.LocalizationManager.GetLocalizedString(_Scope + "." + _Key);
            return string.IsNullOrEmpty(text) ? _Default : text;
        }

        /// <summary>The open views (the declared Views collection).</summary>
        public ObservableCollection<IView> ViewHost
        {
            get { return this.Views; }
        }

        /// <summary>The open documents (the declared Documents collection).</summary>
        public ObservableCollection<DocumentBase> DocumentHost
        {
            get { return this.Documents; }
        }
    }

    /// <summary>
    /// Reads and writes the paths the settings views let the user choose, in the settings of the
    /// given application.
    /// </summary>
    public static class ViewHelper
    {
        public static void SetTspkPath(MainViewModel _App, string _Path)
        {
            _App.Settings.General.TspkUserPath = _Path;
        }

        public static void SetUserTemplatePath(MainViewModel _App, string _Path)
        {
            _App.Settings.General.PartTemplateUserPath = _Path;
        }

        public static void SetMacroBPath(MainViewModel _App, string _Path)
        {
            _App.Settings.General.MacroBPath = _Path;
        }

        /// <summary>The external (snapshot) application: the ISO tracer executable of the external application settings.</summary>
        public static string GetSnapshotPath(MainViewModel _App)
        {
            return _App.Settings.ExternalApplicationSettings.ISOTracerExecutablePath;
        }

        public static void SetSnapshotPath(MainViewModel _App, string _Path)
        {
            _App.Settings.ExternalApplicationSettings.ISOTracerExecutablePath = _Path;
        }
    }
}
