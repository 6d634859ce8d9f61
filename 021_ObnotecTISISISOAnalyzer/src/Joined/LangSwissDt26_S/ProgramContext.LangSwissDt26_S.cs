// The program variables the SwissDT26NCE_5TWISO turbo decoder (.6) falls back on, and the features the
// tool call reads. The context holds no program variable table, so the variable reads throw (target not determined).
using System;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        public bool IsDefinedVariable(string _Name) { throw new NotSupportedException("ProgramContext.IsDefinedVariable: target not determined"); }

        public double this[string _Name] { get { throw new NotSupportedException("ProgramContext[name]: target not determined"); } }

        /// <summary>The features of the machine the program runs on.</summary>
        public FeaturesManagementBase Features { get; set; }
    }
}
