using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    /// <summary>
    /// Values the analyzer's axis-switching functions keep on a switch action that the action does not declare, and the
    /// names under which they set the declared ones.
    /// </summary>
    public partial class AxisSwitchAction
    {
        /// <summary>Program line of the switch.</summary>
        public double LineNumber { get; set; }

        /// <summary>Program variables when the switch was made (the analyzer's variable dictionary).</summary>
        public object Variables { get; set; }

        /// <summary>Channel (path) of the switch (<see cref="Path"/>).</summary>
        public int Channel
        {
            get { return this.Path; }
            set { this.Path = value; }
        }

        /// <summary>Function that made the switch (<see cref="MachineAction.Function"/>).</summary>
        public IFunction SourceCode
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>Program block of the function that made the switch.</summary>
        public Block SourceCodeBlock { get; set; }

        /// <summary>Tokens of the function that made the switch.</summary>
        public List<Token> Tokens { get; set; }

        /// <summary>Name of the switch.</summary>
        public string Name { get; set; }

        /// <summary>Index of the switched axis.</summary>
        public int AxisIndex { get; set; }

        /// <summary>Number of the switching.</summary>
        public double SwitchingNumber { get; set; }

        /// <summary>Part (front or back) active when the switch was made.</summary>
        public int ActivePart { get; set; }

        /// <summary>Kinematic update the switch asks for.</summary>
        public int UpdateKinematic { get; set; }

        /// <summary>Keeps the tokens of the function that made the switch.</summary>
        public void Set(List<Token> _Tokens)
        {
            this.Tokens = _Tokens;
        }

        /// <summary>Sets <see cref="Name"/>.</summary>
        public void SetName(string _Name)
        {
            this.Name = _Name;
        }

        /// <summary>Sets the function that made the switch.</summary>
        public void AddBlockInfo(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Sets the function that made the switch.</summary>
        public void SetCurrentProgram(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Sets the channel (path) of the switch.</summary>
        public void AddChannel(int _Channel)
        {
            this.Path = _Channel;
        }

        /// <summary>Sets <see cref="SwitchingNumber"/>.</summary>
        public void SetSwitchingNumber(double _Number)
        {
            this.SwitchingNumber = _Number;
        }

        /// <summary>Sets <see cref="ActivePart"/>.</summary>
        public void SetActivePart(int _Part)
        {
            this.ActivePart = _Part;
        }

        /// <summary>Sets <see cref="UpdateKinematic"/>.</summary>
        public void SetUpdateKinematic(int _UpdateKinematic)
        {
            this.UpdateKinematic = _UpdateKinematic;
        }

        /// <summary>Sets <see cref="SwitchAction"/>.</summary>
        public void SetSwitchAction(EnumSwitchAction _SwitchAction)
        {
            this.SwitchAction = _SwitchAction;
        }
    }
}
