using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using MeldeRix;
using MeldeRix.Extensions;
using MeldeRix.Util;
using Xunit;

namespace TISIS.Tests
{
    public class MeldeRixViewerTests
    {
        private static BoundingBoxf Box(float x0, float y0, float z0, float x1, float y1, float z1)
        {
            return new BoundingBoxf(new Vectorf(x0, y0, z0), new Vectorf(x1, y1, z1));
        }

        [Fact]
        public void FitToScreen_CentersOnBoxAndKeepsViewDirectionAtDiagonalDistance()
        {
            CameraView view = new CameraView();
            Vectorf oldDirection = view.ViewDirection.Normalized();

            CameraView fitted = view.FitToScreen(Box(0, 0, 0, 3, 4, 0));

            Assert.Equal(1.5f, fitted.CameraCenter.X, 4);
            Assert.Equal(2f, fitted.CameraCenter.Y, 4);
            Assert.Equal(5f, fitted.ViewDirection.Length, 3);
            Assert.Equal(1f, fitted.ViewDirection.Normalized() * oldDirection, 4);
            // 100x80 pixels: the shorter side shows one diagonal (5), the longer one 6.25.
            Assert.Equal(6.25f, fitted.GetVirtualWidth(), 4);
            Assert.Equal(-3.125f, fitted.Left, 4);
        }

        [Theory]
        [InlineData(float.NaN)]
        [InlineData(0f)]
        public void DegenerateBox_LeavesTheViewUnchanged(float size)
        {
            CameraView view = new CameraView();
            BoundingBoxf box = Box(0, 0, 0, size, size, size);

            Assert.Same(view, view.FitToScreen(box));
            Assert.Same(view, view.RefreshOrtho(box));
            Assert.Same(view, view.UpdateFarNearPlane(box));
        }

        [Fact]
        public void PanAndZoom_MoveEyeAndCenterTogetherAndScaleTheFrustum()
        {
            CameraView view = new CameraView();
            Vectorf direction = view.ViewDirection;

            CameraView panned = view.PanGlobal(new Vector2f(10, 10), new Vector2f(30, 10));
            CameraView zoomed = view.Zoom(0.5f);

            Assert.NotEqual(view.CameraCenter.X, panned.CameraCenter.X);
            Assert.Equal(0f, (panned.ViewDirection - direction).Length, 3);
            Assert.Equal(view.Left * 0.5f, zoomed.Left, 4);
            Assert.Equal(view.Top * 0.5f, zoomed.Top, 4);
            // The original view is not changed by either call.
            Assert.Equal(0f, view.CameraCenter.Length, 5);
        }

        [Fact]
        public void RotateAround_KeepsTheEyeDistance()
        {
            CameraView view = new CameraView();

            CameraView rotated = view.RotateAround(new Vectorf(0, 0, 0), new Vectorf(0, 0, 1), 90f);

            Assert.Equal(view.ViewDirection.Length, rotated.ViewDirection.Length, 2);
            // A quarter turn about Z: the new direction is perpendicular in XY, Z is kept.
            Vectorf before = view.ViewDirection, after = rotated.ViewDirection;
            Assert.Equal(0f, before.X * after.X + before.Y * after.Y, 1);
            Assert.Equal(before.Z, after.Z, 3);
        }

        [Fact]
        public void ZoomToWindow_RejectsEmptyRectangleAndUnknownOption()
        {
            CameraView view = new CameraView();

            Assert.Same(view, view.ZoomToWindow(new RectangleF(10, 10, 0, 0)));
            Assert.Throws<ArgumentException>(() => view.ZoomToWindow(new RectangleF(0, 0, 5, 5), (CameraView.ZoomToRectOptions)7));
        }

        [Fact]
        public void CameraView_SetVirtualHeight_ZoomsWithoutMirroringTheView()
        {
            CameraView view = new CameraView();

            // Top is above Bottom, so the visible height is Top - Bottom.
            CameraView zoomed = view.SetVirtualHeight(2 * (view.Top - view.Bottom));

            // Twice the height at the same aspect ratio; left stays left of right.
            Assert.Equal(2 * view.GetVirtualWidth(), zoomed.GetVirtualWidth(), 3);
            Assert.True(zoomed.Left < zoomed.Right);
        }

        [Fact]
        public void CameraView_LookAtMatrix_HasUnitAxesWhenUpIsNotPerpendicularToTheViewDirection()
        {
            // The eye looks down at 45 degrees while up stays (0,0,1).
            CameraView view = new CameraView().SetEyeCenterUp(new Vectorf(0, -10, 10), new Vectorf(0, 0, 0), new Vectorf(0, 0, 1));

            var m = view.GetLootAtMatrix();

            Assert.Equal(1f, (float)Math.Sqrt(m.M11 * m.M11 + m.M21 * m.M21 + m.M31 * m.M31), 4);
            Assert.Equal(1f, (float)Math.Sqrt(m.M12 * m.M12 + m.M22 * m.M22 + m.M32 * m.M32), 4);
        }

        [Fact]
        public void CircularArray_OverwritesOldestWhenFull()
        {
            CircularArray<int> array = new CircularArray<int>(3);
            foreach (int i in new[] { 1, 2, 3, 4, 5 })
                array.Add(i);

            Assert.True(array.IsFull);
            Assert.Equal(new[] { 3, 4, 5 }, array.ToArray());
            Assert.Equal(3, array[0]);
            Assert.Throws<IndexOutOfRangeException>(() => array[3]);
            Assert.Throws<ArgumentOutOfRangeException>(() => array.Capacity = 2);
        }

        [Fact]
        public void CircularArray_EnumeratorFailsAfterChange()
        {
            CircularArray<int> array = new CircularArray<int>(2);
            array.Add(1);
            IEnumerator<int> enumerator = array.GetEnumerator();
            array.Add(2);

            Assert.Throws<InvalidOperationException>(() => enumerator.MoveNext());
        }

        [Fact]
        public void JobQueueThread_ProcessesItemsInOrderOnTheWorker()
        {
            List<int> processed = new List<int>();
            using (JobQueueThread<int> queue = new JobQueueThread<int>("test"))
            {
                queue.ProcessItem += (sender, item) => { lock (processed) processed.Add(item); };
                for (int i = 0; i < 5; i++)
                    queue.EnqueueItem(i);

                Assert.True(queue.WaitForQueue(TimeSpan.FromSeconds(10)));
            }

            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, processed);
        }

        [Fact]
        public void JobQueueThread_SynchronizedProcessingRunsOnCallerThread()
        {
            int threadId = -1;
            using (JobQueueThread<int> queue = new JobQueueThread<int>())
            {
                queue.SynchronizedProcessing = true;
                queue.ProcessItem += (sender, item) => threadId = Thread.CurrentThread.ManagedThreadId;
                queue.EnqueueItem(1);
            }

            Assert.Equal(Thread.CurrentThread.ManagedThreadId, threadId);
        }

        [Fact]
        public void IsEmpty_AdvancesALazySourceOnce()
        {
            int pulled = 0;
            IEnumerable<int> lazy = System.Linq.Enumerable.Range(0, 10).Select(i => { pulled++; return i; });

            Assert.False(lazy.IsEmpty());
            Assert.Equal(1, pulled);
            Assert.True(new List<int>().IsEmpty());
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<int>)null).IsEmpty());
        }

        [Fact]
        public void RenderedMeshConverter_OutlinesBordersAndSharpEdgesOnly()
        {
            // Two triangles sharing the edge 0-2: flat square first, then folded by 90 degrees.
            Meshf flat = new Meshf();
            flat.Points.AddRange(new[] { new Vectorf(0, 0, 0), new Vectorf(1, 0, 0), new Vectorf(1, 1, 0), new Vectorf(0, 1, 0) });
            flat.TriangleIndices.AddRange(new[] { 0, 1, 2, 0, 2, 3 });
            Meshf folded = new Meshf();
            folded.Points.AddRange(new[] { new Vectorf(0, 0, 0), new Vectorf(1, 0, 0), new Vectorf(1, 1, 0), new Vectorf(0, 0, 1) });
            folded.TriangleIndices.AddRange(new[] { 0, 1, 2, 0, 2, 3 });

            RenderedMeshData flatData = RenderedMeshConverter.Convert(flat, true, 20f);
            RenderedMeshData foldedData = RenderedMeshConverter.Convert(folded, true, 20f);

            Assert.Equal(6, flatData.TriangleIndices.Count);
            Assert.Equal(6 * 9, flatData.TriangleVertices.Count);
            Assert.Equal(1f, flatData.TriangleVertices[2]);   // face normal +Z
            Assert.Equal(-1f, flatData.TriangleVertices[5]);  // inverted normal
            Assert.Equal(8, flatData.LineVertexCount);        // the four border edges
            Assert.Equal(10, foldedData.LineVertexCount);     // plus the folded shared edge
            Assert.Equal(0, RenderedMeshConverter.Convert(flat, false, 20f).LineVertexCount);
        }

        [Fact]
        public void FastList_GrowsAndInvalidatesEnumerators()
        {
            FastList<int> list = new FastList<int>(1);
            list.Add(1);
            list.Add(2);
            IEnumerator<int> enumerator = list.GetEnumerator();
            list[0] = 5;

            Assert.Equal(2, list.Count);
            Assert.Equal(5, list.InternalArray[0]);
            Assert.Throws<InvalidOperationException>(() => enumerator.MoveNext());
            Assert.Throws<ArgumentOutOfRangeException>(() => list[2]);
        }
    }
}
