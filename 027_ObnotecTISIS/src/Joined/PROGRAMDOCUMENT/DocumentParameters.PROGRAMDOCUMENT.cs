// The DNC service a program document rebuilds when it gets its machine
// (ProgramDocumentBase.SetMachine.cs SetMachine: this.DNCService = new DNCService(new DocumentParameters(
// _MachineType, this.Machine, unit))): the document's parameters (machine type, machine and unit) the
// service works with, set before the extra axes and the observer read the machine.
using Obnotec.DNCLib;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Document
{
    /// <summary>The machine type, machine and unit a program document works with.</summary>
    public sealed class DocumentParameters
    {
        public DocumentParameters(EnumMachineType _MachineType, MachineBase _Machine, EnumUnit _Unit)
        {
            MachineType = _MachineType;
            Machine = _Machine;
            Unit = _Unit;
        }

        public EnumMachineType MachineType { get; private set; }

        public MachineBase Machine { get; private set; }

        public EnumUnit Unit { get; private set; }
    }

    /// <summary>The DNC service of a program document, for its parameters.</summary>
    public sealed class DNCService
    {
        public DNCService(DocumentParameters _Parameters)
        {
            Parameters = _Parameters;
        }

        public DocumentParameters Parameters { get; private set; }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The DNC service for the document's current machine and unit (null until a machine is set).</summary>
        public DNCService DNCService { get; set; }
    }
}
