// A reference to a machine text (the technical value of a choice, e.g. yes / no / here, by its number), read
// by the EvoDECO axes using assistant. The machine texts are not part of the source, so reading one throws
// NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    internal sealed class MachineReference
    {
        private readonly int mNumber;

        internal MachineReference(int _Number)
        {
            mNumber = _Number;
        }

        public override string ToString()
        {
            throw new NotSupportedException("Machine text " + mNumber + " is not available.");
        }
    }
}
