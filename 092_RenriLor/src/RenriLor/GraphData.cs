/*
 * Lays out the axes of a 2D graph in OpenGL scene coordinates. CalculateData converts the
 * control's window corners through LastProjectionMatrix and LastModelViewMatrix and reserves a
 * margin of one tenth of each extent. It then places the axes so they cross at the origin, clamped
 * into that area. From these it derives tick line sizes, arrowhead triangles, axis name positions,
 * a rounding step and the tick spacing, and stores them in XAxis, YAxis and private fields. The
 * matrices, AxisHeadSize, GraphFont and both axis names must be set before CalculateData, and the
 * two iteration methods only read what it leaves behind, so they must run after it.
 */
using System;
using System.Drawing;
using MeldeRix;
using MeldeRix.Graphics.OpenGL;

namespace RenriLor
{
    class GraphData
    {
        #region Fields

        /// <summary>
        /// Where the axes cross: the scene origin clamped into the axes area, so it moves to an
        /// edge when the origin is off-screen.
        /// </summary>
        readonly Point2d<float> AxesIntersectionPoint = new Point2d<float>();
        /// <summary>
        /// Spacing between visited ticks on both axes; the smaller labeling step, so both axes tick
        /// at the same distance.
        /// </summary>
        float AxesIterationStepLength;

        #region Axes

        internal readonly AxisData XAxis = new AxisData();
        internal readonly AxisData YAxis = new AxisData();

        #endregion

        #endregion

        #region Constructors

        internal GraphData(Font graphFont)
        {
            GraphFont = graphFont;
        }

        #endregion

        #region Properties

        internal Font GraphFont { get; set; }
        internal double[] LastProjectionMatrix { get; set; }
        internal double[] LastModelViewMatrix { get; set; }
        internal float RoundingStep
        {
            get;
            private set;
        }
        internal Vectorf ControlUpperLeft
        {
            get;
            private set;
        }
        internal Vectorf ControlBottomRight
        {
            get;
            private set;
        }

        #region OpenGLText

        internal int AxisHeadSize { get; set; }
        internal string HorizontalAxisName { get; set; }
        internal string VerticalAxisName { get; set; }

        #endregion

        #endregion

        #region Methods

        #region General Data Calculation

        /// <summary>
        /// Scene Y grows upward here, since the height is upper-left Y minus bottom-right Y; Width
        /// and Height are used directly as the bottom-right window coordinate. Example: a visible
        /// range of -50..50 by -40..40 gives margins of 10 and 8, an axes area of -40..40 by
        /// -32..32, and a crossing at (0,0) with no extension.
        /// </summary>
        internal void CalculateData(int x, int y, int Width, int Height)
        {
            ControlUpperLeft = OpenGLUtilities.Point2dToPoint3d(x, y, 0, LastProjectionMatrix, LastModelViewMatrix);
            ControlBottomRight = OpenGLUtilities.Point2dToPoint3d(Width, Height, 0, LastProjectionMatrix, LastModelViewMatrix);

            float ControlspaceWidth = ControlBottomRight.X - ControlUpperLeft.X;
            float ControlspaceHeight = ControlUpperLeft.Y - ControlBottomRight.Y;

            float LengthX = ControlspaceWidth / 10;
            float LengthY = ControlspaceHeight / 10;

            float AxesBottomRightX = ControlBottomRight.X - LengthX;
            float AxesUpperLeftX = ControlUpperLeft.X + LengthX;
            float AxesUpperLeftY = ControlUpperLeft.Y - LengthY;
            float AxesBottomRightY = ControlBottomRight.Y + LengthY;

            float IntersectionX = 0;
            float IntersectionY = 0;

            // Clamps the origin into the axes area; for a visible X range of 10..110 the area is
            // 20..100 and IntersectionX becomes 20.
            Miscs.SetIntoBorder(ref IntersectionX, AxesUpperLeftX, AxesBottomRightX);
            Miscs.SetIntoBorder(ref IntersectionY, AxesBottomRightY, AxesUpperLeftY);

            AxesIntersectionPoint.X = IntersectionX;
            AxesIntersectionPoint.Y = IntersectionY;
            // A crossing pushed right of the origin gives the X axis a full margin to its left (20
            // back to 10 in that example); one pushed left gives half a margin to its right, e.g.
            // -20 to -15 for a range of -110..-10.
            if (AxesIntersectionPoint.X > 0)
            {
                AxesUpperLeftX -= LengthX;
            }
            else if (AxesIntersectionPoint.X < 0)
            {
                AxesBottomRightX += LengthX / 2;
            }

            XAxis.Begin.X = AxesUpperLeftX;
            XAxis.Begin.Y = AxesIntersectionPoint.Y;
            XAxis.End.X = AxesBottomRightX;
            XAxis.End.Y = AxesIntersectionPoint.Y;
            if (AxesIntersectionPoint.Y > 0)
            {
                AxesBottomRightY -= LengthY;
            }
            else if (AxesIntersectionPoint.Y < 0)
            {
                AxesUpperLeftY += (LengthY / 2);
            }

            YAxis.Begin.X = AxesIntersectionPoint.X;
            YAxis.Begin.Y = AxesBottomRightY;
            YAxis.End.X = AxesIntersectionPoint.X;
            YAxis.End.Y = AxesUpperLeftY;

            // Order matters: heads and names need the final axis ends and crossing, and the
            // labeling steps below need RoundingStep. In the first example, a step of 5 turns
            // LengthX 10 into 10 and LengthY 8 into 10, so the iteration step is 10.
            CalculateLabelLines();
            CalculateAxesHeads();
            CalculateAxisStepRounding();
            XAxis.LabelingStepLength = Miscs.Round(LengthX, RoundingStep);
            YAxis.LabelingStepLength = Miscs.Round(LengthY, RoundingStep);
            AxesIterationStepLength = Math.Min(XAxis.LabelingStepLength, YAxis.LabelingStepLength);
        }

        #region Label Data

        /// <summary>
        /// Converts a pixel tick length to scene units; X axis ticks are vertical so they take the
        /// Y component, and Y axis ticks take the X component.
        /// </summary>
        private void CalculateLabelLines(int windowLabelLineSize = 10)
        {
            Point2d<float> lLines = Miscs.WindowVecToOGLVec(windowLabelLineSize, windowLabelLineSize, LastProjectionMatrix, LastModelViewMatrix);
            XAxis.LabelLineSize = lLines.Y;
            YAxis.LabelLineSize = lLines.X;
        }

        #endregion

        #region AxesHeads

        private void CalculateAxesHeads()
        {
            // AxisHeadSize is in pixels; each head is a triangle whose base is centred on the axis
            // end, half a head size to each side, with its tip one full head size past the end.
            Point2d<float> sizeInPixels = Miscs.WindowVecToOGLVec(AxisHeadSize, AxisHeadSize, LastProjectionMatrix, LastModelViewMatrix);
            float halfAxisHeadHeightOGLV = sizeInPixels.Y / 2;
            float axisHeadWidthOGLV = sizeInPixels.X;

            XAxis.Head[0] = new Point2d<float>(XAxis.End.X, halfAxisHeadHeightOGLV + AxesIntersectionPoint.Y);
            XAxis.Head[1] = new Point2d<float>(XAxis.End.X + axisHeadWidthOGLV, AxesIntersectionPoint.Y);
            XAxis.Head[2] = new Point2d<float>(XAxis.End.X, -halfAxisHeadHeightOGLV + AxesIntersectionPoint.Y);

            float halfAxishHeadWidth = sizeInPixels.X / 2;
            float axishHeadHeight = sizeInPixels.Y;

            YAxis.Head[0] = new Point2d<float>(AxesIntersectionPoint.X + halfAxishHeadWidth, YAxis.End.Y);
            YAxis.Head[1] = new Point2d<float>(AxesIntersectionPoint.X, YAxis.End.Y + axishHeadHeight);
            YAxis.Head[2] = new Point2d<float>(AxesIntersectionPoint.X - halfAxishHeadWidth, YAxis.End.Y);

            //axis name
            SizeF horNameSize = OpenGLText.MeasureString(HorizontalAxisName, GraphFont);
            SizeF vertNameSize = OpenGLText.MeasureString(VerticalAxisName, GraphFont);
            Point2d<float> horTextHeight = Miscs.WindowVecToOGLVec((int)horNameSize.Width, (int)vertNameSize.Height, LastProjectionMatrix, LastModelViewMatrix);
            Point2d<float> vertTextWidth = Miscs.WindowVecToOGLVec((int)vertNameSize.Width, (int)vertNameSize.Height, LastProjectionMatrix, LastModelViewMatrix);
            // Names sit beyond the arrowheads: the horizontal one half a head width past the X end
            // and below the head by the text height, the vertical one left of the Y head by the
            // text width and half a head height above the Y end.
            XAxis.NameLocation.X = XAxis.End.X + axisHeadWidthOGLV / 2;
            XAxis.NameLocation.Y = AxesIntersectionPoint.Y - halfAxisHeadHeightOGLV - horTextHeight.Y;
            YAxis.NameLocation.X = AxesIntersectionPoint.X - halfAxishHeadWidth - vertTextWidth.X;
            YAxis.NameLocation.Y = YAxis.End.Y + axishHeadHeight / 2;
        }

        #endregion

        /// <summary>
        /// Takes five hundredths of the power of ten nearest the shorter axis length, and a tenth
        /// of that below 1. Example: lengths 80 and 64 give log10(64) ≈ 1.81, rounded to 2, so the
        /// step is 100 * 0.05 = 5; a length of 0.3 gives exponent -1 and step 0.0005.
        /// </summary>
        private void CalculateAxisStepRounding()
        {
            float width = XAxis.End.X - XAxis.Begin.X;
            float height = YAxis.End.Y - YAxis.Begin.Y;

            float smaller = Math.Min(width, height);
            int ExponentPowerOfTen = (int)Math.Round(Math.Log10(smaller));

            float nextRoundungStep = (float)Math.Pow(10, ExponentPowerOfTen) * 0.05f;
            if (smaller < 1)
            {
                nextRoundungStep /= 10;
            }

            RoundingStep = nextRoundungStep;
        }

        #endregion

        #region Axes Iteration

        /// <summary>
        /// Passes each tick's scene position to stepAction. It walks outward from the crossing in
        /// both directions and stops half a labeling step short of each axis end; the crossing
        /// itself is skipped. Example: an axis from -40 to 40 crossing at 0 with spacing 10 yields
        /// 10, 20, 30, then -10, -20, -30.
        /// </summary>
        internal void IterateOverXAxis(Action<float, float> stepAction)
        {
            float end = XAxis.End.X - (XAxis.LabelingStepLength / 2);
            float start = XAxis.Begin.X + (XAxis.LabelingStepLength / 2);
            float y = AxesIntersectionPoint.Y;
            float dist = AxesIterationStepLength;
            // When the crossing was clamped to the left edge (X > 0), start lies just past it, so
            // the backward loop stops at once and the extension margin gets no ticks; X < 0 does
            // the same for the forward loop.
            if (AxesIntersectionPoint.X > 0)
            {
                start = AxesIntersectionPoint.X + (XAxis.LabelingStepLength / 2);
            }
            else if (AxesIntersectionPoint.X < 0)
            {
                end = AxesIntersectionPoint.X - (XAxis.LabelingStepLength / 2);
            }

            // Offset that moves the ticks onto the RoundingStep grid: a crossing at 20.3 with step
            // 5 gives posDif -0.3, so ticks fall at 30, 40 rather than 30.3, 40.3.
            float posDif = (float)-(AxesIntersectionPoint.X - Miscs.Round(AxesIntersectionPoint.X, RoundingStep));
            for (float i = AxesIntersectionPoint.X + posDif + dist; i < end; i += dist)
            {
                stepAction(i, y);
            }
            for (float i = AxesIntersectionPoint.X + posDif - dist; i > start; i -= dist)
            {
                stepAction(i, y);
            }
        }

        internal void InterateOverYAxis(Action<float, float> stepAction)
        {
            float end = YAxis.End.Y - (YAxis.LabelingStepLength / 2);
            float start = YAxis.Begin.Y + (YAxis.LabelingStepLength / 2);
            float x = AxesIntersectionPoint.X;
            float dist = AxesIterationStepLength;
            if (AxesIntersectionPoint.Y > 0)
            {
                start = AxesIntersectionPoint.Y + (YAxis.LabelingStepLength / 2);
            }
            else if (AxesIntersectionPoint.Y < 0)
            {
                end = AxesIntersectionPoint.Y - (YAxis.LabelingStepLength / 2);
            }

            float posDif = (float)-(AxesIntersectionPoint.Y - Miscs.Round(AxesIntersectionPoint.Y, RoundingStep));
            for (float i = AxesIntersectionPoint.Y + posDif + dist; i < end; i += dist)
            {
                stepAction(x, i);
            }
            for (float i = AxesIntersectionPoint.Y + posDif - dist; i > start; i -= dist)
            {
                stepAction(x, i);
            }
        }
        #endregion
        #endregion
    }
}
