// What the table generation of a document (DocumentGenerator) calls: the
// document's active generator, the generator model holding the corrector table shared by the
// compiles, the output container written to the PTO file, the message dialog, the monitoring log,
// the virtual-tool skip dialog and the hidden texts and event ids it reads (throwing readers).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.EventLogger;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ProgramingError;
using TISIS.Generator.Data;

namespace Obnotec.TISIS.Document
{
    /// <summary>The generator a document generates its tables with.</summary>
    public enum GeneratorActifEnum
    {
        ActifPCSTool = 0
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The active generator of the document (the PCS tool generator).</summary>
        public GeneratorActifEnum GeneratorActif { get; set; } = GeneratorActifEnum.ActifPCSTool;

        /// <summary>Output of the ISO analysis of the document's main program.</summary>
        public ISOAnalyzerOutput ISOAnalyzerResult
        {
            get { return MainProgramViewModel?.IsoAnalyzerOutputs; }
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>
    /// State of a table generation: the corrector table the programs are compiled into, one per
    /// generation (cleared by <see cref="Reset"/>).
    /// </summary>
    public sealed class GeneratorModel
    {
        private static readonly GeneratorModel s_Instance = new GeneratorModel();

        private readonly Dictionary<int, Dictionary<int, List<CorrectorInformation>>> m_CorrectorInformation =
            new Dictionary<int, Dictionary<int, List<CorrectorInformation>>>();

        private GeneratorModel()
        {
        }

        public static GeneratorModel Instance
        {
            get { return s_Instance; }
        }

        /// <summary>A new generation starts: the corrector table is emptied.</summary>
        public void Reset()
        {
            m_CorrectorInformation.Clear();
        }

        /// <summary>The corrector table of the generation (by channel, then by corrector number).</summary>
        public Dictionary<int, Dictionary<int, List<CorrectorInformation>>> GetCorrectorInformation()
        {
            return m_CorrectorInformation;
        }
    }

    public partial class DocumentGenerator
    {
        /// <summary>
        /// The container written to the PTO file from the programs' post-processor results (its layout
        /// is not in the sources).
        /// </summary>
        private string GenerateAllOutput(List<ProgramViewModel> _Programs, short _VelocityMin, short _VelocityMax,
            Dictionary<int, Dictionary<int, List<CorrectorInformation>>> _CorrectorInformations, Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine _MachineDatabase)
        {
            throw new NotSupportedException("DocumentGenerator.GenerateAllOutput: the layout of the output container is not in the source.");
        }
    }

    /// <summary>The message box of the document features.</summary>
    internal static class DialogMessage
    {
        public static MessageBoxResult Show(string _Text, string _Caption, MessageBoxButton _Buttons, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, _Caption, _Buttons, _Image);
        }
    }

    /// <summary>
    /// Asks whether the generation goes on although tools of the programs are not referenced: all of
    /// them are virtual tools. The question lists the errors' messages; Yes (true) goes on, No
    /// (false) stops.
    /// </summary>
    public class SkipISOErrorDialog
    {
        public SkipISOErrorDialog(List<ProgramError> _Errors, ISOAnalyzerOutput _AnalyzerOutput, ProgramDocumentBase _Document)
        {
            Errors = _Errors;
            AnalyzerOutput = _AnalyzerOutput;
            Document = _Document;
        }

        /// <summary>The unreferenced virtual tools.</summary>
        public List<ProgramError> Errors { get; private set; }

        public ISOAnalyzerOutput AnalyzerOutput { get; private set; }

        public ProgramDocumentBase Document { get; private set; }

        public bool? ShowDialog()
        {
            string text = string.Join(Environment.NewLine, Errors.Select(e => e.ErrorMessage));
            return MessageBox.Show(text, "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }
    }

    /// <summary>Event-log categories of the remote process center. Their values are not in the sources: every reader throws.</summary>
    internal static class ReturnCodeConstant
    {
        internal static int EVENT_REMOTE_PROCESS_CENTER_ERROR { get { throw new NotSupportedException(); } }
    }

    /// <summary>Event ids of the error events. Their values are not in the sources: every reader throws.</summary>
    internal static class ErrorEventID
    {
        internal static int Save_File_Fail { get { throw new NotSupportedException(); } }
    }

    internal static class GeneratorChannelNames
    {
        extension(ProgramChannel _Channel)
        {
            /// <summary>Name of the program (part) the channel belongs to.</summary>
            public string PartName => _Channel.Program?.Name;
        }
    }
}

namespace Obnotec.Base
{
    /// <summary>Texts of the document messages. Their values are not in the sources: every reader throws.</summary>
    internal static class DocumentResources
    {
        internal static string error_access_denied_file_message { get { throw new NotSupportedException(); } }

        internal static string error_no_file_for_generate_table { get { throw new NotSupportedException(); } }
    }
}

namespace Obnotec.TISIS.Monitoring
{
    /// <summary>The monitoring log: errors go to the product's event log (060 ObnotecEventLogger).</summary>
    internal static class MonitoringService
    {
        public static void sendLogError(string _ClassName, Exception _Exception, short _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.Log(_Exception, _EventId, _Type, _Category);
        }
    }

    internal static class EventLogger
    {
        /// <summary>Full name of the class whose method called this one.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetCurrentClassName()
        {
            System.Reflection.MethodBase method = new StackFrame(1, false).GetMethod();
            return method == null || method.DeclaringType == null ? string.Empty : method.DeclaringType.FullName;
        }
    }
}
