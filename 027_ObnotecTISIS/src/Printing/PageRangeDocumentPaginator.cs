using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using System.Reflection;

namespace Obnotec.TISIS.Printing
{
    public class PageRangeDocumentPaginator : DocumentPaginator
    {
        /* ------------------------------------------  Constructors  ------------------------------------------ */

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="paginator">An input paginator instance</param>
        /// <param name="pageRange">A user-selected page range</param>
        public PageRangeDocumentPaginator(DocumentPaginator paginator, PageRange pageRange)
        {
            // PageRange is one-based; the stored indexes are zero-based. Pages 2 to 4 become 1 to
            // 3.
            mStartPage = pageRange.PageFrom - 1;
            mEndPage = pageRange.PageTo - 1;

            // DocumentPaginator for the selected page range...
            mPaginator = paginator;

            // Clamped so a range past the document end stops at the last real page. For a 5-page
            // document and pages 3 to 9, the end index becomes 4.
            mEndPage = Math.Min(mEndPage, mPaginator.PageCount - 1);
        }


        /* ------------------------------------------ Public Methods ------------------------------------------ */

        public override DocumentPage GetPage(int pageNumber)
        {
            // Shifts the zero-based page number of this range onto the wrapped paginator.
            var page = mPaginator.GetPage(pageNumber + mStartPage);

            var pageVisual = new ContainerVisual();
            // Fixed pages are rebuilt because their children already have a parent and cannot be
            // added to another visual until they are detached from the original page.
            if(page.Visual is FixedPage)
            {
                foreach (var childVisual in ((FixedPage)page.Visual).Children.Cast<UIElement>().ToList())
                {
                    var child = childVisual;
                        

                    var p = child.GetType().GetField("_logicalParent", BindingFlags.NonPublic | BindingFlags.Instance);

                    // Children without that private field are left out of the rebuilt page.
                    if (p != null)
                    {
                        ((FixedPage)page.Visual).Children.Remove(child);
                        p.SetValue(child, null);

                        pageVisual.Children.Add(child);
                    }
                }
                return new DocumentPage(pageVisual, page.Size, page.BleedBox, page.ContentBox);
            }
            return page;
        }

        public override bool IsPageCountValid
        {
            // Reported as valid, so callers treat the count as final.
            get { return true; }
        }

        public override int PageCount
        {
            // Constrained to the actually available number of pages...
            get
            {
                // A start beyond the document or after the end still reports one page, never zero
                // or a negative count.
                if (mStartPage > mPaginator.PageCount - 1)
                    return 1; // Actually, min. count should be 1.

                else if (mStartPage > mEndPage)
                    return 1; // Actually, min. count should be 1.

                else
                    return (mEndPage - mStartPage) + 1;
            }
        }

        public override Size PageSize
        {
            get { return mPaginator.PageSize; }
            set { mPaginator.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return mPaginator.Source; }
        }

        /* ------------------------------------------ Private Fields ------------------------------------------ */

        int mStartPage;
        int mEndPage;
        DocumentPaginator mPaginator;
    }
}
