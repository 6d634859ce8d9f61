// Member G907_ManagementAxis reads on its macro base: the axis the function was created for, which it compares with
// the axis an axis code resolves to. No caller shows where that axis is set, so it reads as not determined.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Axis the function instance drives (G907); not determined.</summary>
        protected Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis Axis
        {
            get { throw new NotSupportedException("The target of MacroFunctionBase.Axis is not determined."); }
        }
    }
}
