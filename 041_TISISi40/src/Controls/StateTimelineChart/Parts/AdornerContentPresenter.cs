/*
 * Adorner that shows content in a ContentPresenter floating above a given point over the adorned
 * element. The presenter is its only visual child, held in a VisualCollection owned by the adorner
 * and exposed through VisualChildrenCount and GetVisualChild, which WPF needs in order to render
 * and hit-test it. Measuring passes the constraint straight to the presenter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace TISIS.i40.Controls.StateTimelineChart.Parts
{
    public class AdornerContentPresenter: Adorner
    {
        private readonly ContentPresenter m_ContentPresenter;
        private Point m_Position;
        private readonly VisualCollection m_Visuals;

        public AdornerContentPresenter(UIElement adornedElement): base(adornedElement)
        {
            m_Visuals = new VisualCollection(this);
            m_ContentPresenter = new ContentPresenter();
            m_Position = new Point(0, 0);
            m_Visuals.Add(m_ContentPresenter);
        }

        public AdornerContentPresenter(UIElement adornedElement, Visual content, Point _Position): this(adornedElement)
        {
            m_Content = content;
            m_Position = _Position;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            m_ContentPresenter.Measure(constraint);
            return m_ContentPresenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Centers the content horizontally on m_Position and puts its bottom edge 10 units
            // above it: position (100, 50) with a 40 by 20 size places the content at (80, 20).
            m_ContentPresenter.Arrange(new Rect(m_Position.X - finalSize.Width / 2, m_Position.Y - finalSize.Height - 10, finalSize.Width, finalSize.Height));
            return m_ContentPresenter.RenderSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return m_Visuals[index];
        }

        private object m_Content
        {
            get { return m_ContentPresenter.Content; }
            set { m_ContentPresenter.Content = value; }
        }

        protected override int VisualChildrenCount
        {
            get { return m_Visuals.Count; }
        }
    }
}
