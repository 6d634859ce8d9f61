using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
#if(OPENTK)
using OpenTK;
using OpenTK.Graphics.OpenGL;
using GLEnum = OpenTK.Graphics.OpenGL.All;
using BitField = OpenTK.Graphics.OpenGL.ClearBufferMask;
#else
using MeldeRix.Graphics.OpenGL;
#endif

namespace MeldeRix.Graphics.OpenGL
{
	public class MeshRenderer : IDisposable
	{
		private const int sizeOfFloat = sizeof(float);
		private const int sizeOfUint = sizeof(System.UInt32);
		private const int STRIDE = (6 + 3) * sizeOfFloat;
		private const int OFFSETNORMAL = 0;
		private const int OFFSETINVERTEDNORMAL = 3 * sizeOfFloat;
		private const int OFFSETVERTICES = 6 * sizeOfFloat;
		private Resources glResources = new Resources();
		private MeldeRix.RenderedMeshData meshData;
		private int triangleIndexCount;
		private int lineVertexCount;
		private bool bufferCreated;
		private Color frontColor;
		private Color backColor;
		private float[] meshFrontDiffuse = new float[4];
		private float[] meshBackDiffuse = new float[4];
		private float alphaChannel;

		public bool CanChangeState { get; set; }

		public TextureRenderer TextureRenderer { get; set; }

		public bool ShowEdges { get; set; }

		private bool TwoSidedLighting { get; set; }

		public System.Drawing.Color FrontColor 
		{
			get { return frontColor; } 
			set 
			{ 
				if(value != frontColor) 
				{ 
					frontColor = value;
					meshFrontDiffuse[0] = value.R / 255f;
					meshFrontDiffuse[1] = value.G / 255f;
					meshFrontDiffuse[2] = value.B / 255f;
				} 
			} 
		}

		public System.Drawing.Color BackColor 
		{
			get { return backColor; } 
			set 
			{ 
				if(value != backColor) 
				{ 
					backColor = value;
					meshBackDiffuse[0] = value.R / 255f;
					meshBackDiffuse[1] = value.G / 255f;
					meshBackDiffuse[2] = value.B / 255f;
				} 
			} 
		}

		public float AlphaChannel
		{
			get {return alphaChannel; }
			set 
			{ 
				alphaChannel = value; 
				meshFrontDiffuse[3] = meshBackDiffuse[3] = value; 
			} 
		}

		public Graphics.GraphicsResourceManager ResourceManager { get; set; }

		public MeshRenderer(MeldeRix.RenderedMeshData meshData)
			: base()
		{
			CanChangeState = true;
			FrontColor = System.Drawing.Color.Green;
			BackColor = System.Drawing.Color.Yellow;
			this.ShowEdges = false;
			AlphaChannel = 1f;
			SetSource(meshData);
		}

		public MeshRenderer(MeldeRix.Meshf mesh)
			: this(MeldeRix.RenderedMeshConverter.Convert(mesh, true, 20f))
		{ }

		~MeshRenderer()
		{
			this.Dispose();
		}

		public void Dispose()
		{
			if(bufferCreated)
			{
				if(ResourceManager == null)
					lock (resourcesToCleanUp) resourcesToCleanUp.Add(glResources);
				else
					ResourceManager.AddGraphicsResourceToCleanUp(GetOpenGLResources());
				glResources = new Resources();
				bufferCreated = false;
			}
		}

		public void SetSource(MeldeRix.RenderedMeshData meshData)
		{
			if(bufferCreated)
			{
				if(ResourceManager == null)
					lock (resourcesToCleanUp) resourcesToCleanUp.Add(glResources);
				else
					ResourceManager.AddGraphicsResourceToCleanUp(GetOpenGLResources());
				glResources = new Resources();
				bufferCreated = false;
			}
			this.meshData = meshData;
			this.triangleIndexCount = this.meshData.TriangleIndices.Count;
			this.lineVertexCount = this.meshData.LineVertexCount;
		}

		public void SetSource(MeldeRix.Meshf mesh)
		{
			SetSource(MeldeRix.RenderedMeshConverter.Convert(mesh, true, 20f));
		}

		private static List<Resources> resourcesToCleanUp = new List<Resources>();
		public static void CleanUp()
		{
			lock (resourcesToCleanUp)
			if (resourcesToCleanUp.Count > 0)
			{
				resourcesToCleanUp.ForEach(delegate(Resources r)
				{
					if (r.DLIndexLines >= 0)
						GL.DeleteLists(r.DLIndexLines, 1);
					if (r.DLIndexTriangles >= 0)
						GL.DeleteLists(r.DLIndexTriangles, 1);
					if (r.DLIndexTrianglesInverted >= 0)
						GL.DeleteLists(r.DLIndexTrianglesInverted, 1);
					if (r.VBOLineVertices >= 0)
						GL.DeleteBuffer(r.VBOLineVertices);
					if (r.VBOTriangleIndices >= 0)
						GL.DeleteBuffer(r.VBOTriangleIndices);
					if (r.VBOTriangleVertices >= 0)
						GL.DeleteBuffer(r.VBOTriangleVertices);
				});
				resourcesToCleanUp.Clear();
			}
		}

		private OpenGLResources GetOpenGLResources()
		{
			OpenGLResources res = new OpenGLResources();
			if (glResources != null)
			{
				if (glResources.DLIndexLines >= 0)
					res.DisplayListIDs.Add(glResources.DLIndexLines);
				if (glResources.DLIndexTriangles >= 0)
					res.DisplayListIDs.Add(glResources.DLIndexTriangles);
				if (glResources.DLIndexTrianglesInverted >= 0)
					res.DisplayListIDs.Add(glResources.DLIndexTrianglesInverted);
				if (glResources.VBOLineVertices >= 0)
					res.VBOIDs.Add(glResources.VBOLineVertices);
				if (glResources.VBOTriangleIndices >= 0)
					res.VBOIDs.Add(glResources.VBOTriangleIndices);
				if (glResources.VBOTriangleVertices >= 0)
					res.VBOIDs.Add(glResources.VBOTriangleVertices);
			}
			return res;
		}

		public void Render()
		{
			if (ResourceManager == null)
				CleanUp();

			if (!bufferCreated)
				Prepare();

			if(!bufferCreated)
				return;


			if(CanChangeState)
			{
				GL.PushAttrib(BitField.AllAttribBits);
				GL.ColorMaterial(GLEnum.FrontAndBack, GLEnum.AmbientAndDiffuse);
				GL.Enable(GLEnum.ColorMaterial);
				if(!TwoSidedLighting)
					GL.Enable(GLEnum.CullFace);
				else
					GL.Disable(GLEnum.CullFace);

				if (this.TextureRenderer != null)
					this.TextureRenderer.BeginTextures();
			}

			bool outlineMesh = ShowEdges && CanChangeState;
			if(outlineMesh)
			{
				GL.Enable(GLEnum.PolygonOffsetFill);
				GL.PolygonOffset(1.0f, 1.0f);
			}
			
			if(CanChangeState)
				GL.Color4(meshFrontDiffuse);


			if (glResources.VBOTriangleVertices != -1)
			{
				GL.EnableClientState(GLEnum.VertexArray);
				GL.EnableClientState(GLEnum.NormalArray);
				GL.DisableClientState(GLEnum.ColorArray);

				GL.BindBuffer(GLEnum.ArrayBuffer, glResources.VBOTriangleVertices);
				GL.VertexPointer(3, GLEnum.Float, STRIDE, OFFSETVERTICES);

				GL.BindBuffer(GLEnum.ElementArrayBuffer, glResources.VBOTriangleIndices);
				if(!TwoSidedLighting)
				{
					GL.FrontFace(GLEnum.Ccw);
					GL.NormalPointer(GLEnum.Float, STRIDE, OFFSETNORMAL);
					GL.DrawElements(GLEnum.Triangles, triangleIndexCount, GLEnum.UnsignedInt, 0);
					
					if(CanChangeState)
						GL.Color4(meshBackDiffuse);
					
					GL.FrontFace(GLEnum.Cw);
					GL.NormalPointer(GLEnum.Float, STRIDE, OFFSETINVERTEDNORMAL);
					GL.DrawElements(GLEnum.Triangles, triangleIndexCount, GLEnum.UnsignedInt, 0);
				}
				else
				{
					GL.NormalPointer(GLEnum.Float, STRIDE, OFFSETNORMAL);
					GL.DrawElements(GLEnum.Triangles, triangleIndexCount, GLEnum.UnsignedInt, 0);
				}
				
				GL.BindBuffer(GLEnum.ArrayBuffer, 0);
				GL.BindBuffer(GLEnum.ElementArrayBuffer, 0);
			}
			else if(glResources.DLIndexTriangles != -1)
			{
				if(!TwoSidedLighting)
				{
					GL.FrontFace(GLEnum.Ccw);
					GL.CallList(glResources.DLIndexTriangles);

					if (CanChangeState)
						GL.Color4(meshBackDiffuse);

					GL.FrontFace(GLEnum.Cw);
					GL.CallList(glResources.DLIndexTrianglesInverted);
				}
				else
				{
					GL.CallList(glResources.DLIndexTriangles);
				}
			}

			if(outlineMesh)
			{
				GL.Disable(GLEnum.PolygonOffsetFill);
				GL.Color3(0f, 0f, 0f);
				if (glResources.VBOLineVertices != -1)
				{
					GL.EnableClientState(GLEnum.VertexArray);
					GL.DisableClientState(GLEnum.NormalArray);
					GL.DisableClientState(GLEnum.ColorArray);

					GL.BindBuffer(GLEnum.ArrayBuffer, glResources.VBOLineVertices);
					GL.VertexPointer(3, GLEnum.Float, 0, 0);

					GL.DrawArrays(GLEnum.Lines, 0, lineVertexCount);

					GL.BindBuffer(GLEnum.ArrayBuffer, 0);
				}
				else if (glResources.DLIndexLines != -1)
				{
					GL.CallList(glResources.DLIndexLines);
				}
			}

			if(CanChangeState)
			{
				if(this.TextureRenderer != null)
					this.TextureRenderer.EndTextures();
				GL.PopAttrib();
			}
		}

		public void Prepare()
		{
			if(meshData == null)
				return;

			GL.GlewInit();

			if (OpenGLCapabilityChecker.CanUseVBOs)
			{
				glResources.VBOTriangleVertices = GL.GenBuffer();
				GL.BindBuffer(GLEnum.ArrayBuffer, glResources.VBOTriangleVertices);
				GL.BufferData<float>(GLEnum.ArrayBuffer, meshData.TriangleVertices.Count * sizeOfFloat, 
					meshData.TriangleVertices.InternalArray, GLEnum.StaticDraw);
				if (triangleIndexCount > 0)
				{
					glResources.VBOTriangleIndices = GL.GenBuffer();
					GL.BindBuffer(GLEnum.ElementArrayBuffer, glResources.VBOTriangleIndices);
					GL.BufferData<System.UInt32>(GLEnum.ElementArrayBuffer, meshData.TriangleIndices.Count * sizeOfUint, 
						meshData.TriangleIndices.InternalArray, GLEnum.StaticDraw);
				}
				if(lineVertexCount > 0)
				{
					glResources.VBOLineVertices = GL.GenBuffer();
					GL.BindBuffer(GLEnum.ArrayBuffer, glResources.VBOLineVertices);
					GL.BufferData<float>(GLEnum.ArrayBuffer, meshData.LineVertices.Count * sizeOfFloat, 
						meshData.LineVertices.InternalArray, GLEnum.StaticDraw);
				}
				GL.BindBuffer(GLEnum.ArrayBuffer, 0);
				GL.BindBuffer(GLEnum.ElementArrayBuffer, 0);
				bufferCreated = true;
			}
			if(!bufferCreated && OpenGLCapabilityChecker.CanUseDisplayLists)
			{
				glResources.DLIndexTriangles = GL.GenLists(1);
				GL.NewList(glResources.DLIndexTriangles, GLEnum.Compile);
				DrawMeshTriangles(false);
				GL.EndList();

				glResources.DLIndexTrianglesInverted = GL.GenLists(1);
				GL.NewList(glResources.DLIndexTrianglesInverted, GLEnum.Compile);
				DrawMeshTriangles(true);
				GL.EndList();

				if(lineVertexCount > 0)
				{
					glResources.DLIndexLines = GL.GenLists(1);
					GL.NewList(glResources.DLIndexLines, GLEnum.Compile);
					DrawMeshLines();
					GL.EndList();
				}
				bufferCreated = true;
			}
			if(bufferCreated)
				meshData = null;
		}

		private void DrawMeshTriangles(bool invertNormals)
		{
			float multipleNormalsBy = invertNormals?-1f:1f;
			GL.Begin(GLEnum.Triangles);
			int numTriangles = triangleIndexCount / 3;
			for (int tri = 0; tri < numTriangles; tri++)
			{
				int i0 = (int)meshData.TriangleIndices[3 * tri];
				int i1 = (int)meshData.TriangleIndices[3 * tri + 1];
				int i2 = (int)meshData.TriangleIndices[3 * tri + 2];

				int offset = 0; int stride = 3 * 3;
				float n0 = multipleNormalsBy * meshData.TriangleVertices[offset + i0 * stride];
				float n1 = multipleNormalsBy * meshData.TriangleVertices[offset + i0 * stride + 1];
				float n2 = multipleNormalsBy * meshData.TriangleVertices[offset + i0 * stride + 2];
				float m0 = multipleNormalsBy * meshData.TriangleVertices[offset + i1 * stride];
				float m1 = multipleNormalsBy * meshData.TriangleVertices[offset + i1 * stride + 1];
				float m2 = multipleNormalsBy * meshData.TriangleVertices[offset + i1 * stride + 2];
				float o0 = multipleNormalsBy * meshData.TriangleVertices[offset + i2 * stride];
				float o1 = multipleNormalsBy * meshData.TriangleVertices[offset + i2 * stride + 1];
				float o2 = multipleNormalsBy * meshData.TriangleVertices[offset + i2 * stride + 2];

				offset = 3 * 2; stride = 3 * 3;
				float p0 = meshData.TriangleVertices[offset + i0 * stride];
				float p1 = meshData.TriangleVertices[offset + i0 * stride + 1];
				float p2 = meshData.TriangleVertices[offset + i0 * stride + 2];
				float q0 = meshData.TriangleVertices[offset + i1 * stride];
				float q1 = meshData.TriangleVertices[offset + i1 * stride + 1];
				float q2 = meshData.TriangleVertices[offset + i1 * stride + 2];
				float r0 = meshData.TriangleVertices[offset + i2 * stride];
				float r1 = meshData.TriangleVertices[offset + i2 * stride + 1];
				float r2 = meshData.TriangleVertices[offset + i2 * stride + 2];

				GL.Normal3(n0, n1, n2);
				GL.Vertex3(p0, p1, p2);
				GL.Normal3(m0, m1, m2);
				GL.Vertex3(q0, q1, q2);
				GL.Normal3(o0, o1, o2);
				GL.Vertex3(r0, r1, r2);
			}
			GL.End();
		}

		private void DrawMeshLines()
		{
			GL.Begin(GLEnum.Lines);
			for (int l = 0; l < meshData.LineVertices.Count; l += 3)
			{
				float p0 = meshData.LineVertices[l];
				float p1 = meshData.LineVertices[l + 1];
				float p2 = meshData.LineVertices[l + 2];
				GL.Vertex3(p0, p1, p2);
			}
			GL.End();
		}

		class Resources
		{
			public int VBOTriangleVertices = -1;
			public int VBOTriangleIndices = -1;
			public int VBOLineVertices = -1;
			public int DLIndexTriangles = -1;
			public int DLIndexTrianglesInverted = -1;
			public int DLIndexLines = -1;
		}
	}
}
