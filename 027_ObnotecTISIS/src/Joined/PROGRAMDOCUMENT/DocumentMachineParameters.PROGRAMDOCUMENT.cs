// The machine values the program document's ISO analysis plot builds its machine
// definition with (ProgramDocumentBase.RunIsoAnalysis.cs RunIsoAnalysis: GetMachine(this).XUpperLimit ...): read by
// name from the machine parameters of the document's machine.
using System;
using System.Globalization;
using System.Linq;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Document
{
    /// <summary>The named machine parameters of a document's machine, as numbers.</summary>
    public class DocumentMachineParameters
    {
        private readonly MachineBase m_Machine;

        public DocumentMachineParameters(MachineBase _Machine)
        {
            m_Machine = _Machine;
        }

        /// <summary>The value of the machine parameter of that key (invariant number).</summary>
        public double GetValue(string _Key)
        {
            MachineParameter parameter = m_Machine != null && m_Machine.MachineParameters != null
                ? m_Machine.MachineParameters.FirstOrDefault(p => string.Equals(p.Key, _Key, StringComparison.OrdinalIgnoreCase))
                : null;
            if (parameter == null)
                throw new InvalidOperationException(string.Format("The machine has no parameter {0}.", _Key));
            return double.Parse(parameter.Value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public double XUpperLimit => GetValue(nameof(XUpperLimit));
        public double XLowerLimit => GetValue(nameof(XLowerLimit));
        public double Elevation => GetValue(nameof(Elevation));
        public double SideToolPoint => GetValue(nameof(SideToolPoint));
        public double RadiusCenterTailStockPoint => GetValue(nameof(RadiusCenterTailStockPoint));
        public double LoadUnloadXPosition => GetValue(nameof(LoadUnloadXPosition));
        public double LoadUnloadZPosition => GetValue(nameof(LoadUnloadZPosition));
        public double LoadUnloadTime => GetValue(nameof(LoadUnloadTime));
        public double MaximumRaisingTimes => GetValue(nameof(MaximumRaisingTimes));
        public double StraighteningDescreasingPotRace => GetValue(nameof(StraighteningDescreasingPotRace));
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The machine parameters of the document's machine.</summary>
        protected static DocumentMachineParameters GetMachine(ProgramDocumentBase _Document)
        {
            return new DocumentMachineParameters(_Document != null ? _Document.Machine : null);
        }
    }
}
