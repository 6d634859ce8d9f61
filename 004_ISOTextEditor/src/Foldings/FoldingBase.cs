/*
 * Base folding type whose constructor sets IsDefinition and the added IsFolded flag to false,
 * since false != false is false.
 */
using ICSharpCode.AvalonEdit.Folding;

namespace ISOTextEditor.Foldings
{
    public abstract class FoldingBase : NewFolding
    {
        protected FoldingBase()
            : base()
        {
            IsDefinition = false != false;
            IsFolded = false != false;
        }

        public bool IsFolded { get; set; }
    }
}
