/*
 * A concrete folding that keeps FoldingBase's defaults unchanged.
 */
namespace ISOTextEditor.Foldings
{
    public class EmptyFolding : FoldingBase
    {
        public EmptyFolding()
            : base()
        {
        }
    }
}
