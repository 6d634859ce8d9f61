/*
 * Treats two fixation point view models as equal when their tool support positions share a
 * position number, and uses that number itself as the hash, so equal items always hash alike.
 */
namespace ArticleEditor.ViewModels
{
    public class ToolHolderFixationPointViewModelEqComparer : System.Collections.Generic.IEqualityComparer<ToolHolderFixationPointViewModel>
    {
        public ToolHolderFixationPointViewModelEqComparer()
        {
        }
        public bool Equals(ToolHolderFixationPointViewModel x, ToolHolderFixationPointViewModel y)
        {
            return x.ToolSupportPosition.PositionNumber == y.ToolSupportPosition.PositionNumber;
        }
        public int GetHashCode(ToolHolderFixationPointViewModel obj)
        {
            return obj.ToolSupportPosition.PositionNumber;
        }
    }
}
