using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Values the G950 decoders of the DECO dialects keep on the tool rotation that it does not declare (their addresses and
    /// types differ from its declared M, S, T, D and R). A decoder stores either the parameter read from the program or,
    /// when none was given, a default value, so each is kept as a <see cref="DecodedValue{T}"/>.
    /// </summary>
    public partial class SetToolRotation
    {
        // EvoDECO16ISO_10_transformed.cs
        public DecodedValue<int> NumberOfSpindle { get; set; }
        public DecodedValue<int> ToolIDNumber { get; set; }
        public DecodedValue<int> ToolRotationDirection { get; set; }
        public DecodedValue<int> ToolRotationSpeed { get; set; }
        public DecodedValue<int> SpindleAngle { get; set; }
        public DecodedValue<double> ToolEngagementDuration { get; set; }

        // EvoDECO20ISO_10.G944G945G950Decoders.cs: the values read under L, E, U and Y, or the minimum of each address written as default
        public DecodedValue<int> ParameterL { get; set; }
        public DecodedValue<int> ParameterE { get; set; }
        public DecodedValue<int> ParameterU { get; set; }
        public DecodedValue<double> ParameterY { get; set; }

        // EvoDECO32ISO_10.G944G945G950Decoders.cs: the values read under A, J, K, R and W
        public FunctionParameter<int> A { get; set; }
        public FunctionParameter<int> J { get; set; }
        public FunctionParameter<int> K { get; set; }
        public FunctionParameter<int> R { get; set; }
        public FunctionParameter<double> W { get; set; }

        /// <summary>Where in the program each of those values was read, by value name.</summary>
        public Dictionary<string, int> posSyntaxElement { get; } = new Dictionary<string, int>();
    }
}
