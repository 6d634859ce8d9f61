using System.Collections.Generic;

namespace MeldeRix.Graphics
{
    /// <summary>
    /// Collects the OpenGL objects of disposed renderers, which may be disposed on any thread,
    /// so that the thread owning the GL context deletes them with <see cref="CleanUp"/>.
    /// </summary>
    public class GraphicsResourceManager
    {
        private readonly object syncRoot = new object();
        private readonly List<OpenGLResources> resourcesToCleanUp = new List<OpenGLResources>();

        public void AddGraphicsResourceToCleanUp(OpenGLResources resources)
        {
            lock (syncRoot)
            {
                resourcesToCleanUp.Add(resources);
            }
        }

        /// <summary>
        /// Deletes the collected objects; call it with the GL context current.
        /// </summary>
        public void CleanUp()
        {
            List<OpenGLResources> resources;
            lock (syncRoot)
            {
                resources = new List<OpenGLResources>(resourcesToCleanUp);
                resourcesToCleanUp.Clear();
            }
            foreach (OpenGLResources r in resources)
            {
                foreach (int list in r.DisplayListIDs)
                    MeldeRix.Graphics.OpenGL.GL.DeleteLists(list, 1);
                foreach (int buffer in r.VBOIDs)
                    MeldeRix.Graphics.OpenGL.GL.DeleteBuffer(buffer);
            }
        }
    }
}
