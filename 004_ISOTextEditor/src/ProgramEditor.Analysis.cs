using System.Collections.Generic;
using System.Collections.ObjectModel;

using ICSharpCode.AvalonEdit.Document;

using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

namespace ISOTextEditor
{
    // The document analyzer's names for the editor's line times, steps and post-processor lines.
    public partial class ProgramEditor
    {
        private readonly ObservableCollection<PostProcessorData> m_PostProcessorDatas = new ObservableCollection<PostProcessorData>();

        /// <summary>The editor's synchronized steps, read by the analyzer's display graph (the declared SynchronizedSteps).</summary>
        public ObservableCollection<SynchronizedStep> ReadOnlySynchronizedSteps
        {
            get { return SynchronizedSteps; }
        }

        /// <summary>Line times wanted for the synchronized points (the declared LineTimes).</summary>
        public Dictionary<int, LineTime> WantedLinesTime
        {
            get { return LineTimes; }
            set { LineTimes = value; }
        }

        /// <summary>Start time of each line (the declared LineTimes).</summary>
        public Dictionary<int, LineTime> LineStartTimes => LineTimes;

        /// <summary>The declared LineTimes.</summary>
        public Dictionary<int, LineTime> LinesTimes => LineTimes;

        /// <summary>Line of each time group (the declared LinesByTime).</summary>
        public Dictionary<LineTime, int> OperationGroups
        {
            get { return LinesByTime; }
            set { LinesByTime = value; }
        }

        /// <summary>Post-processor lines the analysis found in this editor's program.</summary>
        public ObservableCollection<PostProcessorData> PostProcessorDatas => m_PostProcessorDatas;

        /// <summary>Program channel of the editor, holding its operations (the declared ProgramChannel).</summary>
        public Obnotec.DNCLib.Part.Data.ProgramChannel Part => ProgramChannel;

        /// <summary>True once the synchronized steps were cleared or replaced.</summary>
        public bool SynchroStepsChanged { get; set; }

        public ObservableCollection<SynchronizedStep> GetSynchronizedSteps()
        {
            return SynchronizedSteps;
        }

        public void SetSynchronizedSteps(IEnumerable<SynchronizedStep> _Steps)
        {
            SynchronizedSteps = new ObservableCollection<SynchronizedStep>(_Steps);
            SynchroStepsChanged = true;
        }

        public void ClearSynchroSteps()
        {
            SynchronizedSteps?.Clear();
            SynchroStepsChanged = true;
        }

        /// <summary>Moves the caret to the offset and brings it into view.</summary>
        public void SelectText(int _Offset)
        {
            if (TextEditor == null)
                return;
            TextEditor.Select(_Offset, 0);
            TextEditor.CaretOffset = _Offset;
            TextEditor.ScrollTo(TextEditor.Document.GetLineByOffset(_Offset).LineNumber, 0);
        }

        public partial class LineTime
        {
            public double CiclyTime { get { return Duration; } set { Duration = value; } }
            public double InitTime { get { return StartTime; } set { StartTime = value; } }
            public double FinishTime { get { return EndTime; } set { EndTime = value; } }
            public double Start { get { return StartTime; } set { StartTime = value; } }
            public double End { get { return EndTime; } set { EndTime = value; } }
            /// <summary>Time position the line is ordered by.</summary>
            public double Where { get; set; }
            public SynchronizedStep SynchronizedStep { get { return SynchroStep; } set { SynchroStep = value; } }
            public SynchronizedStep Operation { get { return SynchroStep; } set { SynchroStep = value; } }
        }

        public partial class SynchronizedStep
        {
            private bool m_IsHighlighted;
            private bool m_IsInPartTime;

            public bool IsHighlighted
            {
                get { return m_IsHighlighted; }
                set { m_IsHighlighted = value; OnPropertyChanged("IsHighlighted"); }
            }

            /// <summary>True when the step lies inside the timed part (after the start-timer action).</summary>
            public bool IsInPartTime
            {
                get { return m_IsInPartTime; }
                set { m_IsInPartTime = value; OnPropertyChanged("IsInPartTime"); }
            }

            /// <summary>The declared Updated.</summary>
            public long Version
            {
                get { return Updated; }
                set { Updated = value; }
            }

            /// <summary>The analyzed step's interpretation (the declared ISOSynchroStep).</summary>
            public ISOSynchroStep Interpretation => ISOSynchroStep;

            /// <summary>The analyzed step's parser data (the declared ISOSynchroStep).</summary>
            public ISOSynchroStep StepParserData => ISOSynchroStep;

            public ISOSynchroStep GetIsoStep()
            {
                return ISOSynchroStep;
            }

            public void SetIsoStep(ISOSynchroStep _IsoStep)
            {
                ISOSynchroStep = _IsoStep;
            }

            public ObservableCollection<Obnotec.DNCLib.Part.Data.Operation> GetOperations()
            {
                return Operations;
            }
        }
    }
}

namespace ISOTextEditor
{
    /// <summary>Names the document analyzer uses for an editor anchor.</summary>
    public static class TextAnchorNames
    {
        extension(ICSharpCode.AvalonEdit.Document.TextAnchor _Anchor)
        {
            /// <summary>Line of the anchor (the declared Line).</summary>
            public int LineNumber => _Anchor.Line;
        }
    }
}
