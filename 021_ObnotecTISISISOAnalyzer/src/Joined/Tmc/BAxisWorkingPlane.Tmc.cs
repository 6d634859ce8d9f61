using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Working plane the B axis is set to by the B-axis functions.</summary>
    public class BAxisWorkingPlaneState
    {
        /// <summary>Whether the working plane is active.</summary>
        public bool IsActive { get; private set; }

        /// <summary>Activates or deactivates the working plane.</summary>
        public void SetActive(bool _Active)
        {
            this.IsActive = _Active;
        }
    }

    /// <summary>Value of a numbered axis position variable.</summary>
    public class AxisPosition : VariableValue
    {
        public AxisPosition(int _LocalNumber, int _GlobalNumber, double _Position)
            : base(_LocalNumber, _GlobalNumber, _Position)
        {
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Root of a code element: the block (program line) that owns it.</summary>
    public class CodeRootElement
    {
        public CodeRootElement(Block _Block)
        {
            this.OwnerProgram = _Block;
        }

        /// <summary>Block (program line) the code element belongs to.</summary>
        public Block OwnerProgram { get; private set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Origin shift of an axis: the shift table, the axis and the value.</summary>
    public class OriginShiftValue
    {
        public OriginShiftValue(int _Table, int _Axis, double _Value)
        {
            this.Table = _Table;
            this.Axis = _Axis;
            this.Value = _Value;
        }

        /// <summary>Shift table the shift belongs to.</summary>
        public int Table { get; private set; }

        /// <summary>Axis shifted (its direction).</summary>
        public int Axis { get; private set; }

        /// <summary>Shift.</summary>
        public double Value { get; private set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Interpolation the B-axis settings select on a channel.</summary>
    public class BAxisInterpolationState
    {
        /// <summary>Whether the interpolation is selected.</summary>
        public bool IsActiveSelected { get; set; }
    }
}
