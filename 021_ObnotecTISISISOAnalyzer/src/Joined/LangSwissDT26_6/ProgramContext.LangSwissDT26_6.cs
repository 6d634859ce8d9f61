// Throwing (target not determined): ProgramContext.GetGlobalParameterAssignatedTo.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        /// <summary>
        /// The global variable assigned to each numbered parameter of the program, by number (SwissDT26_6NCEISO.PartPickOffAndPolygoning.cs sets a
        /// "used as global variable" flag when a parameter's text is the one assigned to its number); empty until filled.
        /// </summary>
        public IDictionary<int, string> GlobalParametersAssignation { get; } = new Dictionary<int, string>();

        /// <summary>The parameter assigned to an NC alias variable, the value a decoder takes when the block gives none: not determined.</summary>
        public FunctionParameter<double> GetGlobalParameterAssignatedTo(Obnotec.BusinessDomain.Alias.Types.VariableType _Variable)
        {
            throw new NotSupportedException("ProgramContext.GetGlobalParameterAssignatedTo: target not determined");
        }
    }
}
