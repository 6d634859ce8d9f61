/*
 * Turns axis-aligned boxes into their eight corners plus a center and draws each one as a red
 * wireframe with OpenGL immediate-mode lines. One lazily created shared instance holds the list.
 * Add and Clear lock the same list that Draw locks while it iterates, so boxes can be added or
 * removed between frames without corrupting the loop. Draw needs a current GL context.
 */
using MeldeRix.Graphics.OpenGL;
using System.Drawing;
using MeldeRix;
using System.Collections.Generic;
namespace MachSimLightUI
{
	public class BoundingBoxVisualizer
	{
		static BoundingBoxVisualizer instance;
		List<BoundingBoxCorners> boundingBoxes = new List<BoundingBoxCorners>();
		BoundingBoxVisualizer()
		{ }
		public static BoundingBoxVisualizer Instance
		{
			get {
				if (instance == null)
					instance = new BoundingBoxVisualizer();
				return instance;
			}
		}

		public void Add(BoundingBoxf bbox)
		{
			// The corners are computed before taking the lock, so the lock is held only for the
			// list insert.
			BoundingBoxCorners corners = new BoundingBoxCorners(bbox);
			lock (boundingBoxes) {
				boundingBoxes.Add(corners);
			}
		}

		public void Clear()
		{
			lock(boundingBoxes)
			{
				boundingBoxes.Clear();
			}
		}

		/// <summary>
		/// Draw all the bounding boxes in the list.
		/// </summary>
		public void Draw()
		{
			lock(boundingBoxes)
			{
				foreach(BoundingBoxCorners bb in boundingBoxes)
				{
					DrawOneBox(bb);
				}
			}
		}
		/// <summary>
		/// Draws a single bounding box
		/// </summary>
		/// <param name="bb"></param>
		private void DrawOneBox(BoundingBoxCorners bb)
		{
			// Saves every attribute group, including lighting and line width. PopAttrib restores
			// them, so later drawing is unaffected.
			GL.PushAttrib(BitField.GL_ALL_ATTRIB_BITS);
			GL.Disable(GLEnum.GL_LIGHTING);
			GL.LineWidth(5f);
			GL.Begin(GLEnum.GL_LINES);
			GL.Color3(Color.Red);
			// P1 to P4 share UpperRight.X and P5 to P8 share LowerLeft.X. The first eight vertex
			// pairs outline those two faces, and the last four pairs join matching corners along
			// X, giving twelve edges.
			GL.Vertex3(bb.P1);
			GL.Vertex3(bb.P2);
			GL.Vertex3(bb.P2);
			GL.Vertex3(bb.P4);
			GL.Vertex3(bb.P4);
			GL.Vertex3(bb.P3);
			GL.Vertex3(bb.P3);
			GL.Vertex3(bb.P1);
			GL.Vertex3(bb.P5);
			GL.Vertex3(bb.P6);
			GL.Vertex3(bb.P6);
			GL.Vertex3(bb.P8);
			GL.Vertex3(bb.P8);
			GL.Vertex3(bb.P7);
			GL.Vertex3(bb.P7);
			GL.Vertex3(bb.P5);
			GL.Vertex3(bb.P1);
			GL.Vertex3(bb.P5);
			GL.Vertex3(bb.P2);
			GL.Vertex3(bb.P6);
			GL.Vertex3(bb.P3);
			GL.Vertex3(bb.P7);
			GL.Vertex3(bb.P4);
			GL.Vertex3(bb.P8);

			// The blue diagonal runs to the all-UpperRight corner P1 and the yellow one to the
			// all-LowerLeft corner P8.
			GL.Color3(Color.Blue);
			GL.Vertex3(bb.Center);
			GL.Vertex3(bb.P1);
			GL.Color3(Color.Yellow);
			GL.Vertex3(bb.Center);
			GL.Vertex3(bb.P8);

			GL.End();
			GL.PopAttrib();
		}

		public class BoundingBoxCorners
		{
			public Vectorf P1 { get; private set; }
			public Vectorf P2 { get; private set; }
			public Vectorf P3 { get; private set; }
			public Vectorf P4 { get; private set; }
			public Vectorf P5 { get; private set; }
			public Vectorf P6 { get; private set; }
			public Vectorf P7 { get; private set; }
			public Vectorf P8 { get; private set; }
			public Vectorf Center { get; private set; }

			public BoundingBoxCorners(BoundingBoxf bb)
			{
				// Each corner picks UpperRight or LowerLeft per axis, with Z changing fastest: P2
				// differs from P1 only in Z, P3 only in Y, and P5 only in X.
				P1 = new Vectorf(bb.UpperRight.X, bb.UpperRight.Y, bb.UpperRight.Z);
				P2 = new Vectorf(bb.UpperRight.X, bb.UpperRight.Y, bb.LowerLeft.Z);
				P3 = new Vectorf(bb.UpperRight.X, bb.LowerLeft.Y, bb.UpperRight.Z);
				P4 = new Vectorf(bb.UpperRight.X, bb.LowerLeft.Y, bb.LowerLeft.Z);
				P5 = new Vectorf(bb.LowerLeft.X, bb.UpperRight.Y, bb.UpperRight.Z);
				P6 = new Vectorf(bb.LowerLeft.X, bb.UpperRight.Y, bb.LowerLeft.Z);
				P7 = new Vectorf(bb.LowerLeft.X, bb.LowerLeft.Y, bb.UpperRight.Z);
				P8 = new Vectorf(bb.LowerLeft.X, bb.LowerLeft.Y, bb.LowerLeft.Z);
				Center = new Vectorf(bb.Center.X, bb.Center.Y, bb.Center.Z);
			}
		}
	}
}
