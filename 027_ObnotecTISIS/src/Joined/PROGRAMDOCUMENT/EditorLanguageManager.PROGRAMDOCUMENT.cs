// The machine of the document's file and the language/editor configuration the program
// document's assistant window and assistants are set up with (ProgramDocumentBase.ISOAssistants.cs): the language is
// the one of the database's main machine of the file's machine type.
using Obnotec.DNCLib;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.Document
{
    /// <summary>The editor configuration for a machine type and grammar file.</summary>
    public class EditorConfiguration
    {
        public EditorConfiguration(EnumMachineType _MachineType, string _GrammarFile)
        {
            MachineType = _MachineType;
            GrammarFile = _GrammarFile;
        }

        public EnumMachineType MachineType { get; private set; }

        public string GrammarFile { get; private set; }
    }

    /// <summary>The machine types of the files.</summary>
    public static class FileManager
    {
        /// <summary>The machine type of a file machine (the file machine is its machine type).</summary>
        public static EnumMachineType GetMachineTypeForFileMachine(EnumMachineType _FileMachine)
        {
            return _FileMachine;
        }
    }

    /// <summary>Gives the languages and editor configurations of the machine types.</summary>
    public sealed class EditorLanguageManager
    {
        private static readonly EditorLanguageManager s_Instance = new EditorLanguageManager();

        public static EditorLanguageManager Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The language of the database's main machine of the type (null when there is none).</summary>
        public static ILanguage GetLanguageForFileMachine(EnumMachineType _FileMachine)
        {
            MachineBase machine = DatabaseManager.GetMachine(_FileMachine) as MachineBase;
            return machine != null ? machine.Language : null;
        }

        /// <summary>The editor configuration of a machine type with a grammar file.</summary>
        public EditorConfiguration GetEditorConfigurationFor(EnumMachineType _MachineType, string _GrammarFile)
        {
            return new EditorConfiguration(_MachineType, _GrammarFile);
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The machine of the document's file (its machine type).</summary>
        public EnumMachineType FileMachine
        {
            get { return this.MachineType; }
        }

        /// <summary>The editor configuration the document's editors use.</summary>
        public EditorConfiguration EditorConfiguration { get; private set; }

        /// <summary>Gives the document an editor configuration.</summary>
        protected static void ChangeEditorConfiguration(ProgramDocumentBase _Document, EditorConfiguration _Configuration)
        {
            _Document.EditorConfiguration = _Configuration;
            _Document.OnPropertyChanged("EditorConfiguration");
        }
    }
}
