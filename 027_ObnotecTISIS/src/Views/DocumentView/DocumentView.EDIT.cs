// The edition view looks a sub-view of a given kind up among the document
// view's sub-views under this name.
using System.Collections.Generic;

namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentView
    {
        /// <summary>All sub-views of the document view (<see cref="SubViews"/>), for filtering by kind.</summary>
        public IEnumerable<IView> GetAllSubViewsOfType()
        {
            return SubViews;
        }
    }
}
