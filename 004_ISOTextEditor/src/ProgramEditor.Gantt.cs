using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ISOTextEditor.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace ISOTextEditor
{
    // The names under which the main program's gantt and print code read this editor's steps, line
    // times, zones and text.
    public partial class ProgramEditor
    {
        public ObservableCollection<SynchronizedStep> SynchronizedStepItems => SynchronizedSteps;

        public ObservableCollection<SynchronizedStep> SynchronizedStepList => SynchronizedSteps;

        public Dictionary<int, LineTime> LineTimeList => LineTimes;

        public ObservableTrackableCollection<TextZoneGroup> TextZonesGroupList => TextZoneGroups;

        public ObservableTrackableCollection<TextZoneGroup> ZoneGroups => TextZoneGroups;

        public int ExecutingLine => CurrentExecutingLine;

        public int CurrentLineNumber => CurrentLineIndex;


        /// <summary>The caret's offset in the text (<see cref="CaretOffset"/>).</summary>
        public int Offset
        {
            get { return CaretOffset; }
            set { CaretOffset = value; }
        }

        /// <summary>The last analysis of the editor's code, with its errors, warnings and interpreter results (<see cref="IsoAnalyzerResult"/>; null: none).</summary>
        public EditorCodeAnalysis CodeAnalyzeResult => IsoAnalyzerResult == null ? null : new EditorCodeAnalysis(IsoAnalyzerResult);

        /// <summary>The synchronized step that holds the caret line (null: none).</summary>
        public SynchronizedStep ActiveSynchronizedStep => SynchronizedSteps?.FirstOrDefault(IsStepActive);
    }
}

namespace ISOTextEditor.Data
{
    /// <summary>
    /// An editor's analysis as the operation edit dialog reads it: the errors and warnings of the
    /// analysis and, as Results, the interpreter's result of each function (unlike
    /// <see cref="IsoAnalyzerResult.Results"/>, which the error margin reads as the errors).
    /// </summary>
    public sealed class EditorCodeAnalysis
    {
        private readonly IsoAnalyzerResult m_Result;

        public EditorCodeAnalysis(IsoAnalyzerResult _Result)
        {
            m_Result = _Result;
        }

        public List<Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException> Errors => m_Result.Errors;

        public List<Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException> Warnings => m_Result.Warnings;

        /// <summary>The interpreter results of the analysis (<see cref="IsoAnalyzerResult.InterpreterResults"/>).</summary>
        public List<Obnotec.ISIS.ISOAnalyzer.Data.IInterpreterResult> Results => m_Result.InterpreterResults;
    }
}
