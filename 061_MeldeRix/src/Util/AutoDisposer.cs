/*
 * Reference-counts disposal of a shared IDisposable. Every AutoDisposer registers a private token
 * against the wrapped object in a static map, and the object is disposed only when the last token
 * for it is removed. For example, if two AutoDisposers wrap one stream, disposing the first leaves
 * one token and the stream open. Disposing the second empties the set, removes the entry and
 * disposes the stream.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace MeldeRix.Util
{
    public class AutoDisposer : IDisposable
    {
        private IDisposable objectToDispose;
        /// <summary>
        /// Gives each instance its own identity in the map's set; as a fresh object, it never
        /// collides with another instance's token.
        /// </summary>
        private readonly object token = new object();
        /// <summary>
        /// Static map from each wrapped object to the tokens of the AutoDisposer instances that
        /// still reference it. Access is guarded by locking the map itself.
        /// </summary>
        private static Dictionary<IDisposable, HashSet<object>> objectMap =
            new Dictionary<IDisposable, HashSet<object>>();

        public AutoDisposer(IDisposable objectToDispose)
        {
            if (objectToDispose == null)
            {
                throw new ArgumentNullException(
                    MemberName.For(() => objectToDispose));
            }

            this.objectToDispose = objectToDispose;
            Register(token, objectToDispose);
        }

        /// <summary>
        /// Runs only if Dispose was not called. It still unregisters, so an undisposed wrapper can
        /// dispose the shared object on the finalizer thread.
        /// </summary>
        ~AutoDisposer()
        {
            Dispose(false);
        }

        public IDisposable Object
        {
            get { return objectToDispose; }
        }

        private static void Register(object refHolder, IDisposable objectToDispose)
        {
            lock (objectMap)
            {
                HashSet<object> refHolders;
                if (!objectMap.TryGetValue(objectToDispose, out refHolders))
                {
                    objectMap.Add(objectToDispose, refHolders = new HashSet<object>());
                }

                if (!refHolders.Add(refHolder))
                {
                    throw new InvalidOperationException("The AutoDisposer already references the object");
                }
            }
        }

        private static void Unregister(object refHolder, IDisposable objectToDispose)
        {
            bool doDispose;

            lock (objectMap)
            {
                HashSet<object> refHolders;
                if (!objectMap.TryGetValue(objectToDispose, out refHolders))
                {
                    throw new InvalidOperationException("Cannot unregister as the objectToDispose was never registered");
                }

                if (!refHolders.Remove(refHolder))
                {
                    throw new InvalidOperationException("The AutoDisposer does not reference the object");
                }

                // The map entry is removed under the lock, but Dispose is called after the lock is
                // released, so disposing the wrapped object does not hold the global map lock.
                doDispose = refHolders.Count == 0;
                if (doDispose)
                {
                    objectMap.Remove(objectToDispose);
                }
            }
            
            if (doDispose)
            {
                objectToDispose.Dispose();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        private void Dispose(bool disposing)
        {
            // Nulling the field makes a second Dispose a no-op instead of throwing from
            // Unregister.
            if (objectToDispose != null)
            {
                Unregister(token, objectToDispose);
                objectToDispose = null;
            }
        }
    }
}
