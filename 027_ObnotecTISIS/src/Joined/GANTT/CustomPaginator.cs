using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Obnotec.TISIS.Printing
{
    /// <summary>
    /// Paginates a flow document on pages of a given size and margin, reserving a header and a footer
    /// band on each page that the caller draws through <see cref="DrawHeaderFooter"/> (part, support,
    /// raw ISO and sub-program printing).
    /// </summary>
    public class CustomPaginator : DocumentPaginator
    {
        /// <summary>Draws a header or footer into its band; page number and page count start at 1.</summary>
        public delegate void DrawHeaderFooter(DrawingContext _DrawingContext, Rect _Bounds, int _PageNumber, int _PageCount);

        /// <summary>Page layout of a <see cref="CustomPaginator"/>.</summary>
        public class Definition
        {
            /// <summary>Automatic column width (the flow document's own default).</summary>
            public const double c_DefaultColumnWidthLandscape = double.NaN;

            /// <summary>Automatic column gap (the flow document's own default).</summary>
            public const double c_DefaultColumnGap = double.NaN;

            public Definition()
            {
                ColumnWidth = double.NaN;
                ColumnGap = double.NaN;
            }

            public Size PageSize { get; set; }

            public Thickness Margin { get; set; }

            /// <summary>Same as <see cref="Margin"/>.</summary>
            public Thickness PageMargin
            {
                get { return Margin; }
                set { Margin = value; }
            }

            /// <summary>Same as <see cref="Margin"/>.</summary>
            public Thickness PageMargins
            {
                get { return Margin; }
                set { Margin = value; }
            }

            /// <summary>Same as <see cref="Margin"/>.</summary>
            public Thickness PageBorders
            {
                get { return Margin; }
                set { Margin = value; }
            }

            public double HeaderHeight { get; set; }

            public double FooterHeight { get; set; }

            public DrawHeaderFooter Header { get; set; }

            public DrawHeaderFooter Footer { get; set; }

            /// <summary>Number of columns; 0 leaves the column width to <see cref="ColumnWidth"/>.</summary>
            public int ColumnCount { get; set; }

            public double ColumnWidth { get; set; }

            public double ColumnGap { get; set; }

            internal Rect ContentArea
            {
                get
                {
                    return new Rect(Margin.Left, Margin.Top + HeaderHeight,
                        System.Math.Max(0, PageSize.Width - Margin.Left - Margin.Right),
                        System.Math.Max(0, PageSize.Height - Margin.Top - Margin.Bottom - HeaderHeight - FooterHeight));
                }
            }
        }

        private readonly DocumentPaginator m_Paginator;

        private readonly Definition m_Definition;

        public CustomPaginator(FlowDocument _Document, Definition _Definition)
        {
            m_Definition = _Definition;
            Rect content = _Definition.ContentArea;
            _Document.PageWidth = _Definition.PageSize.Width;
            _Document.PageHeight = _Definition.PageSize.Height;
            _Document.PagePadding = new Thickness(content.Left, content.Top,
                _Definition.PageSize.Width - content.Right, _Definition.PageSize.Height - content.Bottom);
            if (!double.IsNaN(_Definition.ColumnGap))
            {
                _Document.ColumnGap = _Definition.ColumnGap;
            }
            if (_Definition.ColumnCount > 0)
            {
                double gap = double.IsNaN(_Document.ColumnGap) ? _Document.FontSize : _Document.ColumnGap;
                _Document.ColumnWidth = (content.Width - (_Definition.ColumnCount - 1) * gap) / _Definition.ColumnCount;
            }
            else if (!double.IsNaN(_Definition.ColumnWidth))
            {
                _Document.ColumnWidth = _Definition.ColumnWidth;
            }
            m_Paginator = ((IDocumentPaginatorSource)_Document).DocumentPaginator;
            m_Paginator.PageSize = _Definition.PageSize;
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            if (!m_Paginator.IsPageCountValid)
            {
                m_Paginator.ComputePageCount();
            }
            DocumentPage page = m_Paginator.GetPage(pageNumber);
            ContainerVisual visual = new ContainerVisual();
            visual.Children.Add(page.Visual);
            DrawingVisual bands = new DrawingVisual();
            using (DrawingContext context = bands.RenderOpen())
            {
                Rect content = m_Definition.ContentArea;
                if (m_Definition.Header != null)
                {
                    m_Definition.Header(context, new Rect(content.Left, m_Definition.Margin.Top, content.Width, m_Definition.HeaderHeight),
                        pageNumber + 1, m_Paginator.PageCount);
                }
                if (m_Definition.Footer != null)
                {
                    m_Definition.Footer(context, new Rect(content.Left, content.Bottom, content.Width, m_Definition.FooterHeight),
                        pageNumber + 1, m_Paginator.PageCount);
                }
            }
            visual.Children.Add(bands);
            return new DocumentPage(visual, m_Definition.PageSize, new Rect(m_Definition.PageSize), m_Definition.ContentArea);
        }

        public override bool IsPageCountValid
        {
            get { return m_Paginator.IsPageCountValid; }
        }

        public override int PageCount
        {
            get { return m_Paginator.PageCount; }
        }

        public override Size PageSize
        {
            get { return m_Paginator.PageSize; }
            set { m_Paginator.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return m_Paginator.Source; }
        }
    }
}
