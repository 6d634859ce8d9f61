/*
 * Presents a native memory stream handle as a System.IO.Stream that reports it can read, seek and
 * write. Seeking is expressed entirely through Position and Length, GetRef resolves the handle for
 * native callers, and disposal frees the handle and then lets Stream finish its own disposal.
 */
namespace MeldeRix
{
    using Native;
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public partial class MemoryIOStream : Stream
    {
        private unsafe NativeMemoryStream* ppMemStr;

        /// <summary>
        /// The MarshalAs U1 attributes on these getters marshal the bool as a single byte.
        /// </summary>
        public override bool CanRead
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override bool CanSeek
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override bool CanWrite
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        private void Destroy()
        {
            FreeNative();
        }

        /// <summary>
        /// Does nothing; no buffered data is held at this level.
        /// </summary>
        public override void Flush()
        {
        }

        /// <summary>
        /// Each origin becomes an absolute Position: with Length 100, Seek(-10, End) sets Position
        /// to 90 and returns 90, while Seek(5, Current) from 90 returns 95. An origin outside the
        /// three cases leaves Position unchanged and just returns it.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Current:
                    Position += offset;
                    break;

                case SeekOrigin.Begin:
                    Position = offset;
                    break;

                case SeekOrigin.End:
                    Position = Length + offset;
                    break;
            }
            return Position;
        }

        /// <summary>
        /// Throws NotSupportedException, so the length cannot be changed through this method.
        /// </summary>
        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both Rewind overloads only set Position, to zero or to the given value.
        /// </summary>
        [Obsolete("Use Position or Seek instead")]
        public void Rewind()
        {
            Position = 0L;
        }

        [Obsolete("Use Position or Seek instead")]
        public void Rewind(long position)
        {
            Position = position;
        }

        /// <summary>
        /// Resolves the stored handle to the native mwMemoryIOStream through the pointer helper.
        /// </summary>
        internal unsafe mwMemoryIOStream* GetRef()
        {
            return mwManagedMemoryIOStreamPointer.Get(ppMemStr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally still runs base.Dispose(true) after the early return or if Destroy
            // throws.
            if (disposing)
            {
                try
                {
                    Destroy();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }

            try
            {
                FreeNative();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
