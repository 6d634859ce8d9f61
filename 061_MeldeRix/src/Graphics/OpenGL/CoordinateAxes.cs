using System;
using System.Linq;
using System.Drawing;
using MeldeRix;
using MeldeRix.Util;

namespace MeldeRix.Graphics.OpenGL
{
    /// <summary>
    /// Class to represent coordinate axes in OpenGL.
    /// </summary>
    public class CoordinateAxes : IDisposable
    {
        #region static members

        /// <summary>
        /// Labels show a scene value divided by the active factor: with the inch factor a tick at
        /// 50.8 scene units reads "2", with the millimetre factor it reads "50.8".
        /// </summary>
        const float MMScaleFactor = 1.0f;
        const float InchScaleFactor = 25.4f;
        const float DefaultScaleFactor = 1.0f;
        #endregion

        #region class properties

        /// <summary>
        /// The stepsize used for displaying the scale on the X axis.
        /// If "0" is specified an automatic stepsize is calculated
        /// </summary>
        public float XAxisScaleStepsize { get; set; }

        /// <summary>
        /// The stepsize used for displaying the scale on the Y axis.
        /// If "0" is specified an automatic stepsize is calculated
        /// </summary>
        public float YAxisScaleStepsize { get; set; }

        /// <summary>
        /// The stepsize used for displaying the scale on the Z axis.
        /// If "0" is specified an automatic stepsize is calculated
        /// </summary>
        public float ZAxisScaleStepsize { get; set; }

        /// <summary>
        /// The color used for the scale on the X axis.
        /// </summary>
        public Color XAxisScaleColor { get; set; }

        /// <summary>
        /// The color used for the scale on the Y axis.
        /// </summary>
        public Color YAxisScaleColor { get; set; }

        /// <summary>
        /// The color used for the scale on the Z axis.
        /// </summary>
        public Color ZAxisScaleColor { get; set; }

        /// <summary>
        /// The color used for the X labels.
        /// </summary>
        public Color XAxisLabelColor { get; set; }

        /// <summary>
        /// The color used for the Y labels.
        /// </summary>
        public Color YAxisLabelColor { get; set; }

        /// <summary>
        /// The color used for the Z labels.
        /// </summary>
        public Color ZAxisLabelColor { get; set; }

        /// <summary>
        /// If true, the axes show values corresponding to the scales.
        /// </summary>
        public bool ShowAxisValues { get; set; }

        /// <summary>
        /// If true, every second scale will be drawn half as long.
        /// </summary>
        public bool SubdivideScale { get; set; }

        /// <summary>
        /// Gets or sets the scales to "mm" or "inch".
        /// </summary>
        public bool IsMetricScale
        {
            // The exact float comparison holds because scaleFactor is only ever assigned one of
            // the constants above; the default equals the millimetre factor, so a new instance
            // reads as metric.
            get
            {
                if (scaleFactor == CoordinateAxes.MMScaleFactor)
                    return true;

                return false;
            }
            set
            {
                if (value == true)
                {
                    scaleFactor = CoordinateAxes.MMScaleFactor;
                }
                else
                {
                    scaleFactor = CoordinateAxes.InchScaleFactor;
                }
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Helper member to store the factor to adapt the axes scales depending on if the scale displays
        /// "mm" or "inch".
        /// </summary>
        private float scaleFactor = CoordinateAxes.DefaultScaleFactor;
        #endregion

        #region constructor and destructor
        /// <summary>
        /// The default constructor.
        /// </summary>
        public CoordinateAxes()
        {
            XAxisScaleStepsize = 0;
            YAxisScaleStepsize = 0;
            ZAxisScaleStepsize = 0;
            IsMetricScale = true;
            ShowAxisValues = true;
            SubdivideScale = true;
            XAxisScaleColor = Color.FromArgb(255, 0, 0);
            YAxisScaleColor = Color.FromArgb(0, 255, 0);
            ZAxisScaleColor = Color.FromArgb(0, 0, 255);
            XAxisLabelColor = Color.FromArgb(230, 26, 26);
            YAxisLabelColor = Color.FromArgb(26, 230, 26);
            ZAxisLabelColor = Color.FromArgb(26, 26, 230);
        }

        /// <summary>
        /// The default destructor.
        /// </summary>
        ~CoordinateAxes()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Calling Dispose(true) is necessary because the
            // method releases managed resources in addition to unmanaged
            // resources
            Dispose(true);
            System.GC.SuppressFinalize(this);      // Take yourself off the Finalization queue
        }

        #endregion
        /// <summary>
        /// Member to provide a means of freeing resources (as in a DLL unload) without
        /// actually destroying the drawing interface or rendering context.
        /// </summary>
        public void Cleanup()
        {
            // After Cleanup the printer is rebuilt on the next printed label, so the axes can
            // still be shown.
            if (axisValuePrinter != null)
            {
                axisValuePrinter.Dispose();
                axisValuePrinter = null;
            }
        }
        
        /// <summary>
        /// Releases the resources held by the axes.
        /// </summary>
        /// <param name="disposing">
        /// true, the method has been called directly or indirectly by a user's code. Managed and unmanaged
        /// resources can be disposed.\n
        /// false, the method has been called by the runtime from inside the finalizer and you should not
        /// reference other objects. Only unmanaged resources can be disposed.
        /// </param>
        /// <remarks>
        /// If disposing equals false, the method has been called by the runtime from inside the finalizer and
        /// you should not reference other objects. Only unmanaged resources can be disposed.
        /// </remarks>
        private void Dispose(bool disposing)
        {
            // From the finalizer nothing is released; the text printer is freed only through
            // Dispose or Cleanup.
            if (disposing)
            {
                Cleanup();
            }
        }
        #region helper members

        /// <summary>
        /// Helper method to determine the X axis color based on usePickingColors flag.
        /// </summary>
        /// <param name="pickingColor">Specifies whether to use picking colors or not.</param>
        ///  <returns>The used color depending on the rendering mode: normal or picking.</returns>
        ///<seealso cref="XAxisScaleColor"/>
        private Color GetXAxisTextColor(bool pickingColor)
        {
            Color labelColor = XAxisLabelColor;
            // In picking mode every axis part, line, tick or label, gets the colour of id 0, so
            // picking cannot tell the three axes apart.
            if (pickingColor)
                labelColor = OpenGLUtilities.IdToColor(0);
            return labelColor;
        }

        /// <summary>
        /// Helper method to determine the Y axis color based on usePickingColors flag.
        /// </summary>
        /// <param name="pickingColor">Specifies whether to use picking colors or not.</param>
        ///  <returns>The used color depending on the rendering mode: normal or picking.</returns>
        ///<seealso cref="YAxisScaleColor"/>
        private Color GetYAxisTextColor(bool pickingColor)
        {
            Color labelColor = YAxisLabelColor;
            if (pickingColor)
                labelColor = OpenGLUtilities.IdToColor(0);
            return labelColor;
        }

        /// <summary>
        /// Helper method to determine the Z axis color based on usePickingColors flag.
        /// </summary>
        /// <param name="pickingColor">Specifies whether to use picking colors or not.</param>
        ///  <returns>The used color depending on the rendering mode: normal or picking.</returns>
        ///<seealso cref="ZAxisScaleColor"/>
        private Color GetZAxisTextColor(bool pickingColor)
        {
            Color labelColor = ZAxisLabelColor;
            if (pickingColor)
                labelColor = OpenGLUtilities.IdToColor(0);
            return labelColor;
        }

        /// <summary>
        /// Helper method to determine the X axis scale color based on usePickingColors flag.
        /// </summary>
        /// <param name="pickingColor">Specifies whether to use picking colors or not.</param>
        ///  <returns>The used color depending on the rendering mode: normal or picking.</returns>
        ///<seealso cref="XAxisScaleColor"/>
        private Color GetXAxisScaleColor(bool pickingColor)
        {
            Color scaleColor = XAxisScaleColor;
            if (pickingColor)
                scaleColor = OpenGLUtilities.IdToColor(0);
            return scaleColor;
        }

        /// <summary>
        /// Helper method to determine the Y axis scale color based on usePickingColors flag.
        /// </summary>
        /// <param name="pickingColor">Specifies whether to use picking colors or not.</param>
        ///  <returns>The used color depending on the rendering mode: normal or picking.</returns>
        ///<seealso cref="YAxisScaleColor"/>
        private Color GetYAxisScaleColor(Boolean pickingColor)
        {
            var scaleColor = YAxisScaleColor;
            if (pickingColor)
                scaleColor = OpenGLUtilities.IdToColor(0);
            return scaleColor;
        }

        /// <summary>
        /// Helper method to determine the Z axis scale color based on usePickingColors flag.
        /// </summary>
        /// <param name="pickingColor">Specifies whether to use picking colors or not.</param>
        /// <returns>The used color depending on the rendering mode: normal or picking.</returns>
        /// <seealso cref="ZAxisScaleColor"/>
        private Color GetZAxisScaleColor(Boolean pickingColor)
        {
            var scaleColor = ZAxisScaleColor;
            if (pickingColor)
                scaleColor = OpenGLUtilities.IdToColor(0);
            return scaleColor;
        }

        /// <summary>
        /// Created on first use, inside whatever GL context is current while drawing.
        /// </summary>
        OpenGLText axisValuePrinter;
        /// <summary>
        /// Helper method to print axis values.
        /// </summary>
        /// <param name="pos">The position of the axis value.</param>
        /// <param name="text">The label to be printed on a coordinate axis.</param>
        private void PrintAxisValue(Vectorf pos, string text)
        {
            if (axisValuePrinter == null)
            {
                axisValuePrinter = new OpenGLText();
            }

            axisValuePrinter.Print(pos, text);
        }

        /// <summary>
        /// Helper method for calculating a grid given a maximum axis value.
        /// </summary>
        /// <param name="scaleLimit">The maximum axis value.</param>
        /// <returns>The scale delta to be used.</returns>
        private float DetermineScaleStepSize(float scaleLimit)
        {
            // Returns a power of five times 0.2 that is between scaleLimit / 25 and scaleLimit /
            // 5. For 12 the candidates go 0.2, 1, 5; 12 < 25, so the step is 5 / 5 = 1. Any limit
            // below 1 gives 0.04.
            float minValueInterval = 0.2f;
            float candidateInterval = 0.2f;
            while (true)
            {
                // scaleLimit must be finite and not NaN; the loop ends only once five times
                // candidateInterval exceeds it.
                if (scaleLimit < candidateInterval * 5.0f)
                {
                    minValueInterval = candidateInterval / 5.0f;
                    break;
                }
                candidateInterval *= 5.0f;

             }
            return minValueInterval;
        }

        /// <summary>
        /// Helper method to simplify drawing an axis
        /// </summary>
        /// <param name="axisId">Flag for determining which axis should be drawn.</param>
        /// <param name="stepSize">The step size used for drawing the axis.</param>
        /// <param name="maxValue">The maximum value which is used for drawing the axis.</param>
        /// <param name="barLength">The length measurement for the axis.</param>
        /// <param name="usePickingColors">Boolean value specifying whether the axes should be drawn using the picking colors.</param>
        private void DrawAxis(Axis axisId, float stepSize, float maxValue, float barLength, Boolean usePickingColors)
        {
            String axisName;
            Color scaleColor;
            Color textColor;
            Vectorf vector;
            Vectorf tickVector;
            // The axis line runs to 1.3 times the scene half-extent on each side; the "+X" and
            // "-X" names sit a little further out at 1.4 times.
            float axisLength = maxValue * 1.3f;
            float labelDistance = maxValue * 1.4f;
            switch (axisId)
            {
                case Axis.X:
                    {
                        axisName = "X";
                        vector = new Vectorf(1f, 0f, 0f);
                        // Ticks of X and Y are drawn along Z, ticks of Z along Y, each reaching
                        // barLength to both sides of the axis.
                        tickVector = new Vectorf(0f, 0f, barLength);
                        scaleColor = GetXAxisScaleColor(usePickingColors);
                        textColor = GetXAxisTextColor(usePickingColors);
                        break;
                    }

                case Axis.Y:
                    {
                        axisName = "Y";
                        vector = new Vectorf(0f, 1f, 0f);
                        tickVector = new Vectorf(0f, 0f, barLength);
                        scaleColor = GetYAxisScaleColor(usePickingColors);
                        textColor = GetYAxisTextColor(usePickingColors);
                        break;
                    }

                case Axis.Z:
                    {
                        axisName = "Z";
                        vector = new Vectorf(0f, 0f, 1f);
                        tickVector = new Vectorf(0f, barLength, 0f);
                        scaleColor = GetZAxisScaleColor(usePickingColors);
                        textColor = GetZAxisTextColor(usePickingColors);
                        break;
                    }

                // An unknown axis draws nothing.
                default:
                    return;
            }
            // Half length used for the minor ticks when SubdivideScale is set.
            Vectorf halfTickVector = 0.5f * tickVector;
            GL.Begin(GLEnum.GL_LINES);
            GL.Color3(scaleColor);
            Vectorf vSum = axisLength * vector;

            GL.Vertex3(vSum.X, vSum.Y, vSum.Z);
            GL.Vertex3(-vSum.X, -vSum.Y, -vSum.Z);
            GL.End();
            GL.Color3(textColor);
            Vectorf axisPoint = labelDistance * vector;
            PrintAxisValue(axisPoint, "+" + axisName);
            PrintAxisValue(-axisPoint, "-" + axisName);
            // Ticks start one step from the origin, which gets none. stepSize must be greater than
            // zero, or val never reaches axisLength.
            float val = stepSize;
            // With SubdivideScale the first tick is minor and the kind alternates: for step 1 the
            // ticks at 1, 3, 5 are short and unlabelled, those at 2, 4, 6 full length and
            // labelled. Without it every tick is full and labelled.
            bool isMajorTick = !this.SubdivideScale;
            while (val < axisLength)
            {
                axisPoint = val * vector;
                Vectorf mirroredPoint = -axisPoint;
                if (this.ShowAxisValues & isMajorTick)
                {
                    // Converts back to display units, e.g. 50.8 / 25.4 gives "2" in inch mode.
                    string valueLabel = (val / this.scaleFactor).ToString();
                    GL.Color3(textColor);
                    PrintAxisValue(axisPoint, " " + valueLabel);
                    PrintAxisValue(mirroredPoint, " -" + valueLabel);
                }
                GL.Begin(GLEnum.GL_LINES);
                GL.Color3(scaleColor);
                Vectorf tickOffset = isMajorTick ? tickVector : halfTickVector;

                // The ticks at +val and -val go into one GL_LINES batch as two vertex pairs.
                vSum = axisPoint + tickOffset;
                GL.Vertex3(vSum.X, vSum.Y, vSum.Z);

                vSum = axisPoint - tickOffset;
                GL.Vertex3(vSum.X, vSum.Y, vSum.Z);

                vSum = mirroredPoint + tickOffset;
                GL.Vertex3(vSum.X, vSum.Y, vSum.Z);

                vSum = mirroredPoint - tickOffset;
                GL.Vertex3(vSum.X, vSum.Y, vSum.Z);

                GL.End();
                val += stepSize;
                isMajorTick = !this.SubdivideScale || !isMajorTick;
            }
        }

        /// <summary>
        /// Helper method to draw the axes.
        /// </summary>
        /// <param name="sceneBoundingBox">Specifies an actual bounding box for the scene.</param>
        /// <param name="pickingMode">Specifies whether to use picking mode or not.</param>
        private void DrawAxes(BoundingBoxf sceneBoundingBox, Boolean pickingMode)
        {
            // Saves all GL state so disabled lighting and the colours set here do not carry into
            // the rest of the scene; PopAttrib below restores it.
            GL.PushAttrib(BitField.GL_ALL_ATTRIB_BITS);
            GL.Disable(GLEnum.GL_COLOR_MATERIAL);
            GL.Disable(GLEnum.GL_LIGHTING);

            // Each axis reaches the largest absolute coordinate of the box, so the drawing is
            // symmetric about the origin even when the box lies to one side. A box at the origin
            // gives zero-length axes with no ticks.
            float sceneAxisdX = Math.Max(Math.Abs(sceneBoundingBox.LowerLeft.X), Math.Abs(sceneBoundingBox.UpperRight.X));
            float sceneAxisdY = Math.Max(Math.Abs(sceneBoundingBox.LowerLeft.Y), Math.Abs(sceneBoundingBox.UpperRight.Y));
            float sceneAxisdZ = Math.Max(Math.Abs(sceneBoundingBox.LowerLeft.Z), Math.Abs(sceneBoundingBox.UpperRight.Z));
            // The mean of the three half-extents sets the automatic step and the tick length; e.g.
            // 100, 50 and 150 give 100.
            float sceneAxisLength = (sceneAxisdX + sceneAxisdY + sceneAxisdZ) / (3.0f);

            // The step is chosen in display units, then scaled back. For a mean of 254 in inch
            // mode: 254 / 25.4 = 10, the step is 1 inch, and ticks fall every 25.4 scene units.
            float axisScaleStepsize = DetermineScaleStepSize(sceneAxisLength / scaleFactor);

            // A non-zero user step is also in display units and must be positive; 0 selects the
            // automatic step.
            float xAxisScaleStepSize = (this.XAxisScaleStepsize != 0 ? this.XAxisScaleStepsize : axisScaleStepsize) * scaleFactor;
            float yAxisScaleStepSize = (this.YAxisScaleStepsize != 0 ? this.YAxisScaleStepsize : axisScaleStepsize) * scaleFactor;
            float zAxisScaleStepSize = (this.ZAxisScaleStepsize != 0 ? this.ZAxisScaleStepsize : axisScaleStepsize) * scaleFactor;

            if (this.ShowAxisValues)
            {
                GL.Color3(Color.Black);
                PrintAxisValue(new Vectorf(0.0f, 0.0f, 0.0f), "0");
            }

            // Ticks reach 2% of the mean half-extent to each side of their axis, so a full tick
            // spans 4%.
            float barLength = sceneAxisLength * 0.02f;
            DrawAxis(Axis.X, xAxisScaleStepSize, sceneAxisdX, barLength, pickingMode);
            DrawAxis(Axis.Y, yAxisScaleStepSize, sceneAxisdY, barLength, pickingMode);
            DrawAxis(Axis.Z, zAxisScaleStepSize, sceneAxisdZ, barLength, pickingMode);

            GL.PopAttrib();
        }
        #endregion

        #region public methods
        /// <summary>
        /// Shows the axes using possibly different colors depending on the value of pickingMode
        /// </summary>
        /// <param name="currentView">Specifies the current viewing direction.</param>
        /// <param name="sceneBoundingBox">Specifies the bounding box of the current scene.</param>
        /// <param name="pickingMode">Specifies whether to use picking mode or not.</param>
        public void Show(CameraView currentView, BoundingBoxf sceneBoundingBox, Boolean pickingMode)
        {
            DrawAxes(sceneBoundingBox, pickingMode);
        }
        #endregion
    }
}
