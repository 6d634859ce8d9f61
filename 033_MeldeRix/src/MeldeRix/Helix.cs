/*
 * Wraps a native helix in a managed object that holds one NativeHelix pointer; GetHelix returns
 * that pointer unchanged for internal callers.
 */
namespace MeldeRix
{
    public class Helix
    {
        private unsafe Native.NativeHelix *ppHelix;

        /// <summary>
        /// Requests an 8-byte block and fills it with Module1.qez from helix. A null block leaves
        /// ok false, so that null is passed to Module1.delete and the field stays null.
        /// </summary>
        internal unsafe Helix(Native.NativeHelix* helix)
        {
            this.ppHelix = null;
            Native.NativeHelix *ptr = (Native.NativeHelix*)Module1.@new(8);
            bool ok = false;
            Native.NativeHelix* created;
            try
            {
                if (ptr == null)
                {
                    created = null;
                }
                else
                {
                    Native.NativeHelix *result = Module1.qez(ptr, helix);
                    ok = true;
                    created = result;
                }
            }
            finally
            {
                if (!ok)
                {
                    Module1.delete(ptr);
                }
            }
            this.ppHelix = created;
        }

        internal unsafe Native.NativeHelix* GetHelix()
        {
            return (this.ppHelix);
        }
    }
}
