// Parameters the SwissST26NCE dialect (SwissST26NCEISO) decodes for the ST26 cycles and its tool-set function under
// names those classes do not declare: kept on the class as the decoder wrote them.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    public partial class TemperatureCompensationSensing
    {
        public FunctionParameter<double> Temperature { get; set; }
        public FunctionParameter<double> Approach { get; set; }
        public FunctionParameter<double> Position { get; set; }
        public FunctionParameter<double> Speed { get; set; }
        public FunctionParameter<double> Distance { get; set; }
    }

    public partial class PartVariables
    {
        public FunctionParameter<double> Diameter { get; set; }
        public FunctionParameter<double> Geometry { get; set; }
        public FunctionParameter<double> Feed { get; set; }
        public FunctionParameter<double> Safety { get; set; }
        public FunctionParameter<double> Time { get; set; }
        public FunctionParameter<int> ToolIndex { get; set; }
        public FunctionParameter<double> Depth { get; set; }
        public FunctionParameter<double> Tolerance { get; set; }
        public FunctionParameter<int> Position { get; set; }
        public FunctionParameter<double> Length { get; set; }
        public FunctionParameter<double> Speed { get; set; }
        public FunctionParameter<double> Distance { get; set; }
        public FunctionParameter<double> Radius { get; set; }
    }

    public partial class PartFeeding
    {
        public FunctionParameter<double> Approach { get; set; }
        public FunctionParameter<double> Time { get; set; }
        public FunctionParameter<double> Start { get; set; }
        public FunctionParameter<double> Depth { get; set; }
        public FunctionParameter<double> End { get; set; }
    }

    public partial class EndOfBarTest
    {
        public FunctionParameter<double> Approach { get; set; }
        public FunctionParameter<double> Force { get; set; }
        public FunctionParameter<double> Time { get; set; }
        public FunctionParameter<double> Start { get; set; }
        public FunctionParameter<double> Depth { get; set; }
        public FunctionParameter<double> End { get; set; }
        public FunctionParameter<double> Angle { get; set; }
        public FunctionParameter<double> Tolerance { get; set; }
        public FunctionParameter<double> Position { get; set; }
        public FunctionParameter<double> Length { get; set; }
    }

    public partial class InitialCutting
    {
        public FunctionParameter<double> Length { get; set; }
    }

    public partial class PartPickOff
    {
        public FunctionParameter<double> Approach { get; set; }
    }

    public partial class PositionCutting
    {
        public FunctionParameter<double> Approach { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26
{
    public partial class ToolSetFunction
    {
        public Block AssociatedBlock { get; set; }
        public bool IsOnSubSpindle { get; set; }
        public CodeElement ToolPlace { get; set; }
        public FunctionParameter<int> ToolIndex { get; set; }
        public FunctionParameter<int> Geometry { get; set; }
    }
}
