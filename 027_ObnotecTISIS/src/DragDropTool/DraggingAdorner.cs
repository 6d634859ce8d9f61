/*
 * Shows a drag preview element floating on an adorner layer above the adorned element. The
 * constructor hides the preview and adds the adorner to the layer. Each SetPosition call reveals
 * the preview, stores an offset and asks the layer to update, which makes WPF read
 * GetDesiredTransform and move the preview by that offset. Detach and Atach remove the adorner
 * from the layer and add it back.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Obnotec.TISIS.DragDropTool
{
    public class DraggingAdorner : Adorner
    {
        #region Private fields
        private double _left;
        private double _top;
        AdornerLayer _AdornerLayer;
        private UIElement _DraggingPreview;

        /// <summary>
        /// Only read and written through isAttached; Detach and Atach leave it unchanged, so
        /// callers keep it in step.
        /// </summary>
        private bool _IsAttached = false;
        
        #endregion
        #region Public methods
        public DraggingAdorner(UIElement _DraggingPreview, UIElement _AdornedElement, AdornerLayer _AdornerLayer) : base(_AdornedElement)
        {
            this._AdornerLayer = _AdornerLayer;
            this._DraggingPreview = _DraggingPreview;
            // The preview stays hidden until the first SetPosition call.
            this._DraggingPreview.Visibility = Visibility.Hidden;

            _AdornerLayer.Add(this);
            // Turning off hit testing lets mouse input during the drag reach the elements under
            // the preview.
            IsHitTestVisible = false;
        }

        public bool isAttached
        {
            get { return _IsAttached; }
            set { _IsAttached = value; }
        }

        public void SetPosition(double _Left, double _Top)
        {
            _DraggingPreview.Visibility = Visibility.Visible;

            // Centres the preview's first third on the pointer: with a desired width of 90 and a
            // left of 200, the stored left becomes 170. DesiredSize comes from the last measure
            // pass, so it is 0 before the first one.
            _left = _Left -  _DraggingPreview.DesiredSize.Width / 3;
            _top = _Top;
            if (null != _AdornerLayer)
            {
                // Updating the layer makes WPF call GetDesiredTransform again, which applies the
                // new offset.
                _AdornerLayer.Update(this.AdornedElement);
            }
        }

        protected override Size MeasureOverride(Size _Constraint)
        {
            _DraggingPreview.Measure(_Constraint);
            return _DraggingPreview.DesiredSize;
        }

        protected override Size ArrangeOverride(Size _FinalSize)
        {
            _DraggingPreview.Arrange(new Rect(_FinalSize));
            return _FinalSize;
        }

        protected override Visual GetVisualChild(int _Index)
        {
            // The index is ignored because VisualChildrenCount reports a single child.
            return _DraggingPreview;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        /// <summary>
        /// The incoming transform is discarded, so the preview's position depends only on the
        /// stored left and top.
        /// </summary>
        public override GeneralTransform GetDesiredTransform(GeneralTransform _Transform)
        {
            GeneralTransformGroup result = new GeneralTransformGroup();
            result.Children.Add(new TranslateTransform(_left, _top));
            return result;
        }

        public void Detach()
        {
            IsHitTestVisible = false;
            _AdornerLayer.Remove(this);
        }

        public void Atach()
        {
            IsHitTestVisible = false;
            _AdornerLayer.Add(this);
        }
        #endregion
    }
}
