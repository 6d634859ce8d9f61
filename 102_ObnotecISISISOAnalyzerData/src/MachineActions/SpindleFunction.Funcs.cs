using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    /// <summary>
    /// Values the analyzer's spindle and polygoning functions keep on a spindle action that it does not declare, and the names
    /// under which they set the declared ones.
    /// </summary>
    public partial class SpindleFunction
    {
        /// <summary>Function that made the action (<see cref="MachineAction.Function"/>).</summary>
        public IFunction Source
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>State of the spindle (<see cref="SpindleState"/>).</summary>
        public EnumSpindleState State
        {
            get { return this.SpindleState; }
            set { this.SpindleState = value; }
        }

        /// <summary>Polygoning parameters of the action (<see cref="PolygoningParameters"/>).</summary>
        public PolygoningParameters Polygoning
        {
            get { return this.PolygoningParameters; }
            set { this.PolygoningParameters = value; }
        }

        /// <summary>Block number of the action.</summary>
        public int BlockNumber { get; set; }

        /// <summary>Position (chainage) of the action.</summary>
        public double Location { get; set; }

        /// <summary>Logical program line of the action.</summary>
        public int LogicalLine { get; set; }

        /// <summary>Register (interpreter state) of the spindle the action applies to.</summary>
        public object Register { get; set; }

        /// <summary>Kind of spindle command (direction of rotation).</summary>
        public int FunctionType { get; set; }

        /// <summary>Action number of the action.</summary>
        public int ActionNumber { get; set; }

        /// <summary>Tool the spindle turns.</summary>
        public int NumberOfTool { get; set; }

        /// <summary>Speed asked for; null keeps the spindle's current speed.</summary>
        public double? RequestedSpeed { get; set; }

        /// <summary>Sets <see cref="FunctionType"/>.</summary>
        public void SetFunctionType(int _FunctionType)
        {
            this.FunctionType = _FunctionType;
        }

        /// <summary>Sets the function that made the action.</summary>
        public void SetContainerFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Sets <see cref="ActionNumber"/>.</summary>
        public void SetActionNumber(int _ActionNumber)
        {
            this.ActionNumber = _ActionNumber;
        }

        /// <summary>Sets <see cref="NumberOfTool"/>.</summary>
        public void SetNumberOfTool(int _Tool)
        {
            this.NumberOfTool = _Tool;
        }

        /// <summary>Sets <see cref="SpindleState"/>.</summary>
        public void SetSpindleState(EnumSpindleState _State)
        {
            this.SpindleState = _State;
        }

        /// <summary>Sets the speed asked for; with a value it is also the action's <see cref="Speed"/>.</summary>
        public void SetSpindleSpeed(double? _Speed)
        {
            this.RequestedSpeed = _Speed;
            if (_Speed.HasValue)
            {
                this.Speed = _Speed.Value;
            }
        }
    }
}
