/*
 * Adds list overloads that write each Curve or Surface in order through the single-item Write and
 * return this, so calls can be chained.
 */
using System;
using System.Collections.Generic;

namespace MeldeRix
{
    public partial class IGESLogger : IDisposable
    {
        unsafe mwIGESLogger* mIgesWriter;

        /// <summary>
        /// An empty list writes nothing; a null list throws when foreach starts.
        /// </summary>
        public IGESLogger Write(System.Collections.Generic.List<Curve> geos)
        {
            foreach (var v in geos)
            {
                this.Write(v);
            }
            return this;
        }

        public IGESLogger Write(System.Collections.Generic.List<Surface> geos)
        {
            foreach (var v in geos)
            {
                this.Write(v);
            }
            return this;
        }

        unsafe mwIGESLogger* GetIGESLogger()
        {
            return mIgesWriter;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
