/*
 * Lets the user drag an assigned tool article out of the window's list, with a 28 by 28 image of
 * it following the pointer over mainGrid. A press on an article grid arms the drag, and the first
 * move with the left button held starts it. The DragEnter, DragOver, DragLeave and Drop handlers
 * then create, move and remove the shared _DraggingAdorner. _LastDragPosition, written on each
 * DragOver, lets DragLeave tell a real exit from a pass over a child element.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.DragDropTool;

namespace Obnotec.TISIS.Controls.AddArticle
{
    public partial class AddToolArticleWindow
    {
        /// <summary>
        /// Image adorner for the current drag. It is null whenever no drag image is shown, and
        /// every handler checks it before attaching, moving or detaching it.
        /// </summary>
        private DraggingAdorner _DraggingAdorner = null;

        /// <summary>
        /// Set by a press on an article grid and cleared on release or when a drag starts, so a
        /// move begins a drag only while the press that armed it is still down.
        /// </summary>
        private bool _IsMouseDown;
        /// <summary>
        /// Pointer position relative to mainGrid from the latest DragOver. OnDragLeave uses it as
        /// the last known spot, since nothing else updates it.
        /// </summary>
        private Point _LastDragPosition;

        private void ToolArticleOnPreviewMouseDown(object _Sender, MouseButtonEventArgs _E)
        {
            _IsMouseDown = true;
        }

        private void ToolArticleOnPreviewMouseUp(object _Sender, MouseButtonEventArgs _E)
        {
            _IsMouseDown = false;
        }

        private void ToolArticleOnPreviewMouseMove(object _Sender, MouseEventArgs _E)
        {
            Grid grid = _Sender as Grid;

            if (grid != null)
            {
                if (_IsMouseDown)
                {
                    if (_E.LeftButton == MouseButtonState.Pressed)
                    {
                        // Cleared before the drag so the moves that follow within the same press
                        // don't start a second one.
                        _IsMouseDown = false;

                        ToolArticleDisplay tad = grid.DataContext as ToolArticleDisplay;
                        if (tad?.ToolArticle != null)
                        {
                            // Only articles that ToolArticle_OnFilter marked as Assigned can be
                            // dragged.
                            if (!tad.Assigned)
                                return;

                            ToolArticle ta = tad.ToolArticle;
                            BitmapImage bitmapSource =
                                new ImageUtility().Convert(ta.Id, null, null, null) as BitmapImage;
                            if (bitmapSource != null)
                            {
                                Image image = new Image();
                                image.Source = bitmapSource;
                                image.Width = 28;
                                image.Height = 28;
                                _DraggingAdorner = new DraggingAdorner(image, mainGrid, AdornerLayer.GetAdornerLayer(mainGrid));
                            }

                            // DoDragDrop blocks until the drop ends, so the adorner is removed
                            // here whether the drop was taken or cancelled. The returned effect is
                            // not used.
                            DragDropEffects dropEffects = DragDrop.DoDragDrop(this, ta, DragDropEffects.Copy);
                            if (_DraggingAdorner != null)
                            {
                                _DraggingAdorner.Detach();
                                _DraggingAdorner = null;
                            }
                        }
                    }
                }
            }

            // Handled stays false so the move still reaches other handlers.
            _E.Handled = false;
        }

        private void OnDrop(object _Sender, DragEventArgs _DragEventArgs)
        {
            if (_DraggingAdorner != null)
            {
                _DraggingAdorner.Detach();
                _DraggingAdorner = null;
            }
        }

        private void OnDragEnter(object _Sender, DragEventArgs _DragEventArgs)
        {
            if (_DraggingAdorner == null)
            {
                // When no adorner exists yet, one is built from the data stored under the first
                // format, provided that data is a ToolArticle.
                ToolArticle ta =
                    _DragEventArgs.Data.GetData(_DragEventArgs.Data.GetFormats().First()) as ToolArticle;

                if (ta != null)
                {
                    var bitmapSource =
                        new ImageUtility().Convert(ta.Id, null, null, null) as BitmapImage;
                    if (bitmapSource != null)
                    {
                        Image image = new Image();
                        image.Source = bitmapSource;
                        image.Width = 28;
                        image.Height = 28;
                        _DraggingAdorner = new DraggingAdorner(image, mainGrid,
                            AdornerLayer.GetAdornerLayer(mainGrid));
                    }
                }
            }

            // Re-attaches an adorner that an earlier leave detached but kept.
            if (_DraggingAdorner != null && !_DraggingAdorner.IsAdornerPresent)
            {
                _DraggingAdorner.Attach();
            }
        }

        private void OnDragLeave(object _Sender, DragEventArgs _DragEventArgs)
        {
            // DragLeave is also raised when the pointer crosses onto a child element, so the
            // adorner is kept while the last position lies strictly inside mainGrid. With an 800
            // by 600 grid, a last point of (10, 300) returns here, while (0, 300) or (810, 300)
            // removes the adorner.
            if (_LastDragPosition.Y < mainGrid.ActualHeight && _LastDragPosition.Y > 0)
            {
                if (_LastDragPosition.X < mainGrid.ActualWidth && _LastDragPosition.X > 0)
                {
                    return;
                }
            }

            if (_DraggingAdorner != null)
            {
                _DraggingAdorner.Detach();
                _DraggingAdorner = null;
            }
        }

        private void OnDragOver(object _Sender, DragEventArgs _DragEventArgs)
        {
            // There is nothing to move when no drag image was built, for example when the article
            // had no image.
            if (_DraggingAdorner == null)
            {
                return;
            }

            if (!_DraggingAdorner.IsAdornerPresent)
            {
                _DraggingAdorner.Attach();
            }

            Point tempPoint = _DragEventArgs.GetPosition(mainGrid);
            _LastDragPosition = tempPoint;
            _DraggingAdorner.SetPosition(tempPoint.X, tempPoint.Y);
        }
    }
}
