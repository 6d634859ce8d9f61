/*
 * Exposes a read-only reference to a list of vertical lines, plus a VerticalLinesChanged event
 * that subscribers listen on.
 */
using System;
using System.Collections.Generic;

namespace TISIS.i40.Controls.Grid.Model
{
    public interface IGridSettings
    {
        IList<Line> VerticalLines { get; }

        event EventHandler VerticalLinesChanged;
    }
}
