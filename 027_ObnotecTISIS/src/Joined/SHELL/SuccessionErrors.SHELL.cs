// Names the output comparator (MultiProgram/OutputComparator.cs) uses for the succession errors' declared members.
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ProgramingError
{
    public partial class SuccessionError
    {
        /// <summary>Sets the message of the error (Message).</summary>
        public void SetNormalMessage(string _Message)
        {
            this.Message = _Message;
        }
    }

    public partial class SpindleError
    {
        /// <summary>The spindle whose registers differ or that only one side has.</summary>
        public Spindle Spindle { get; set; }

        /// <summary>The spindle register of the source (SourceSpindleRegister).</summary>
        public SpindleRegister Source
        {
            get { return this.SourceSpindleRegister; }
            set { this.SourceSpindleRegister = value; }
        }

        /// <summary>The spindle register of the target (DestinationSpindleRegister).</summary>
        public SpindleRegister Target
        {
            get { return this.DestinationSpindleRegister; }
            set { this.DestinationSpindleRegister = value; }
        }
    }

    public partial class AxisError
    {
        /// <summary>The axis register of the source (SourceAxisRegister).</summary>
        public AxisRegister Source
        {
            get { return this.SourceAxisRegister; }
            set { this.SourceAxisRegister = value; }
        }

        /// <summary>The axis register of the target (DestinationAxisRegister).</summary>
        public AxisRegister Target
        {
            get { return this.DestinationAxisRegister; }
            set { this.DestinationAxisRegister = value; }
        }
    }

    public partial class VariableError
    {
        /// <summary>The variable number on the source side (SourceVariableNumber).</summary>
        public int? SourceVariable
        {
            get { return this.SourceVariableNumber; }
            set { this.SourceVariableNumber = value; }
        }

        /// <summary>The variable number on the target side (DestinationVariableNumber).</summary>
        public int? TargetVariable
        {
            get { return this.DestinationVariableNumber; }
            set { this.DestinationVariableNumber = value; }
        }

        /// <summary>The variable value on the source side (SourceVariableValue).</summary>
        public double Source
        {
            get { return this.SourceVariableValue; }
            set { this.SourceVariableValue = value; }
        }

        /// <summary>The variable value on the target side (DestinationVariableValue).</summary>
        public double Target
        {
            get { return this.DestinationVariableValue; }
            set { this.DestinationVariableValue = value; }
        }
    }
}

namespace Singletons
{
    /// <summary>
    /// Hidden texts of the program comparer (packed resource strings): no values here.
    /// </summary>
    internal static partial class TSsc
    {
        internal static string ProgramComparerControl_SpindlesAreNotWell
        {
            get { throw new System.NotSupportedException(); }
        }

        internal static string ProgramComparerControl_GeometricEntitiesAreNotWell
        {
            get { throw new System.NotSupportedException(); }
        }

        internal static string ProgramComparerControl_VariablesAreNotWell
        {
            get { throw new System.NotSupportedException(); }
        }
    }
}
