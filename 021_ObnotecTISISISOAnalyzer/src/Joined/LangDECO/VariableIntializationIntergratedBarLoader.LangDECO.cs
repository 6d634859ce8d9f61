using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Start-up variables the DECO dialects read into the bar-loader initialisation (G804) that it does not declare: their
    /// types or order differ from its declared parameters, so each is kept as plain data.
    /// </summary>
    public partial class VariableIntializationIntergratedBarLoader
    {
        // EvoDECO10ISO_10.FunctionDecoders.cs
        public FunctionParameter<double> RAXAlign { get; set; }
        public FunctionParameter<double> RAXfeed { get; set; }
        public FunctionParameter<double> SAXAlign { get; set; }
        public FunctionParameter<double> SAXfeed { get; set; }
        public FunctionParameter<int> AxisMasterClass { get; set; }
        public FunctionParameter<int> BarLenght { get; set; }

        // EvoDECO16ISO_10.BarLoaderAndToolIndexingCodes.cs: letters D and E, read with other types than the declared D and E parameters
        public FunctionParameter<double> ParameterD { get; set; }
        public FunctionParameter<int> ParameterE { get; set; }
    }
}
