// The names the raw ISO editor document calls on its load and save paths: the
// saved mark, the first ISO code of the loaded text, the load time (ChokInit), the file size and
// its message box. Nested helpers are private, so System.IO and the WPF names stay untouched
// elsewhere.
using System;
using System.IO;
using System.Windows;

namespace Obnotec.TISIS.Document
{
    public partial class RawISOEditorDocument
    {
        /// <summary>Time the document's content was last loaded (template, file or supplied content).</summary>
        public DateTime ChokInit { get; private set; }

        /// <summary>Marks the current content as saved: the document no longer reads as modified.</summary>
        private void MarkAsSaved()
        {
            m_CommandManager.ResetModified();
        }

        /// <summary>The first ISO code line of the text (the first line that is not blank), trimmed; empty when there is none.</summary>
        private static string GetFirstISOCodeFromContent(string _Content)
        {
            if (string.IsNullOrEmpty(_Content))
            {
                return string.Empty;
            }

            using (StringReader reader = new StringReader(_Content))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        return line.Trim();
                    }
                }
            }

            return string.Empty;
        }

        private static class FileSystem
        {
            /// <summary>Size of the file in bytes.</summary>
            public static long FileSize(string _FileName)
            {
                return new FileInfo(_FileName).Length;
            }
        }

        private static class RawMessageBox
        {
            public static MessageBoxResult Show(Window _Owner, string _Text, string _Caption, MessageBoxButton _Buttons, MessageBoxImage _Image)
            {
                return _Owner == null ? MessageBox.Show(_Text, _Caption, _Buttons, _Image) : MessageBox.Show(_Owner, _Text, _Caption, _Buttons, _Image);
            }

            public static MessageBoxResult Show(string _Text, string _Caption, MessageBoxButton _Buttons, MessageBoxImage _Image)
            {
                Window l_Owner = Application.Current == null ? null : Application.Current.MainWindow;
                return Show(l_Owner, _Text, _Caption, _Buttons, _Image);
            }
        }
    }
}
