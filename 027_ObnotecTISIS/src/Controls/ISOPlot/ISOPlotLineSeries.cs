/*
 * Holds what one plotted line needs: the movements to draw and a flag for showing rapid moves,
 * which is on by default. HighlightLine stores a start and end offset, and both stay -1 until it
 * is first called.
 */
using System.Collections.Generic;
using Movement = Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement;

namespace Obnotec.TISIS.Controls.ISOPlot
{
    public class ISOPlotLineSeries
    {
        #region [Ctor]

        public ISOPlotLineSeries()
        {
            Movements = new List<Movement>();
            RapidMoveDisplay = true;
        }

        #endregion

        #region [Public Properties]

        public IList<Movement> Movements { get; set; }

        public bool RapidMoveDisplay { get; set; }

        #endregion

        #region [Highlight line]

        private int m_StartHighlightOffset = -1;

        private int m_EndHighlightOffset = -1;

        public void HighlightLine(int _StartOffset, int _EndOffset)
        {
            m_StartHighlightOffset = _StartOffset;
            m_EndHighlightOffset = _EndOffset;
        }

        #endregion
    }
}
