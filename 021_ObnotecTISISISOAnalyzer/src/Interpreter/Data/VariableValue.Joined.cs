namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the interpreter's stores read the variable numbers and flags declared in
    /// VariableValue.cs: the key/variable number is the local number, the second number is the
    /// global number, and "dirty"/"has been modified" is the Modified flag.
    /// </summary>
    public partial class VariableValue
    {
        /// <summary>Number the variable is stored under (<see cref="LocalNumber"/>).</summary>
        public int Key
        {
            get { return this.LocalNumber; }
            set { this.LocalNumber = value; }
        }

        /// <summary>Number of the variable (<see cref="LocalNumber"/>).</summary>
        public int VariableNumber
        {
            get { return this.LocalNumber; }
            set { this.LocalNumber = value; }
        }

        /// <summary>Second number the variable is also stored under (<see cref="GlobalNumber"/>).</summary>
        public int SecondVariableNumber
        {
            get { return this.GlobalNumber; }
            set { this.GlobalNumber = value; }
        }

        /// <summary>Changed since the last snapshot (<see cref="Modified"/>).</summary>
        public bool HasBeenModified
        {
            get { return this.Modified; }
            set { this.Modified = value; }
        }

        /// <summary>Changed since the last snapshot (<see cref="Modified"/>).</summary>
        public bool IsDirty
        {
            get { return this.Modified; }
        }

        /// <summary>
        /// Set when the variable is stored under a number of the range shared between channels
        /// (32000 to 32999).
        /// </summary>
        public bool IsCommunable { get; set; }

        /// <summary>
        /// Full copy of the variable, as the snapshots of the interpretation state keep it.
        /// </summary>
        public object TakeLastFullState()
        {
            return this.Clone();
        }

        /// <summary>Number of the variable (<see cref="LocalNumber"/>).</summary>
        public int Number
        {
            get { return this.LocalNumber; }
            set { this.LocalNumber = value; }
        }

        /// <summary>Number of the variable (<see cref="LocalNumber"/>).</summary>
        public int VarNo
        {
            get { return this.LocalNumber; }
            set { this.LocalNumber = value; }
        }

        /// <summary>
        /// Index of the indexed variable table the variable belongs to.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The value is written with a decimal point.
        /// </summary>
        public bool HasDecimal { get; set; }

        /// <summary>
        /// Address the variable is written with in the program.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Creates the variable of the given number holding the given value.
        /// </summary>
        public static VariableValue CreateInstance(int _Number, double _Value)
        {
            return new VariableValue(_Number, _Value);
        }
    }
}
