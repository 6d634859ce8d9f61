namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    /// <summary>
    /// Settings the base language's M-code treatment (ISOLanguageBase.MCodeTreatment.cs) gives the device functions it builds from an M
    /// code (collet, timers, general M code): channel, group and code of the M code, the register the device returns and
    /// its masks.
    /// </summary>
    public abstract partial class ThreeMCodeFunctionBase
    {
        /// <summary>Group of the M code.</summary>
        public int MCodeGroup { get; set; }

        /// <summary>Register the device returns.</summary>
        public int ReturnedRegister { get; set; }

        /// <summary>Axes mask of the device.</summary>
        public int AxesMask { get; set; }

        /// <summary>Timing mask of the device.</summary>
        public int TimingMask { get; set; }

        /// <summary>Mask of the device.</summary>
        public int Mask { get; set; }

        /// <summary>Sets the channel the M code acts on (<see cref="ChannelNumber"/>).</summary>
        public void AddChannel(int _Channel)
        {
            this.ChannelNumber = _Channel;
        }

        /// <summary>Sets <see cref="MCodeGroup"/>.</summary>
        public void AddMCodeGroup(int _Group)
        {
            this.MCodeGroup = _Group;
        }

        /// <summary>Sets the M code the function issues (<see cref="FirstCode"/>).</summary>
        public void AddMCode(double _Code)
        {
            this.FirstCode = (int)_Code;
        }

        /// <summary>Sets <see cref="ReturnedRegister"/>.</summary>
        public void AddReturnedRegister(int _Register)
        {
            this.ReturnedRegister = _Register;
        }

        /// <summary>Sets <see cref="AxesMask"/>.</summary>
        public void AddAxesMask(int _Mask)
        {
            this.AxesMask = _Mask;
        }

        /// <summary>Sets <see cref="TimingMask"/>.</summary>
        public void AddTimingMask(int _Mask)
        {
            this.TimingMask = _Mask;
        }

        /// <summary>Sets <see cref="Mask"/>.</summary>
        public void AddMask(int _Mask)
        {
            this.Mask = _Mask;
        }
    }
}
