using System.Windows;
using System.Windows.Media;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>
    /// Hosts a single DrawingVisual as its only visual child so content drawn into it is shown.
    /// </summary>
    public class DrawingVisualElement : FrameworkElement
    {
        #region Private members
        private DrawingVisual m_DrawingVisual;
        #endregion

        #region Constructor
        public DrawingVisualElement()
        {
            Visual = new DrawingVisual();
        }
        #endregion

        #region Public properties
        public DrawingVisual Visual
        {
            get { return m_DrawingVisual; }
            // Setting a new visual does not call AddVisualChild or redraw, so the old one stays in
            // the tree until layout asks again.
            set { m_DrawingVisual = value; }
        }
        #endregion

        #region Protected methods
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            // The index is ignored because the child count is always 1.
            return this.Visual;
        }
        #endregion
    }
}
