/*
 * Records a smoothed pointer path: every two input positions are averaged into one path point in a
 * 100-entry ring buffer, which GetPosition reads newest first and DrawPath draws oldest to newest
 * as an OpenGL line strip.
 */
using System;
using System.Drawing;
using MeldeRix.Graphics.OpenGL;

namespace MeldeRix.Util
{
	public class SimplePathSmoother : IPathSmoother
	{
		const int pointBufferSize = 2;
		const int pathBufferSize = 100;
		Point[] pathBuffer = new Point[pathBufferSize];
		Point[] pointBuffer = new Point[pointBufferSize];
		int pathNext = 0;
		bool pathFull = false;
		int pointNext = 0;
		bool pointFull = false;

		// returns true when the smooth path is changed
		public bool PutPosition(Point pos)
		{
			pointBuffer[pointNext] = pos;
			pointNext = (pointNext + 1) % pointBufferSize;
			// Only every second call completes a pair; e.g. putting (0,0) then (5,3) stores (2,1),
			// since integer division truncates.
			if (pointNext == 0)
			{
				pointFull = true;
				pathBuffer[pathNext] = GetCurrentPosition();
				pathNext = (pathNext + 1) % pathBufferSize;
				if (pathNext == 0)
					pathFull = true;
				return true;
			}
			return false;
		}

		public void Reset()
		{
			pointNext = 0;
			pointFull = false;
			pathNext = 0;
			pathFull = false;
		}

		// Index 0 is the latest position, 1 the second latest, etc.
		public Point GetPosition(int index)
		{
			// With no path point yet, the average of the pending points is returned, which throws
			// before any PutPosition.
			if(!pathFull && pathNext == 0)
				return GetCurrentPosition();

			// Indexes past the stored history clamp to the oldest entry; e.g. pathNext 3, not
			// full, index 5 becomes 2 and reads slot 0.
			if (pathFull && index > pathBufferSize-1)
				index = pathBufferSize-1;
			else if (!pathFull && index > pathNext - 1)
				index = pathNext - 1;
			try
			{
				return pathBuffer[mod(pathNext - 1 - index, pathBufferSize)];
			}
			catch (Exception)
			{
				throw new Exception(string.Format("pathNext = {0}, pathFull = {1}, pathBufferSize = {2}, index = {3}", pathNext, pathFull, pathBufferSize, index));
			}
		}

		/// <summary>
		/// Keeps the result non-negative: mod(-1, 100) is 99, where -1 % 100 alone is -1.
		/// </summary>
		static private int mod(int x, int m) {
			return (x%m + m)%m;
		}

		private Point GetCurrentPosition()
		{
			if(!pointFull && pointNext == 0)
				throw new Exception("SimplePathSmoother: Cannot get position before positions were put in.");
			int x = 0, y = 0;
			int count = pointFull?pointBufferSize:pointNext;
			for (int i = 0; i < count; i++)
			{
				x += pointBuffer[i].X;
				y += pointBuffer[i].Y;
			}
			return new Point(x / count, y / count);
		}

		public int PathCount
		{
			get { return pathFull?pathBufferSize:pathNext; }
		}

		public int PointCount
		{
			get { return pointFull ? pointBufferSize : pointNext; }
		}

		public void DrawPath(Color color)
		{
			GL.Begin(GLEnum.LineStrip);
			// Once full, the oldest entry sits at pathNext, so drawing starts there and wraps.
			int first = pathFull?mod(pathNext, pathBufferSize):0;
			for (int i = first; i < first + PathCount; i++)
			{
				Point point = pathBuffer[mod(i, pathBufferSize)];
				GL.Vertex2(point.X, point.Y);
			}
			GL.End();
		}
	}
}
