/*
 * Places a square icon at the right edge of the text view, centred in a line's visual rectangle,
 * and hit-tests a point or rectangle against that icon on each visual line of a document line. The
 * icon side is IconSize minus two.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Settings;
using System.Windows;

namespace ISOTextEditor.Margins
{
    public static class LineRightMarginImageBuilder
    {
        /// <summary>
        /// Gap in pixels between the icon and the view's right edge.
        /// </summary>
        const int MARGIN_RIGHT = 5;

        /// <summary>
        /// With ActualWidth 500 and IconSize 18, the 16-pixel icon sits at x = 500 - 16 - 5 = 479,
        /// and with top 100 and height 20 at y = 100 + (20 - 16) / 2 = 102.
        /// </summary>
        public static Rect GetRectangleImage(
            double _Top,
            double _RectHeight,
            TextView _TextView,
            TextEditorSettings _Settings)
        {
            Size size = new Size(_Settings.IconSize - 2, _Settings.IconSize - 2);
            return new Rect(
                new Point(
                    _TextView.ActualWidth - size.Width - MARGIN_RIGHT,
                    _Top + (_RectHeight - size.Height) / 2),
                size);
        }

        public static Rect GetRectangleImage(
            double _Top,
            double _RectHeight,
            TextView _TextView,
            Size _ImageSize)
        {
            return new Rect(
                new Point(
                    _TextView.ActualWidth - _ImageSize.Width - MARGIN_RIGHT,
                    _Top + (_RectHeight - _ImageSize.Height) / 2),
                _ImageSize);
        }


        private static Size GetImageSize(TextEditorSettings _Settings)
        {
            return new Size(_Settings.IconSize - 2, _Settings.IconSize - 2);
        }

        public static bool IntersectWith(
            TextView _TextView,
            DocumentLine _Line,
            TextEditorSettings _Settings,
            Point _IntersectPoint)
        {
            Size iconSize = GetImageSize(_Settings);

            // A wrapped line yields one rect per visual line, so the icon is tested on each, and
            // the point becomes a 1x1 rect so that IntersectsWith can be used.
            foreach (Rect rect in BackgroundGeometryBuilder.GetRectsForSegment(_TextView, _Line, true))
            {
                Rect timerBox = GetRectangleImage(rect.Top, rect.Height, _TextView, iconSize);
                if (timerBox.IntersectsWith(new Rect(_IntersectPoint, new Size(1, 1))))
                    return true;
            }
            return false;
        }

        public static bool IntersectWith(
            TextView _TextView,
            DocumentLine _Line,
            TextEditorSettings _Settings,
            Rect _IntersectRect)
        {
            Size iconSize = GetImageSize(_Settings);

            // Same test as the point overload, but the rects are taken without extending to full
            // width at the line end.
            foreach (Rect rect in BackgroundGeometryBuilder.GetRectsForSegment(_TextView, _Line))
            {
                Rect timerBox = GetRectangleImage(rect.Top, rect.Height, _TextView, iconSize);
                if (timerBox.IntersectsWith(_IntersectRect))
                    return true;
            }
            return false;
        }
    }
}
