/*
 * Hosts one DrawingVisual as the only visual child of a FrameworkElement, so content drawn into
 * that visual takes part in layout and rendering. The constructor builds the first visual through
 * the property setter, and the two overrides always report and return that single child.
 */
using System.Windows;
using System.Windows.Media;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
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
            // Setting a new visual removes the old one from the tree and adds the new one as the child.
            set
            {
                RemoveVisualChild(m_DrawingVisual);
                m_DrawingVisual = value;
                AddVisualChild(m_DrawingVisual);
            }
        }
        #endregion

        #region Protected methods
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            // The index is ignored because exactly one child is reported.
            return this.Visual;
        }
        #endregion
    }
}
