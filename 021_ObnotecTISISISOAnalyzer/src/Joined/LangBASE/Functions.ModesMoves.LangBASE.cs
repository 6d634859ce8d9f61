using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>Value the cylindrical interpolation decoder (ISOLanguageBase.PauseAndSpindleFunctions.cs) keeps on the function (L word).</summary>
    public partial class CylindricalInterpolationFunction
    {
        public FunctionParameter<double> Length { get; set; }
    }

    /// <summary>Value the constant surface speed decoder (ISOLanguageBase.DecodeConstantSurfaceSpeedFunctionOFF.cs) keeps on the function.</summary>
    public partial class ConstantSurfaceSpeedFunctionOFF
    {
        public FunctionParameter<double> Speed { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    /// <summary>Values the G52 decoder (ISOLanguageBase.ToolCompensationAndG52.cs) keeps on the function that it does not declare.</summary>
    public partial class AddingShiftingG52
    {
        private FunctionParameter<double> px, pz, pc, pxSmall;

        /// <summary>The element the shifting was read from.</summary>
        public CodeElement PositionInformation { get; private set; }

        public void SetPX(FunctionParameter<double> _Value) { this.px = _Value; }
        public void SetPZ(FunctionParameter<double> _Value) { this.pz = _Value; }
        public void SetPC(FunctionParameter<double> _Value) { this.pc = _Value; }
        public void SetPx(FunctionParameter<double> _Value) { this.pxSmall = _Value; }
        public FunctionParameter<double> GetPX() { return this.px; }
        public FunctionParameter<double> GetPZ() { return this.pz; }
        public FunctionParameter<double> GetPC() { return this.pc; }
        public FunctionParameter<double> GetPx() { return this.pxSmall; }
        public void SetPositionInformation(CodeElement _Element) { this.PositionInformation = _Element; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation
{
    /// <summary>Values the tool compensation decoder (ISOLanguageBase.ToolCompensationAndG52.cs) keeps on the function that it does not declare.</summary>
    public abstract partial class ToolCompensationFunctionBase
    {
        /// <summary>The G code of the compensation, as the decoder read it.</summary>
        public string GCode { get; private set; }

        /// <summary>The element the compensation was read from.</summary>
        public CodeElement PositionInformation { get; private set; }

        public void SetGCode(string _Code) { this.GCode = _Code; }
        public void SetPositionInformation(CodeElement _Element) { this.PositionInformation = _Element; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>Values the reference-move decoder (ISOLanguageBase.MoveValues.cs) keeps on a move that it does not declare.</summary>
    public abstract partial class MoveFunctionBase
    {
        private IDictionary<string, FunctionParameter<double>> g28Points;

        /// <summary>The intermediate points of a reference move, by axis.</summary>
        public IDictionary<string, FunctionParameter<double>> G28Points { get { return this.g28Points ?? (this.g28Points = new Dictionary<string, FunctionParameter<double>>()); } }
    }

    /// <summary>Value the move decoder (ISOLanguageBase.MoveValues.cs) keeps on a move that it does not declare (the Inv word).</summary>
    public abstract partial class MoveFunction
    {
        public DecodedValue<double> aInv { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>Values the outside whirling decoder (ISOLanguageBase.OutsideWhirling.cs) keeps on the function that it does not declare.</summary>
    public partial class OutsideWhirling
    {
        public FunctionParameter<int> AngleMaxValue { get; set; }
        public FunctionParameter<double> StockYDesviation { get; set; }
        public FunctionParameter<double> MaximumDepthOfCut { get; set; }
        public FunctionParameter<double> ReturnVelocity { get; set; }
        public FunctionParameter<int> CuttingEdges { get; set; }
        public FunctionParameter<double> StockXDesviation { get; set; }
        public FunctionParameter<int> MachiningRpm { get; set; }
        public FunctionParameter<int> ToolMagazinePosition { get; set; }
        public FunctionParameter<double> MachiningFeedSpeed { get; set; }
        public FunctionParameter<double> ToolDiameter { get; set; }
        public FunctionParameter<double> ApproachDistance { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>Value the indexing decoder (PELDANIX ISOLanguageBase.cs) keeps on the function.</summary>
    public partial class SpindleIndexing
    {
        public FunctionParameter<double> IsValid { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>The R parameters the cut initialisation decoder (PELDANIX TMCISOLanguageBase.cs) keeps on the function.</summary>
    public partial class VariableInitializationCut
    {
        private FunctionParameter<int> r13;
        private FunctionParameter<double> r21, r22, r24, r25, r26, r27, r28, r29, r30;

        public void SetR13(FunctionParameter<int> _Value) { this.r13 = _Value; }
        public void SetR21(FunctionParameter<double> _Value) { this.r21 = _Value; }
        public void SetR22(FunctionParameter<double> _Value) { this.r22 = _Value; }
        public void SetR24(FunctionParameter<double> _Value) { this.r24 = _Value; }
        public void SetR25(FunctionParameter<double> _Value) { this.r25 = _Value; }
        public void SetR26(FunctionParameter<double> _Value) { this.r26 = _Value; }
        public void SetR27(FunctionParameter<double> _Value) { this.r27 = _Value; }
        public void SetR28(FunctionParameter<double> _Value) { this.r28 = _Value; }
        public void SetR29(FunctionParameter<double> _Value) { this.r29 = _Value; }
        public void SetR30(FunctionParameter<double> _Value) { this.r30 = _Value; }
        public FunctionParameter<int> GetR13() { return this.r13; }
        public FunctionParameter<double> GetR21() { return this.r21; }
        public FunctionParameter<double> GetR22() { return this.r22; }
        public FunctionParameter<double> GetR24() { return this.r24; }
        public FunctionParameter<double> GetR25() { return this.r25; }
        public FunctionParameter<double> GetR26() { return this.r26; }
        public FunctionParameter<double> GetR27() { return this.r27; }
        public FunctionParameter<double> GetR28() { return this.r28; }
        public FunctionParameter<double> GetR29() { return this.r29; }
        public FunctionParameter<double> GetR30() { return this.r30; }
    }
}
