/*
 * Contract for aligning a set of program editors by a SynchronizationElement's groups, and for
 * checking their lines against those groups.
 */
using ISOTextEditor.Data;
using System.Collections.Generic;

namespace ISOTextEditor.Synchronizer
{
    public interface ISynchronizer
    {
        void Synchronize(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement);

        void SynchronizationControl(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement);
    }
}
