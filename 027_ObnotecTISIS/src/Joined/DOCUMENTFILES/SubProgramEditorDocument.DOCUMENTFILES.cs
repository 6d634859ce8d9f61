// The names SubProgramEditorDocument calls: the application services under the
// name Program (resources, main view model, message form, default encoding), the file helpers
// under the name Document (read, open, save with backups), the commands it tracks, the machine
// type, the file encoding and backup folder option. Nested private, so the part-data Program
// type and the Obnotec.TISIS.Document namespace stay visible everywhere else.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Document
{
    public partial class SubProgramEditorDocument
    {
        private EnumMachineType m_MachineType;

        /// <summary>Machine type the sub-program is written for.</summary>
        public EnumMachineType MachineType
        {
            get { return m_MachineType; }
            set { m_MachineType = value; OnPropertyChanged("MachineType"); }
        }

        /// <summary>Encoding the sub-program file is written with.</summary>
        public Encoding FileEncoding
        {
            get { return Program.DefaultEncoding; }
        }

        /// <summary>True: backups go to a "Backup" folder beside the file; false: beside the file itself.</summary>
        public bool UseBackupDirectory { get; set; } = true;

        public override void CompareFile()
        {
        }

        private static class Program
        {
            public static MainViewModel MainViewModel
            {
                get { return DocumentHost.MainViewModel; }
            }

            public static Encoding DefaultEncoding
            {
                get { return Encoding.Default; }
            }

            public static CultureInfo ResourcesCulture
            {
                get { return CultureInfo.CurrentUICulture; }
            }

            public static class ResMan
            {
                /// <summary>Localized text of the key (the culture is the current UI culture the localization follows).</summary>
                public static string GetString(string _Key, CultureInfo _Culture)
                {
                    return LocalizationManager.GetString(_Key, false);
                }
            }

            public static class MessageForm
            {
                public static MessageBoxResult Show(Window _Owner, string _Text, string _Caption, MessageBoxButton _Buttons, MessageBoxImage _Image)
                {
                    return _Owner == null ? MessageBox.Show(_Text, _Caption, _Buttons, _Image) : MessageBox.Show(_Owner, _Text, _Caption, _Buttons, _Image);
                }
            }
        }

        private static partial class Document
        {
            public static string ReadFile(string _FileName)
            {
                return System.IO.File.ReadAllText(_FileName, Program.DefaultEncoding);
            }

            /// <summary>Puts the read text into the document; false when there is none.</summary>
            public static bool OpenFile(string _Text, SubProgramEditorDocument _Document)
            {
                if (_Text == null)
                {
                    return false;
                }
                _Document.IsoCode = _Text;
                return true;
            }

            /// <summary>Saves the document (to its file, or to one the user picks); false when it was not saved.</summary>
            public static bool SaveFile(SubProgramEditorDocument _Document)
            {
                return string.IsNullOrEmpty(_Document.FileName) ? _Document.SaveAs() : _Document.Save();
            }

            /// <summary>
            /// Writes the document's ISO code to the file. An existing file is first copied to a
            /// numbered backup (name.1.ext newest ... name.N.ext oldest, N = backup count).
            /// </summary>
            public static void SaveToFile(SubProgramEditorDocument _Document, string _FileName, Encoding _Encoding, int _BackupMaxNumber, bool _UseBackupDirectory)
            {
                if (_BackupMaxNumber > 0 && System.IO.File.Exists(_FileName))
                {
                    string folder = Path.GetDirectoryName(_FileName);
                    if (_UseBackupDirectory)
                    {
                        folder = Path.Combine(folder, "Backup");
                        System.IO.Directory.CreateDirectory(folder);
                    }
                    string name = Path.GetFileNameWithoutExtension(_FileName);
                    string extension = Path.GetExtension(_FileName);
                    for (int i = _BackupMaxNumber; i > 1; i--)
                    {
                        string older = Path.Combine(folder, name + "." + (i - 1) + extension);
                        if (System.IO.File.Exists(older))
                        {
                            System.IO.File.Copy(older, Path.Combine(folder, name + "." + i + extension), true);
                        }
                    }
                    System.IO.File.Copy(_FileName, Path.Combine(folder, name + ".1" + extension), true);
                }
                System.IO.File.WriteAllText(_FileName, _Document.IsoCode ?? string.Empty, _Encoding);
            }
        }

        /// <summary>Command that only marks the history modified; undo and redo change nothing.</summary>
        private sealed class EmptyCommand : DummyCommand
        {
        }

        /// <summary>Undoable change of one of this document's properties.</summary>
        private sealed class PropertyChangeCommand : PropertyCommand
        {
            public PropertyChangeCommand(object _Source, string _PropertyName, object _OldValue, object _NewValue)
                : base(_Source, _PropertyName, _OldValue, _NewValue)
            {
            }
        }
    }
}
