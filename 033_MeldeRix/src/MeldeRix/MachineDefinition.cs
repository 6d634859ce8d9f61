/*
 * Wraps one native DestructibleRecordQe record, built from a caller's record. The internal
 * constructor creates the record and GetMWObject hands out its raw pointer. Dispose frees the
 * record and clears the pointer.
 */
using System;
using System.Runtime.ExceptionServices;

namespace MeldeRix
{
    /// <summary>
    /// This class represents the machine definition.
    /// </summary>
    public class MachineDefinition : IDisposable
    {
        /// <summary>
        /// Owned by this instance. It is null until construction succeeds and again after release.
        /// </summary>
        private unsafe Native.DestructibleRecordQe* pMachDef;

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool disposing)
        {
            // Both paths run the same steps: Module1.mfg, then Module1.delete, then clearing the
            // pointer.
            if (!disposing)
            {
                this.ReleaseOnFinalize();
            }
            else
            {
                this.ReleaseOnDispose();
            }
        }

        private unsafe void ReleaseOnDispose()
        {
            Native.DestructibleRecordQe* machDef = this.pMachDef;
            if (machDef != null)
            {
                Module1.mfg(machDef);
                Module1.delete(machDef);
            }
            // With the pointer cleared, a repeated Dispose passes the null check and makes no
            // native calls.
            this.pMachDef = null;
        }

        private unsafe void ReleaseOnFinalize()
        {
            Native.DestructibleRecordQe* machDef = this.pMachDef;
            if (machDef != null)
            {
                Module1.mfg(machDef);
                Module1.delete(machDef);
            }
            this.pMachDef = null;
        }

        internal unsafe MachineDefinition(Native.DestructibleRecordQe* source)
        {
            this.pMachDef = null;
            // An 8-byte block is filled by Module1.qje from source. If qje throws, constructed
            // stays false and the finally block deletes the block, so pMachDef stays null. A null
            // block gives a null record without calling qje.
            Native.DestructibleRecordQe* memory = (Native.DestructibleRecordQe*)Module1.@new(8u);
            bool constructed = false;
            Native.DestructibleRecordQe* machDef;
            try
            {
                machDef = memory != null ? Module1.qje(memory, source) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(memory);
                }
            }
            this.pMachDef = machDef;
        }

        /// <summary>
        /// Returns the pointer without handing over ownership. After Dispose it is null.
        /// </summary>
        internal unsafe Native.DestructibleRecordQe* GetMWObject()
        {
            return this.pMachDef;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
