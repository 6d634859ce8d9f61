using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    /// <summary>What the TMC language's tool call (TMCISOLanguageBase.SetToolParameters / DecodeGeometryTool) sets on the tool-setting function.</summary>
    public partial class ToolSetFunction
    {
        /// <summary>Tool parameter number of the tool call.</summary>
        public FunctionParameter<int> ToolParameterNumber { get; set; }

        /// <summary>Slave mode of the multitooling.</summary>
        public FunctionParameter<int> MultitoolingModeSlave { get; set; }

        /// <summary>Preset code of the tool call.</summary>
        public string PresetCode { get; set; }

        /// <summary>Sets the block the function was interpreted from (<see cref="SimpleFunction.Block"/>).</summary>
        public void SetInterpretedBlock(Block _Block)
        {
            this.Block = _Block;
        }

        /// <summary>Programs the tool number from the value of a code element.</summary>
        public void SetToolNumber(CodeElement _CodeElement)
        {
            this.ToolNumber = new FunctionParameter<int>(this.ToolNumber.ParameterName, int.Parse(_CodeElement.Value.Value, CultureInfo.InvariantCulture), _CodeElement);
        }

        /// <summary>Sets <see cref="ToolParameterNumber"/>.</summary>
        public void SetToolParameterNumber(FunctionParameter<int> _Parameter)
        {
            this.ToolParameterNumber = _Parameter;
        }

        /// <summary>Sets <see cref="MultitoolingModeSlave"/>.</summary>
        public void SetMultitoolingModeSlave(FunctionParameter<int> _Parameter)
        {
            this.MultitoolingModeSlave = _Parameter;
        }

        /// <summary>Sets <see cref="MultitoolingModeSlave"/> to a value.</summary>
        public void SetMultitoolingModeSlave(int _Value)
        {
            this.MultitoolingModeSlave = new FunctionParameter<int>(nameof(MultitoolingModeSlave), _Value, null);
        }

        /// <summary><see cref="PresetCode"/>.</summary>
        public string GetPresetCode()
        {
            return this.PresetCode;
        }
    }
}
