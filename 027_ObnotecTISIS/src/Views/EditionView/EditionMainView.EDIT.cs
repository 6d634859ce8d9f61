// The edition menu bar runs its editing commands on the view's active ISO
// editor under this name; joined to the view's program editor.
using ISOTextEditor;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        /// <summary>The view's ISO program editor, which the menu bar's commands act on.</summary>
        public ISOProgramEditor ActiveView => programEditor;

        /// <summary>The control that hosts the view's channel editors (the view's ISO program editor).</summary>
        public ISOProgramEditor ProgramEditorHost => programEditor;
    }
}
