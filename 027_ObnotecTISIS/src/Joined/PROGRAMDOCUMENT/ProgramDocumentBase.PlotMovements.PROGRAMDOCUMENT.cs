// The movement filters the program document hands to the 2D plot
// (ProgramDocumentBase.ISOAssistants.cs Show2DPlotDialog -> RunIsoAnalysis, whose caller may change the list of
// movements before the plot is filled): the movements of one operation, or of a range of lines.
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>
        /// Keeps in the list only the movements whose block lies within the operation's text
        /// (StartOffset to EndOffset); movements without a block are dropped.
        /// </summary>
        private static void PreloadMovementsFromOperation(ObservableCollection<Movement> _Movements, Operation _Operation)
        {
            foreach (Movement movement in _Movements.ToList())
            {
                var block = movement.Function != null ? movement.Function.Block : null;
                if (block == null || block.StartOffset < _Operation.StartOffset || block.EndOffset > _Operation.EndOffset)
                {
                    _Movements.Remove(movement);
                }
            }
        }

        /// <summary>
        /// Keeps in the list only the movements whose block line lies from the start line to the end line;
        /// with -1 for either bound the list stays whole.
        /// </summary>
        private static void GetMovements(ObservableCollection<Movement> _Movements, int _StartLine, int _EndLine)
        {
            if (_StartLine == -1 || _EndLine == -1)
                return;
            foreach (Movement movement in _Movements.ToList())
            {
                var block = movement.Function != null ? movement.Function.Block : null;
                if (block == null || block.Line < _StartLine || block.Line > _EndLine)
                {
                    _Movements.Remove(movement);
                }
            }
        }
    }
}
