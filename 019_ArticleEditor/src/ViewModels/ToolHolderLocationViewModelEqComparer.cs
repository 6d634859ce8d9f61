/*
 * Treats two location view models as equal when their tool support locations have the same
 * LocationReference, and hashes that reference so that equal items get equal hashes.
 */
using System.Collections.Generic;
using Obnotec.TISIS.Package.Model;

namespace ArticleEditor.ViewModels
{
    public class ToolHolderLocationViewModelEqComparer : IEqualityComparer<ToolHolderLocationViewModel>
    {
        public ToolHolderLocationViewModelEqComparer()
        {
        }

        /// <summary>
        /// Both view models and their locations must be non-null. The references are compared with
        /// ==, so the equality operator of their type decides the result.
        /// </summary>
        public bool Equals(ToolHolderLocationViewModel x, ToolHolderLocationViewModel y)
        {
            ToolSupportLocation ToolSupportLocationX = x.ToolSupportLocation;
            ToolSupportLocation ToolSupportLocationY = y.ToolSupportLocation;
            bool Result =
                   ToolSupportLocationX.LocationReference == ToolSupportLocationY.LocationReference;

            return Result;
        }

        public int GetHashCode(ToolHolderLocationViewModel obj)
        {
            return obj.ToolSupportLocation.LocationReference.GetHashCode();
        }
    }
}
