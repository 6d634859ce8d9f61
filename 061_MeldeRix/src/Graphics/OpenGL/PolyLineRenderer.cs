using System;
using System.Collections.Generic;
using System.Drawing;

using OpenTK;


// **********************************************************************
//  PolyLine rendering using display lists
// **********************************************************************
namespace MeldeRix.Graphics.OpenGL
{
    /// <summary>
    /// This class manages the render state of poly lines.
    /// </summary>
    public class PolyLineRenderer : IDisposable
    {
        /// <summary>
        /// Defines a segment using a set of points. 
        /// Works together with the PolyLineRenderer to define segments to be rendered.
        /// </summary>
        public class Segment
        {
            #region class properties

            /// <summary>
            /// 3d vector representing the points defining the segment.
            /// </summary>
            public List<Vectorf> Points { get; set; }
            #endregion

            /// <summary>
            /// Segment constructor.
            /// </summary>
            public Segment()
            {
                Points = new List<Vectorf>();
            }

        }

        /// <summary>
        /// Extends the segment class to define a colored segment.
        /// </summary>
        public class ColoredSegment : Segment
        {
            #region class properties

            /// <summary>
            /// Defines the color of the segment.
            /// </summary>
            public Color Color { get; set; }
            #endregion
        }

        /// <summary>
        /// Handles of the OpenGL resources used by a renderer.
        /// </summary>
        private class Resources
        {
            #region variables
            
            /// <summary>
            /// -1 marks a handle that was never allocated; every release path checks for &gt;= 0.
            /// </summary>
            public int VBOLineVertices = -1;
            public int DLIndexLines = -1;
            #endregion
        }

        /// <summary>
        /// List of resources to be deallocated.
        /// </summary>
        static private List<Resources> resourcesToCleanUp = new List<Resources>();

        /// <summary>
        /// Specifies whether a Display List is created or not.
        /// </summary>
        private bool bufferCreated = false;

        /// <summary>
        /// OpenGL resources held by this renderer.
        /// </summary>
        private Resources glResources = new Resources();

        /// <summary>
        /// List of segments defining the lines to render.
        /// </summary>
        private List<ColoredSegment> segments;
            
        #region class properties

        /// <summary>
        /// Provides information about the resources which need to be deallocated.
        /// </summary>
        public GraphicsResourceManager ResourceManager { get; set; }

        /// <summary>
        /// Defines the width of the lines.
        /// </summary>
        public float LineWidth { get; set; }

        /// <summary>
        /// Defines whether the segments are seperated or connected.
        /// If the segments are seperated, additional begin and end functions are called to render the segment.
        /// </summary>
        public bool SegmentsConnected { get; set; }
        #endregion

        #region constructor and destructor

        public PolyLineRenderer()
        {
            LineWidth = 1.0f;
            SegmentsConnected = true;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~PolyLineRenderer()
        {
            // Dispose only queues handles and makes no GL call, so running it from the finalizer
            // thread, where no GL context is current, issues nothing to GL.
            Dispose();
        }
        #endregion

        public void Dispose()
        {
            if (bufferCreated)
            {
                if (ResourceManager == null)
                {
                    // Without a manager the handles wait in the static queue until the next Render
                    // of any renderer, or an explicit CleanUp.
                    lock (resourcesToCleanUp) resourcesToCleanUp.Add(glResources);
                }
                else
                {
                    ResourceManager.AddGraphicsResourceToCleanUp(GetOpenGLResources());
                }

                // A fresh handle set leaves the queued one unchanged; a later Render compiles a
                // new list if segments are still set.
                glResources = new Resources();
                bufferCreated = false;
            }
        }

        /// <summary>
        /// Sets the segments (e.g. polyline) that should be rendered.
        /// </summary>
        /// <param name="segments">The segments (e.g. polyline) that will be rendered.</param>
        public void SetSegments(IEnumerable<ColoredSegment> segments)
        {
            // Copies the sequence but not the segments themselves; null throws
            // ArgumentNullException. An already compiled list is kept and is rebuilt only after
            // Dispose clears bufferCreated.
            this.segments = new List<ColoredSegment>(segments);
        }

        /// <summary>
        /// Renders the segments, preparing the display list first if needed.
        /// </summary>
        public void Render()
        {
            // Queued handles are deleted here because Render runs with the GL context current.
            if (ResourceManager == null)
            {
                CleanUp();
            }

            if (!bufferCreated)
            {
                Prepare();
                // Prepare leaves bufferCreated false when there are no segments or display lists
                // are unavailable; then nothing is drawn.
                if (!bufferCreated)
                {
                    return;
                }
            }

            // Restores line width and colour-material state after the call.
            GL.PushAttrib(BitField.GL_ALL_ATTRIB_BITS);
            // Lets the per-segment colours in the list drive the material colour when lighting is
            // on.
            GL.Enable(GLEnum.GL_COLOR_MATERIAL);

            GL.LineWidth(LineWidth);
            if (glResources.DLIndexLines != -1)
            {
                GL.CallList(glResources.DLIndexLines);
            }
            GL.PopAttrib();
        }

        /// <summary>
        /// Makes the renderer prepare the display list.
        /// </summary>
        public void Prepare()
        {
            if (segments == null || segments.Count == 0)
            {
                return;
            }

            GL.GlewInit();

            // Compile the segments into a display list.
            if (!bufferCreated && OpenGLCapabilityChecker.CanUseDisplayLists)
            {
                glResources.DLIndexLines = GL.GenLists(1);
                GL.NewList(glResources.DLIndexLines, GLEnum.GL_COMPILE);
                DrawSegments();
                GL.EndList();

                bufferCreated = true;
            }
        }

        /// <summary>
        /// Deallocates resources no longer used which can be shared as their handles are stored in structured that are copy-by-value.
        /// </summary>
        static public void CleanUp()
        {
            // Static and shared by all renderers; call it only with the GL context current that
            // owns the handles.
            lock (resourcesToCleanUp)
            if (resourcesToCleanUp.Count > 0)
            {
                resourcesToCleanUp.ForEach(r =>
                    {
                        if (r.DLIndexLines >= 0)
                        {
                            GL.DeleteLists(r.DLIndexLines, 1);
                        }

                        if (r.VBOLineVertices >= 0)
                        {
                            GL.DeleteBuffer(r.VBOLineVertices);
                        }
                    });

                resourcesToCleanUp.Clear();
            }
        }

        #region helper methods

        /// <summary>
        /// Creates the line strips needed to render the segments.
        /// </summary>
        private void DrawSegments()
        {
            // Connected: one strip through all segments, so each segment's last point joins the
            // next one's first. Separate: one strip per segment, and a segment with fewer than two
            // points draws nothing.
            GLEnum lineType = GLEnum.GL_LINE_STRIP;
            if (SegmentsConnected)
            {
                GL.Begin(lineType);
            }

            foreach (ColoredSegment segment in segments)
            {
                if (!SegmentsConnected)
                {
                    GL.Begin(lineType);
                }

                // Applies from this segment's first point on, alpha included.
                GL.Color4(segment.Color);

                foreach (Vectorf point in segment.Points)
                {
                    GL.Vertex3(point);
                }

                if (!SegmentsConnected)
                {
                    GL.End();
                }
            }

            if (SegmentsConnected)
            {
                GL.End();
            }
        }

        /// <summary>
        /// Returns the OpenGL resources used by this object.
        /// </summary>
        /// <returns></returns>
        private OpenGLResources GetOpenGLResources()
        {
            OpenGLResources resources = new OpenGLResources();
            if (glResources != null)
            {
                if (glResources.DLIndexLines >= 0)
                {
                    resources.DisplayListIDs.Add(glResources.DLIndexLines);
                }
                if (glResources.VBOLineVertices >= 0)
                {
                    resources.VBOIDs.Add(glResources.VBOLineVertices);
                }
            }

            return resources;
        }
        #endregion
    }
}
