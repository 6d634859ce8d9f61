using System;

namespace MeldeRix
{
    /// <summary>
    /// Interface for a (indexed) renderer.
    /// The renderer interface may be derived to specialize its function depending on the use of the adapter object.
    /// </summary>    
	public abstract class IndexedAbstractRenderer : InteropIndexedAbstractRenderer
	{
        public IndexedAbstractRenderer()
		{
        }

        /// <summary>
        /// Called to indicate the start of a group block of triangle primitives, identified by groupId and when all attributes of its length are specified.
        /// </summary>
        /// <param name="groupId">unique id of the group block</param>
        /// <param name="vertices">triangle vertex array</param>
        /// <param name="indices">a list of indexes into the triangle vertices</param>
        /// <param name="attributes">vertex attributes</param>
        public abstract void DrawTriangles(int groupId, RenderedTriangleVertex[] vertices, int[] indices, VertexAttributes attributes);

        /// <summary>
        /// Called to indicate the start of a group block of triangle primitives, identified by groupId and when none of the optional vertex attributes are specified.
        /// </summary>
        /// <param name="groupId">unique id of the group block</param>
        /// <param name="vertices">triangle vertex array</param>
        /// <param name="indices">a list of indexes into the triangle vertices</param>
        public abstract void DrawTriangles(int groupId, RenderedTriangleVertex[] vertices, int[] indices);

        /// <summary>
        /// Called to indicate the start of a group block of line segment primitives, identified by groupId and when all attributes of its length are specified.
        /// </summary>
        /// <param name="groupId">unique id of the group block</param>
        /// <param name="vertices">line vertex array</param>
        /// <param name="indices">a list of indexes into the line vertices</param>
        public abstract void DrawLines(int groupId, RenderedLineVertex[] vertices, int[] indices);


        /// <summary>
        /// Converts one native triangle batch into managed arrays and forwards it, with its
        /// attributes, to the abstract overload of the same name. The native buffers are only read
        /// while this call runs, so every vertex and index is copied before the derived renderer
        /// sees them.
        /// </summary>
        public override unsafe void DrawTriangles(int groupId, IntPtr pTriangleVertices, int vertexCount, bool indicesValid, IntPtr pIndices, int indexCount, IntPtr pAttributes)
        {
            int i;
            VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex* pVertex;
            VertexAttributes attributes;
            int* pIndex;
            // The attribute pointer is cast without a null check, so callers must pass a valid
            // attribute block to this overload.
            VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex* pFirstVertex = (VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex*)pTriangleVertices.ToPointer();
            VerifierUtil.AbstractRendererAttributes.VertexAttributes* pVertexAttr = (VerifierUtil.AbstractRendererAttributes.VertexAttributes*)pAttributes.ToPointer();
            pIndex = (int*)pIndices.ToPointer();
            // Arrays are sized from the counts the caller reports. A count of zero yields an empty
            // array rather than null, so derived renderers never receive null.
            RenderedTriangleVertex[] vertices = new RenderedTriangleVertex[vertexCount];
            int[] indices = new int[indexCount];
            i = 0;
            // The guard keeps the do-while from reading the first vertex when vertexCount is zero
            // or negative.
            if (0 < vertexCount)
            {
                pVertex = pFirstVertex;
                do
                {
                    vertices[i] = new RenderedTriangleVertex(pVertex);
                    ++i;
                    // Native triangle vertices are 40 bytes apart, so vertex 3 starts at byte 120
                    // from pTriangleVertices. This stride must match the native TriangleVertex
                    // layout, or every vertex after the first is read from the wrong place.
                    pVertex = ((VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex*)((IntPtr)pVertex + 40));
                }
                while (i < vertexCount);
            }
            i = 0;
            // indicesValid is not consulted; indexCount alone decides how many ints are read from
            // pIndices.
            if (0 < indexCount)
            {
                do
                {
                    indices[i] = pIndex[i];
                    ++i;
                }
                while (i < indexCount);
            }
            // Attributes are converted only after both copies finish, so the derived DrawTriangles
            // gets fully built arrays.
            attributes = global::Module1.jsp(pVertexAttr);
            this.DrawTriangles(groupId, vertices, indices, attributes);
            return;
        }

        /// <summary>
        /// Same copy as the attribute overload, but it forwards to the abstract overload that takes
        /// no vertex attributes.
        /// </summary>
        public override unsafe void DrawTriangles(int groupId, IntPtr pTriangleVertices, int vertexCount, bool indicesValid, IntPtr pIndices, int indexCount)
        {
            int i;
            VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex* pVertex;
            int* pIndex;
            VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex* pFirstVertex = (VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex*)pTriangleVertices.ToPointer();
            pIndex = (int*)pIndices.ToPointer();
            RenderedTriangleVertex[] vertices = new RenderedTriangleVertex[vertexCount];
            int[] indices = new int[indexCount];
            i = 0;
            if (0 < vertexCount)
            {
                pVertex = pFirstVertex;
                do
                {
                    vertices[i] = new RenderedTriangleVertex(pVertex);
                    ++i;
                    // Same 40-byte triangle vertex stride as the attribute overload; both must
                    // change together if the native layout changes.
                    pVertex = ((VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex*)((IntPtr)pVertex + 40));
                }
                while (i < vertexCount);
            }
            i = 0;
            if (0 < indexCount)
            {
                do
                {
                    indices[i] = pIndex[i];
                    ++i;
                }
                while (i < indexCount);
            }
            this.DrawTriangles(groupId, vertices, indices);
            return;
        }

        /// <summary>
        /// Copies a native line batch into managed arrays and forwards it to the abstract
        /// DrawLines.
        /// </summary>
        public override unsafe void DrawLines(int groupId, IntPtr pLineVertices, int vertexCount, bool indicesValid, IntPtr pIndices, int indexCount)
        {
            int i;
            VerifierUtil.mwvAbstractRendererPrimitives.LineVertex* pVertex;
            int* pIndex;
            VerifierUtil.mwvAbstractRendererPrimitives.LineVertex* pFirstVertex = (VerifierUtil.mwvAbstractRendererPrimitives.LineVertex*)pLineVertices.ToPointer();
            pIndex = (int*)pIndices.ToPointer();
            RenderedLineVertex[] vertices = new RenderedLineVertex[vertexCount];
            int[] indices = new int[indexCount];
            i = 0;
            if (0 < vertexCount)
            {
                pVertex = pFirstVertex;
                do
                {
                    vertices[i] = new RenderedLineVertex(pVertex);
                    ++i;
                    // Line vertices are 28 bytes apart, so vertex 2 starts at byte 56. This stride
                    // must match the native LineVertex layout.
                    pVertex = ((VerifierUtil.mwvAbstractRendererPrimitives.LineVertex*)((IntPtr)pVertex + 28));
                }
                while (i < vertexCount);
            }
            i = 0;
            if (0 < indexCount)
            {
                do
                {
                    indices[i] = pIndex[i];
                    ++i;
                }
                while (i < indexCount);
            }
            this.DrawLines(groupId, vertices, indices);
            return;
        }

        /// <summary>
        /// The empty try with the cleanup in finally makes the base release run as a finally block,
        /// so a thread abort cannot interrupt it partway.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
            return;
        }
    }
}
