/*
 * Common base for grid settings: subclasses supply VerticalLines and call OnVerticalLinesChanged
 * after replacing them, which raises VerticalLinesChanged with this object as sender.
 */
using System;
using System.Collections.Generic;

namespace TISIS.i40.Controls.Grid.Model
{
  public abstract class GridSettingsBase : ModelBase, IGridSettings
  {
    public event EventHandler VerticalLinesChanged;

    public abstract IList<Line> VerticalLines { get; }

    protected void OnVerticalLinesChanged()
    {
      EventHandler verticalLinesChanged = this.VerticalLinesChanged;
      if (verticalLinesChanged == null)
        return;
      verticalLinesChanged(this, EventArgs.Empty);
    }
  }
}
