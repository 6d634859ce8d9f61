// The line times the program document gives its 2D plot (ProgramDocumentBase.RunIsoAnalysis.cs
// RunIsoAnalysis: plotWindow.SetLinesTime(GetSourceLinesTime(program)) and
// SetLinesTimeAssociateToLinePosition(GetLinePositionTime(program))): read from the line times the
// analysis left on the editor of the program's channel.
using System;
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The duration of each line of the channel (empty when no editor of the document shows it).</summary>
        private IDictionary<int, double> GetSourceLinesTime(ProgramChannel _Program)
        {
            return GetChannelLineTimes(_Program, _LineTime => _LineTime.Duration);
        }

        /// <summary>The time each line of the channel starts at (empty when no editor of the document shows it).</summary>
        private IDictionary<int, double> GetLinePositionTime(ProgramChannel _Program)
        {
            return GetChannelLineTimes(_Program, _LineTime => _LineTime.StartTime);
        }

        private IDictionary<int, double> GetChannelLineTimes(ProgramChannel _Program, Func<ProgramEditor.LineTime, double> _Value)
        {
            ProgramEditor editor = ProgramEditors != null ? ProgramEditors.FirstOrDefault(e => e != null && e.Program == _Program) : null;
            if (editor == null || editor.LineTimes == null)
                return new Dictionary<int, double>();
            return editor.LineTimes.Where(l => l.Value != null).ToDictionary(l => l.Key, l => _Value(l.Value));
        }
    }
}
