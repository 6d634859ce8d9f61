/*
 * Holds the Movement records for one plotted series, a flag for showing rapid moves, and a
 * start/end offset pair that HighlightLine overwrites.
 */
using System.Collections.Generic;

using Holders;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace ISOPlot2D
{
    public class ISOPlotLineSeries
    {
        private IList<Movement> _Movements;
        private bool _RapidMoveDisplay;
        private int _StartOffset;
        private int _EndOffset;
        public ISOPlotLineSeries()
        {
            // Starting offsets come from EmbeddedValueReader, not zero.
            _StartOffset = EmbeddedValueReader.ReadInt32(584);
            _EndOffset = EmbeddedValueReader.ReadInt32(588);
            this._Movements = new List<Movement>();
            // Any nonzero stored value turns rapid-move display on.
            this._RapidMoveDisplay = EmbeddedValueReader.ReadInt32(592) != 0;
        }
        public IList<Movement> Movements
        {
            get
            {
                return this._Movements;
            }
            set
            {
                // Stores the caller's list reference, so later changes to that list show through
                // Movements.
                this._Movements = value;
            }
        }
        public bool RapidMoveDisplay
        {
            get
            {
                return this._RapidMoveDisplay;
            }
            set
            {
                this._RapidMoveDisplay = value;
            }
        }
        public void HighlightLine(int _StartOffset, int _EndOffset)
        {
            // The parameters share the field names, so the this. prefix is what makes these
            // assignments reach the fields.
            this._StartOffset = _StartOffset;
            this._EndOffset = _EndOffset;
        }
    }
}
