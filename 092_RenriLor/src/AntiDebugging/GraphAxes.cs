/*
 * Builds a pair of crossing chart axes in world coordinates. DrawAxes converts the control's
 * screen corners to world space with the stored model-view and projection matrices and trims a
 * margin from each side. It then places the crossing point by clamping a configured origin into
 * that trimmed area. Next it fills both AxisScale objects with endpoints, tick lengths, arrow
 * heads, label positions and a tick step, in an order where each step reads what the previous one
 * wrote. The two Enumerate methods later walk outward from the crossing point and pass each tick
 * position to a caller's callback, so they depend on DrawAxes having run first.
 */
using System;
using System.Drawing;
using MeldeRix;

namespace AntiDebugging
{
    class GraphAxes
    {
        /// <summary>
        /// Both matrices must be set before DrawAxes, since every screen-to-world conversion and
        /// perpendicular size computation here reads them.
        /// </summary>
        internal double[] LastProjectionMatrix { get; set; }
        internal double[] LastModelViewMatrix { get; set; }

        internal Font GraphFont { get; set; }

        internal readonly AxisScale horizontalAxis;
        internal readonly AxisScale verticalAxis;
        internal float RoundingStep { get; private set; }
        internal Vectorf ControlUpperLeft { get; private set; }
        internal Vectorf ControlBottomRight { get; private set; }
        internal int AxisHeadSize { get; set; }
        internal string HorizontalAxisName { get; set; }
        internal string VerticalAxisName { get; set; }

        /// <summary>
        /// Point where the two axes cross, in world coordinates; DrawAxes sets it and the arrow,
        /// label and tick code all read it.
        /// </summary>
        private readonly Point2d<float> point2D = new Point2d<float>();
        /// <summary>
        /// Tick spacing for both axes, the smaller of the two axis steps, so both axes share one
        /// grid square size.
        /// </summary>
        private float gridSquareSizeDefault;

        internal GraphAxes(Font fontGraphicLetters)
        {
            horizontalAxis = new AxisScale();
            verticalAxis = new AxisScale();

            this.GraphFont = fontGraphicLetters;
        }

        internal void DrawAxes(int upperLeftX, int upperLeftY, int bottomRightX, int bottomRightY)
        {
            // Both corners are unprojected at depths read from the blob, so the rest of the layout
            // works in world units rather than pixels.
            ControlUpperLeft = GeometryHelper.Screen2World(upperLeftX, upperLeftY, EmbeddedBlob.ReadSingle(632), LastModelViewMatrix, LastProjectionMatrix);
            ControlBottomRight = GeometryHelper.Screen2World(bottomRightX, bottomRightY, EmbeddedBlob.ReadSingle(636), LastModelViewMatrix, LastProjectionMatrix);

            float worldWidth = ControlBottomRight.x - ControlUpperLeft.x;
            // Taken as upper minus bottom, so it is positive when world y grows toward the top of
            // the control.
            float worldHeight = ControlUpperLeft.y - ControlBottomRight.y;
            float marginX = worldWidth / EmbeddedBlob.ReadSingle(640);
            float marginY = worldHeight / EmbeddedBlob.ReadSingle(644);

            // The drawable area is the control shrunk by one margin on each side.
            float right = ControlBottomRight.x - marginX;
            float left = ControlUpperLeft.x + marginX;
            float top = ControlUpperLeft.y - marginY;
            float bottom = ControlBottomRight.y + marginY;

            float originX = EmbeddedBlob.ReadSingle(648);
            float originY = EmbeddedBlob.ReadSingle(652);
            // Clamping keeps the crossing point inside the trimmed area, so the axes stay in view
            // even when the configured origin lies outside it.
            GeometryHelper.ClampValue(ref originX, left, right);
            GeometryHelper.ClampValue(ref originY, bottom, top);
            point2D.x = originX;
            point2D.y = originY;

            // Depending on which threshold the crossing point passes, one end of the horizontal
            // axis moves outward: the left end by a full margin, or the right end by a fraction of
            // one.
            if (point2D.x > EmbeddedBlob.ReadSingle(656))
            {
                left -= marginX;
            }
            else if (point2D.x < EmbeddedBlob.ReadSingle(660))
            {
                right += marginX / EmbeddedBlob.ReadSingle(664);
            }

            horizontalAxis.Start.x = left;
            horizontalAxis.Start.y = point2D.y;
            horizontalAxis.End.x = right;
            horizontalAxis.End.y = point2D.y;

            // Same adjustment for the vertical axis: either the bottom extends by a full margin or
            // the top by a fraction of one.
            if (point2D.y > EmbeddedBlob.ReadSingle(668))
            {
                bottom -= marginY;
            }
            else if (point2D.y < EmbeddedBlob.ReadSingle(672))
            {
                top += marginY / EmbeddedBlob.ReadSingle(676);
            }

            verticalAxis.Start.x = point2D.x;
            verticalAxis.Start.y = bottom;
            verticalAxis.End.x = point2D.x;
            verticalAxis.End.y = top;

            // Order matters: arrow heads and labels read the axis ends just set, the rounding step
            // reads the axis lengths, and the steps below read RoundingStep.
            UpdateTickLengths(EmbeddedBlob.ReadInt32(680));
            UpdateArrowHeadsAndLabels();
            UpdateRoundingStep();

            // Each step is the margin snapped to the rounding step, so tick spacing scales with
            // the visible area.
            horizontalAxis.Step = GeometryHelper.SnapToStep(marginX, RoundingStep);
            verticalAxis.Step = GeometryHelper.SnapToStep(marginY, RoundingStep);
            gridSquareSizeDefault = Math.Min(horizontalAxis.Step, verticalAxis.Step);
        }

        /// <summary>
        /// The pixel length is converted to world units; y gives the horizontal axis tick length
        /// and x the vertical one, since ticks stand across their axis.
        /// </summary>
        private void UpdateTickLengths(int pixelLength = 10)
        {
            Point2d<float> tickSize = GeometryHelper.ComputePerpendicular(pixelLength, pixelLength, LastModelViewMatrix, LastProjectionMatrix);
            horizontalAxis.TickLength = tickSize.y;
            verticalAxis.TickLength = tickSize.x;
        }

        private void UpdateArrowHeadsAndLabels()
        {
            // AxisHeadSize is in pixels and is converted to world units, so the heads keep the
            // same on-screen size at any zoom.
            Point2d<float> headSize = GeometryHelper.ComputePerpendicular(AxisHeadSize, AxisHeadSize, LastModelViewMatrix, LastProjectionMatrix);

            float halfHeadY = headSize.y / EmbeddedBlob.ReadSingle(684);
            float headX = headSize.x;
            // Three points form a triangle: two flank the axis end above and below the line, and
            // the middle one, the tip, lies beyond the end by the full head length.
            horizontalAxis.ArrowHead[EmbeddedBlob.ReadInt32(688)] = new Point2d<float>(horizontalAxis.End.x, halfHeadY + point2D.y);
            horizontalAxis.ArrowHead[EmbeddedBlob.ReadInt32(692)] = new Point2d<float>(horizontalAxis.End.x + headX, point2D.y);
            horizontalAxis.ArrowHead[EmbeddedBlob.ReadInt32(696)] = new Point2d<float>(horizontalAxis.End.x, -halfHeadY + point2D.y);

            float halfHeadX = headSize.x / EmbeddedBlob.ReadSingle(700);
            float headY = headSize.y;
            // The same triangle, turned for the vertical axis: the flanks lie left and right of
            // the top end, and the tip lies above it.
            verticalAxis.ArrowHead[EmbeddedBlob.ReadInt32(704)] = new Point2d<float>(point2D.x + halfHeadX, verticalAxis.End.y);
            verticalAxis.ArrowHead[EmbeddedBlob.ReadInt32(708)] = new Point2d<float>(point2D.x, verticalAxis.End.y + headY);
            verticalAxis.ArrowHead[EmbeddedBlob.ReadInt32(712)] = new Point2d<float>(point2D.x - halfHeadX, verticalAxis.End.y);

            // Label text is measured in pixels and converted to world units, so its size can be
            // subtracted from world positions.
            SizeF horizontalTextSize = GlyphCache.MeasureString(HorizontalAxisName, GraphFont);
            SizeF verticalTextSize = GlyphCache.MeasureString(VerticalAxisName, GraphFont);
            Point2d<float> horizontalText = GeometryHelper.ComputePerpendicular((int)horizontalTextSize.Width, (int)verticalTextSize.Height, LastModelViewMatrix, LastProjectionMatrix);
            Point2d<float> verticalText = GeometryHelper.ComputePerpendicular((int)verticalTextSize.Width, (int)verticalTextSize.Height, LastModelViewMatrix, LastProjectionMatrix);

            horizontalAxis.LabelPosition.x = horizontalAxis.End.x + headX / EmbeddedBlob.ReadSingle(716);
            // The horizontal label sits past the axis end and below the head's lower flank,
            // lowered by the converted text height.
            horizontalAxis.LabelPosition.y = point2D.y - halfHeadY - horizontalText.y;
            // The vertical label sits left of the head's left flank by the converted text width,
            // just above the axis top.
            verticalAxis.LabelPosition.x = point2D.x - halfHeadX - verticalText.x;
            verticalAxis.LabelPosition.y = verticalAxis.End.y + headY / EmbeddedBlob.ReadSingle(720);
        }

        private void UpdateRoundingStep()
        {
            // The step follows the decimal magnitude of the shorter axis: for an extent of 250,
            // Log10 gives about 2.4 and the floor gives exponent 2, which raises the configured
            // base to that power before the scale factor is applied.
            float width = horizontalAxis.End.x - horizontalAxis.Start.x;
            float height = verticalAxis.End.y - verticalAxis.Start.y;
            float extent = Math.Min(width, height);
            int exponent = (int)Math.Floor(Math.Log10(extent));
            float step = (float)Math.Pow(EmbeddedBlob.ReadDouble(724), exponent) * EmbeddedBlob.ReadSingle(732);
            // Below a configured extent the step is divided again, giving a finer step.
            if (extent < EmbeddedBlob.ReadSingle(736))
            {
                step /= EmbeddedBlob.ReadSingle(740);
            }
            RoundingStep = step;
        }

        internal void EnumerateHorizontalTicks(Action<float, float> drawTick)
        {
            // Both limits sit inside the axis ends by a fraction of the step.
            float upperLimit = horizontalAxis.End.x - horizontalAxis.Step / EmbeddedBlob.ReadSingle(744);
            float lowerLimit = horizontalAxis.Start.x + horizontalAxis.Step / EmbeddedBlob.ReadSingle(748);
            float fixedY = point2D.y;
            float spacing = gridSquareSizeDefault;

            // When the crossing point passes a threshold, the limit on that side moves next to the
            // crossing point, which cuts the ticks on that side short.
            if (point2D.x > EmbeddedBlob.ReadSingle(752))
            {
                lowerLimit = point2D.x + horizontalAxis.Step / EmbeddedBlob.ReadSingle(756);
            }
            else if (point2D.x < EmbeddedBlob.ReadSingle(760))
            {
                upperLimit = point2D.x - horizontalAxis.Step / EmbeddedBlob.ReadSingle(764);
            }

            // The offset shifts the start from the crossing point to its snapped value, so ticks
            // land on rounded values; if SnapToStep returns 4 for 3.7, the offset is 0.3.
            float offset = (float)(-(point2D.x - GeometryHelper.SnapToStep(point2D.x, RoundingStep)));

            // The loop walks forward and then backward from the snapped start, one spacing away in
            // each direction, so no tick is drawn at the start itself.
            float forward = point2D.x + offset + spacing;
            while (forward < upperLimit)
            {
                drawTick(forward, fixedY);
                forward += spacing;
            }

            float backward = point2D.x + offset - spacing;
            while (backward > lowerLimit)
            {
                drawTick(backward, fixedY);
                backward -= spacing;
            }
        }

        /// <summary>
        /// Mirrors the horizontal walk along y, with x fixed at the crossing point and the callback
        /// given x first.
        /// </summary>
        internal void EnumerateVerticalTicks(Action<float, float> drawTick)
        {
            float upperLimit = verticalAxis.End.y - verticalAxis.Step / EmbeddedBlob.ReadSingle(768);
            float lowerLimit = verticalAxis.Start.y + verticalAxis.Step / EmbeddedBlob.ReadSingle(772);
            float fixedX = point2D.x;
            float spacing = gridSquareSizeDefault;

            if (point2D.y > EmbeddedBlob.ReadSingle(776))
            {
                lowerLimit = point2D.y + verticalAxis.Step / EmbeddedBlob.ReadSingle(780);
            }
            else if (point2D.y < EmbeddedBlob.ReadSingle(784))
            {
                upperLimit = point2D.y - verticalAxis.Step / EmbeddedBlob.ReadSingle(788);
            }

            float offset = (float)(-(point2D.y - GeometryHelper.SnapToStep(point2D.y, RoundingStep)));

            float forward = point2D.y + offset + spacing;
            while (forward < upperLimit)
            {
                drawTick(fixedX, forward);
                forward += spacing;
            }

            float backward = point2D.y + offset - spacing;
            while (backward > lowerLimit)
            {
                drawTick(fixedX, backward);
                backward -= spacing;
            }
        }
    }
}
