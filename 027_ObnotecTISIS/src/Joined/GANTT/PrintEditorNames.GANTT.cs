// The names the print helper reads on editors, steps, actions and part data in
// other forms than declared: timer and move actions of a step, an action's place in the text, the
// program an editor shows, the display line of a time column and of a switch zone, the labels of the
// part sheet.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.Printing
{
    public static partial class PrintHelper
    {
        private static bool IsStartTimerAction(MachineAction _Action)
        {
            return _Action is StartTimerAction;
        }

        private static bool IsStopTimerAction(MachineAction _Action)
        {
            return _Action is StopTimerAction;
        }

        private static bool IsLinearOrCircularMove(MachineAction _Action)
        {
            return _Action is LinearMovement || _Action is CircularMovement;
        }

        /// <summary>A row whose value is a list of texts (the part's names): one per line.</summary>
        private static void AddLabeledGridRow(Grid infosGrid, string lineLabelText, List<string> lineValues)
        {
            AddLabeledGridRow(infosGrid, lineLabelText, lineValues == null ? string.Empty : string.Join(Environment.NewLine, lineValues));
        }

        /// <summary>A row whose value is a number, in the current culture.</summary>
        private static void AddLabeledGridRow(Grid infosGrid, string lineLabelText, double lineValue)
        {
            AddLabeledGridRow(infosGrid, lineLabelText, lineValue.ToString(CultureInfo.CurrentCulture));
        }
    }

    public partial class TimeColumnPrinter
    {
        /// <summary>The display line the time is printed on (the first line of the column).</summary>
        public int DisplayLine
        {
            get { return DisplayLines.StartDisplayLine; }
        }

        /// <summary>True when the column's time is flagged for display (printed green, else red).</summary>
        public bool Display { get; set; }

        /// <summary>The estimated machining time of the column (<see cref="Duration"/>).</summary>
        public double EstimatedTime
        {
            get { return Duration; }
        }
    }

    /// <summary>The program and channel an editor shows.</summary>
    internal sealed class EditorProgramView
    {
        private readonly ProgramEditor m_Editor;

        public EditorProgramView(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
        }

        public Program Program => m_Editor.ProgramChannel?.Program;

        public ProgramChannel Channel => m_Editor.ProgramChannel;
    }

    /// <summary>The place of a machine action in the program text.</summary>
    internal sealed class ActionReferencePoint
    {
        public ActionReferencePoint(MachineAction _Action)
        {
            Anchor = new ActionTextAnchor(_Action);
        }

        public ActionTextAnchor Anchor { get; }
    }

    /// <summary>The text offset of a machine action (<see cref="MachineAction.Position"/>).</summary>
    internal sealed class ActionTextAnchor
    {
        private readonly MachineAction m_Action;

        public ActionTextAnchor(MachineAction _Action)
        {
            m_Action = _Action;
        }

        public int Offset => m_Action.Position;
    }

    internal static class PrintEditorNamesExtensions
    {
        extension(MachineAction _Action)
        {
            internal ActionReferencePoint ReferencePoint
            {
                get { return new ActionReferencePoint(_Action); }
            }

            internal bool IsStartTimer
            {
                get { return _Action is StartTimerAction; }
            }

            internal bool IsStopTimer
            {
                get { return _Action is StopTimerAction; }
            }
        }

        extension(ProgramEditor _Editor)
        {
            internal EditorProgramView ProgramViewModel
            {
                get { return new EditorProgramView(_Editor); }
            }
        }

        extension(ProgramChannel _Channel)
        {
            /// <summary>The program of the channel, as a list.</summary>
            internal IEnumerable<Program> Programs
            {
                get { return _Channel.Program == null ? Enumerable.Empty<Program>() : new[] { _Channel.Program }; }
            }
        }

        extension(Program _Program)
        {
            /// <summary>The program's comment.</summary>
            internal string Description
            {
                get { return _Program.Comment; }
            }
        }

        extension(ISOTextEditor.Data.SwitchZone _Zone)
        {
            /// <summary>The display line the zone starts on.</summary>
            internal int ByDisplayLine
            {
                get { return _Zone.StartLineNumber; }
            }
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The catalog's number.</summary>
            internal int Index
            {
                get { return _Catalog.NumeroDeCatalogue; }
            }
        }

        extension(PartInfos _Infos)
        {
            /// <summary>The part's revision (its version).</summary>
            internal string PartRevision
            {
                get { return _Infos.Version.ToString(CultureInfo.CurrentCulture); }
            }
        }
    }
}
