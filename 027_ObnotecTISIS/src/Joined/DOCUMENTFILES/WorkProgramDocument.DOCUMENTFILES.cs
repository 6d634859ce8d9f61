// The helpers the work program document's open, save and rename paths call: file
// existence and move, the naming of a document (its title follows its file name), and the
// localization keys of its file type for the file dialogs.
using System;
using System.IO;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.TISIS.Document
{
    public partial class WorkProgramDocument
    {
        /// <summary>
        /// Within the work program document, MainViewModel is the view model of the program it
        /// loaded (the base's main program view model), not the application's view model.
        /// </summary>
        private new Obnotec.TISIS.Document.ViewModel.ProgramViewModel MainViewModel
        {
            get { return MainProgramViewModel; }
            set { MainProgramViewModel = value; }
        }

        /// <summary>The application's view model (<see cref="DocumentBase.MainViewModel"/>).</summary>
        public Obnotec.TISIS.MainViewModel ApplicationViewModel
        {
            get { return base.MainViewModel; }
            set { base.MainViewModel = value; }
        }

        /// <summary>Names the document after the file (empty: unnamed); its title follows FileName.</summary>
        private static void NameAndUpdateTitle(DocumentBase _Document, string _FileName)
        {
            _Document.FileName = _FileName;
        }

        /// <summary>The ISO writer (generator) of a part file or of a machine type.</summary>
        private static class GeneratorFactory
        {
            public static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase GetGenerator(Obnotec.DNCLib.Part.Data.PartFile _File)
            {
                return Obnotec.DNCLib.Part.ISO.Writer.DNCWriterFactory.GetWriterForFile(_File);
            }

            public static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase GetGenerator(EnumMachineType _MachineType)
            {
                return Obnotec.DNCLib.Part.ISO.Writer.DNCWriterFactory.GetWriterForMachineType(_MachineType);
            }
        }

        private static class FileHelper
        {
            public static bool IsFileExisting(string _FileName)
            {
                return !string.IsNullOrEmpty(_FileName) && System.IO.File.Exists(_FileName);
            }

            /// <summary>Moves the file; an existing target is replaced.</summary>
            public static void MoveFile(string _Source, string _Target)
            {
                System.IO.File.Move(_Source, _Target, true);
            }
        }

        private static class ProgramFileType
        {
            public const string WORK_PROGRAM = "WORK_PROGRAM";
            public const string WORK_PROGRAM_FILTER = "WORK_PROGRAM_FILTER";
        }
        /// <summary>The ISO parser of a machine type, and the machine type an ISO text is written for.</summary>
        private static class PartParserFactory
        {
            public static DNCParserBase GetParser(EnumMachineType _MachineType)
            {
                return DNCParserFactory.GetParserForMachineType(_MachineType);
            }

            public static EnumMachineType GetMachineType(string _Content)
            {
                return DNCParserBase.GetMachineTypeFromContent(_Content);
            }
        }
    }

    /// <summary>
    /// Notifications a work program document sends about itself: created, added to the open
    /// documents, its tab closed. Listeners subscribe to the events; the sender is the document.
    /// </summary>
    public static class NotificationCommand
    {
        public static event EventHandler DocumentCreated;
        public static event EventHandler DocumentAdded;
        public static event EventHandler TabItemClosed;

        public static void RaiseDocumentCreated(DocumentBase _Document)
        {
            DocumentCreated?.Invoke(_Document, EventArgs.Empty);
        }

        public static void RaiseAddDocument(DocumentBase _Document)
        {
            DocumentAdded?.Invoke(_Document, EventArgs.Empty);
        }

        public static void RaiseTabItemClosed(DocumentBase _Document)
        {
            TabItemClosed?.Invoke(_Document, EventArgs.Empty);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>What the work program document calls generating: the writer's ISO text of a program.</summary>
    internal static class WorkProgramGeneratorExtensions
    {
        extension(Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase _Writer)
        {
            public string Generate(Obnotec.DNCLib.Part.Data.PartFile _File, Obnotec.DNCLib.Part.Data.Program _Program)
            {
                return _Writer.WriteToString(_File, _Program);
            }

            public void GenerateToFile(Obnotec.DNCLib.Part.Data.PartFile _File, Obnotec.DNCLib.Part.Data.Program _Program, string _FileName)
            {
                _Writer.WriteToFile(_File, _Program, _FileName);
            }
        }
    }
}
