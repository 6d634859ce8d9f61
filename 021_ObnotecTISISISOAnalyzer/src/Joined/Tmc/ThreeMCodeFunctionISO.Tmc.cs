namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    /// <summary>The M code the TMC functions give the M-code function they compose.</summary>
    public partial class ThreeMCodeFunctionISO
    {
        /// <summary>M code issued (<see cref="ThreeMCodeFunctionBase.FirstCode"/>).</summary>
        public new int Code
        {
            get { return this.FirstCode; }
            set { this.FirstCode = value; }
        }
        /// <summary>Address of the parameter the M code carries.</summary>
        public int ParameterAddress { get; set; }

        /// <summary>Address of the C code the M code carries.</summary>
        public int CCodeAddress { get; set; }

        /// <summary>Value the M code carries.</summary>
        public double CodeValue { get; set; }

        /// <summary>Sets the M code issued (<see cref="Code"/>).</summary>
        public void SetMCode(int _Code)
        {
            this.Code = _Code;
        }

        /// <summary>Sets <see cref="ParameterAddress"/>.</summary>
        public void SetParameterAddress(int _Address)
        {
            this.ParameterAddress = _Address;
        }

        /// <summary>Sets <see cref="CCodeAddress"/>.</summary>
        public void SetCCodeAddress(int _Address)
        {
            this.CCodeAddress = _Address;
        }

        /// <summary>Sets <see cref="CodeValue"/>.</summary>
        public void SetValue(double _Value)
        {
            this.CodeValue = _Value;
        }
    }
}
