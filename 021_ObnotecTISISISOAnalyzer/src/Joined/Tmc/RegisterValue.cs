namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Value written to a register (a numbered variable) of a register group.</summary>
    public class RegisterValue
    {
        public RegisterValue(int _Group, int _Register, double _Value)
        {
            this.Group = _Group;
            this.Register = _Register;
            this.Value = _Value;
        }

        /// <summary>Group of registers the register belongs to.</summary>
        public int Group { get; private set; }

        /// <summary>Number of the register.</summary>
        public int Register { get; private set; }

        /// <summary>Value written.</summary>
        public double Value { get; private set; }
    }
}
