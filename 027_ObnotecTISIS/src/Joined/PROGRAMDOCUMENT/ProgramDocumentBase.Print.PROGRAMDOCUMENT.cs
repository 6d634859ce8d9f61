// The names the print dialog, the program retrieval and the comparison of
// ProgramDocumentBase.ShowPrintDialog.cs use (the directory of an activity, the printer manager, the machine program
// name and its retrieval, the activation check), and the channel result's interpreter results and synchro
// steps the ISO plot reads (ProgramDocumentBase.RunIsoAnalysis.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Obnotec.TISIS.ISOAnalyzer;

using Obnotec.TISIS.Services.Focas;

namespace Obnotec.TISIS.Document
{
    /// <summary>The activities whose output goes to a directory of their own.</summary>
    public enum EnumActivity
    {
        Print,
    }

    public static class FilePathActivityExtensions
    {
        extension(string _FilePath)
        {
            /// <summary>The directory the activity's output of the file goes to: the file's own directory.</summary>
            public string GetDirectoryActivity(EnumActivity _Activity)
            {
                return string.IsNullOrEmpty(_FilePath) ? null : Path.GetDirectoryName(_FilePath);
            }
        }
    }

    /// <summary>The printer state of the program prints.</summary>
    public sealed class TISISProgramPrinterManager
    {
        private static readonly TISISProgramPrinterManager s_Instance = new TISISProgramPrinterManager();

        public static TISISProgramPrinterManager Instance
        {
            get { return s_Instance; }
        }

        /// <summary>Whether program prints go to the printer.</summary>
        public bool ActivePrinter { get; set; }
    }

    /// <summary>Gives a machine program name its extension.</summary>
    public static class AddProgramExtension
    {
        /// <summary>The name with ".extension" appended (unchanged when it already ends with it).</summary>
        public static string Invoke(string _ProgramName, string _Extension)
        {
            if (string.IsNullOrEmpty(_ProgramName) || string.IsNullOrEmpty(_Extension))
                return _ProgramName;
            string suffix = "." + _Extension;
            return _ProgramName.EndsWith(suffix, StringComparison.OrdinalIgnoreCase) ? _ProgramName : _ProgramName + suffix;
        }
    }

    /// <summary>An item the editor shows (its name is set by the editor).</summary>
    public class EditorItemSource
    {
        public string Name { get; set; }
    }

    /// <summary>The items the program editor shows.</summary>
    public static class EditorItemSources
    {
        private static readonly EditorItemSource s_ProgramNumber = new EditorItemSource();

        /// <summary>The program number item (its name is the program number shown).</summary>
        public static EditorItemSource ProgramNumber
        {
            get { return s_ProgramNumber; }
        }
    }

    /// <summary>Retrieves programs from the machine.</summary>
    public static class ActivationProgramManager
    {
        /// <summary>
        /// The file the machine program is retrieved to (beside the temporary files). When _Retrieve is set,
        /// the program is read from the local NC controller and written there (an existing file is kept
        /// unless _Overwrite); the task gives the path, or null without a controller.
        /// </summary>
        public static Task<string> GetPath(DocumentProgram _Program, bool _Retrieve, bool _Overwrite, string _MachineProgram)
        {
            string path = Path.Combine(Path.GetTempPath(), _MachineProgram ?? string.Empty);
            if (!_Retrieve || string.IsNullOrEmpty(_MachineProgram))
                return Task.FromResult(path);
            if (!_Overwrite && File.Exists(path))
                return Task.FromResult(path);

            MainViewModel mainViewModel = MainViewModel.Instance;
            NCControllerService service = mainViewModel != null ? mainViewModel.Services.OfType<NCControllerService>().FirstOrDefault() : null;
            if (service == null || service.LocalController == null)
                return Task.FromResult<string>(null);

            Task<string> read = service.LocalController.GetProgramFromNCAsync(_MachineProgram);
            Task<string> written = read.ContinueWith(t =>
            {
                File.WriteAllText(path, t.Result ?? string.Empty);
                return path;
            }, TaskContinuationOptions.OnlyOnRanToCompletion);
            read.Start();
            return written;
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Whether the program is compared with the machine's: only an activated document's program.</summary>
        protected bool ActivationComparison(DocumentProgram _Program)
        {
            return _Program != null && this.IsActivated;
        }
    }

    public static class ChannelResultPlotExtensions
    {
        extension(ISOAnalyzerChannelResult _ChannelResult)
        {
            /// <summary>The interpreter results of the channel (<see cref="ISOAnalyzerChannelResult.Results"/>).</summary>
            public List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> InterpreterResult => _ChannelResult.Results;

            /// <summary>The synchronised steps of the channel (<see cref="ISOAnalyzerChannelResult.IsoSynchroSteps"/>).</summary>
            public List<Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep> SynchroSteps => _ChannelResult.IsoSynchroSteps;
        }
    }
}

namespace Obnotec.TISIS.Printing
{
    /// <summary>The print contents the team shares for program prints (they start as a new print configuration's).</summary>
    public static class Team
    {
        private static PrintConfigurationContent s_Content = new PrintConfiguration().Content;

        /// <summary>The shared print contents.</summary>
        public static PrintConfigurationContent Content
        {
            get { return s_Content; }
            set { s_Content = value; }
        }
    }
}
