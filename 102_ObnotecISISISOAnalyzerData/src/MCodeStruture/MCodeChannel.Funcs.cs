using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture
{
    /// <summary>
    /// Values the analyzer's M-code functions keep on an M-code channel that it does not declare, and the names under which they
    /// read the declared ones.
    /// </summary>
    public partial class MCodeChannel
    {
        /// <summary>M code decoded on the channel (<see cref="DecodingMCode"/>).</summary>
        public MCode MCode
        {
            get { return this.DecodingMCode; }
            set { this.DecodingMCode = value; }
        }

        /// <summary>Channel, sub-machine and order of an activation block, as a chain of nodes.</summary>
        public MCodeNode Channel { get; set; }

        /// <summary>Machine the channel belongs to.</summary>
        public int Machine { get; set; }

        /// <summary>State of the channel.</summary>
        public int State { get; set; }

        /// <summary>Whether the channel activates (rather than deactivates) its function.</summary>
        public bool IsActivation { get; set; }

        /// <summary>Name of the function that uses the channel.</summary>
        public string FunctionName { get; set; }

        /// <summary>Function the channel is tied to.</summary>
        public IFunction UsedBy { get; set; }

        /// <summary>Ties the channel to the function that uses it.</summary>
        public void MarkAsUsed(IFunction _Function)
        {
            this.UsedBy = _Function;
        }

        /// <summary>Sets <see cref="State"/>.</summary>
        public void SetStateValue(int _State)
        {
            this.State = _State;
        }

        /// <summary>Sets <see cref="Machine"/>.</summary>
        public void SetMachineValue(int _Machine)
        {
            this.Machine = _Machine;
        }

        /// <summary>Sets <see cref="IsActivation"/>.</summary>
        public void SetIsActivation(bool _IsActivation)
        {
            this.IsActivation = _IsActivation;
        }

        /// <summary>Sets <see cref="FunctionName"/>.</summary>
        public void SetFunctionName(string _FunctionName)
        {
            this.FunctionName = _FunctionName;
        }
    }

    /// <summary>
    /// One level (channel, sub-machine or order) of an M-code activation block.
    /// </summary>
    public class MCodeNode
    {
        /// <summary>Next level, or null.</summary>
        public MCodeNode Next { get; set; }

        /// <summary>Whether the level is a fixed value or a parameter that takes the programmed value.</summary>
        public eBlockMType BlockType { get; set; }

        /// <summary>Value of the level.</summary>
        public int Value { get; set; }

        /// <summary>Sets <see cref="Value"/>.</summary>
        public void Set(int _Value)
        {
            this.Value = _Value;
        }
    }

    /// <summary>
    /// Kind of a level of an M-code activation block.
    /// </summary>
    public enum eBlockMType
    {
        None,
        Parameter
    }
}
