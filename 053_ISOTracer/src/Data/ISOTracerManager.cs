/*
 * A single shared entry point for the modal file pickers used to open, save, import and choose
 * backgrounds. The instance is created on first access to Instance. Each method shows a dialog and
 * reports the choice through an out path: it returns true with the selected name when the dialog
 * returns true, and false otherwise.
 */
using Microsoft.Win32;
using ISOTracer.Data.Background;
using ISOTracer.Utilities;
using ISOTracer.Windows;

namespace ISOTracer.Data
{
    /// <summary>
    /// ISOTracer.Data.ISOTracerManager
    /// </summary>
    public sealed class ISOTracerManager
    {
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static ISOTracerManager s_Instance;

        /// <summary>
        /// Constructor
        /// </summary>
        private ISOTracerManager()
        {
        }

        /// <summary>
        /// Gets the instance
        /// </summary>
        public static ISOTracerManager Instance
        {
            get
            {
                // Created lazily on the first call, with no locking.
                if (s_Instance == null)
                    s_Instance = new ISOTracerManager();

                return s_Instance;
            }
        }

        public bool OpenFile(out string _FilePath)
        {
            var _OpenFileDialog = new OpenFileDialog();
            _OpenFileDialog.Multiselect = false;
            _OpenFileDialog.Filter = "ISO Creator file | *.tifx";
            // ShowDialog returns a nullable bool, so a null result is treated as a cancel, just
            // like false.
            var _ShowDialog = _OpenFileDialog.ShowDialog();
            if (_ShowDialog == true)
            {
                _FilePath = _OpenFileDialog.FileName;
                return true;
            }

            _FilePath = null;
            return false;
        }

        public bool SaveAs(out string _FilePath)
        {
            var _OpenFileDialog = new SaveFileDialog();
            // Uses the same *.tifx filter as OpenFile.
            _OpenFileDialog.Filter = "ISO Creator file | *.tifx";
            var _ShowDialog = _OpenFileDialog.ShowDialog();
            if (_ShowDialog == true)
            {
                _FilePath = _OpenFileDialog.FileName;
                return true;
            }

            _FilePath = null;
            return false;
        }

      

       

        public bool ImportFileViewer(out string _FilePath)
        {
            // No filter is set, so any file can be chosen.
            var _OpenFileDialog = new OpenFileDialog();
            _OpenFileDialog.Multiselect = false;
            var _ShowDialog = _OpenFileDialog.ShowDialog();
            if (_ShowDialog == true)
            {
                _FilePath = _OpenFileDialog.FileName;
                return true;
            }

            _FilePath = null;
            return false;
        }

        public bool BrowseBackground(out EnumBackgroundType _BackgroundType,
                                     out string _FilePath)
        {
            var _Dialog = new OpenFileViewerDialog();
            var _ShowDialog = _Dialog.ShowDialog();
            if (_ShowDialog == true)
            {
                // The background type is derived from the returned URLFile, and the same string is
                // handed back as the path.
                _BackgroundType = BackgroundUtilities.GetBackgroundType(_Dialog.URLFile);
                _FilePath = _Dialog.URLFile;
                return true;
            }

            // On cancel the type is Unknown and the path is an empty string rather than null,
            // unlike the other methods.
            _BackgroundType = EnumBackgroundType.Unknown;
            _FilePath = "";
            return false;
        }
    }
}
