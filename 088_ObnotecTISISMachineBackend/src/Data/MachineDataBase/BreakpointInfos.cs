namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    using global::Holders;
    using global::TISIS.MachineBackend.Access.Data;

    /// <summary>
    /// Holds a program breakpoint as two controller-bound values: a program number and an execution
    /// time.
    /// </summary>
    public class BreakpointInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Breakpoint program number.
        /// </summary>
        private SingleValueData<short> _ProgramNumber;

        /// <summary>
        /// Breakpoint programed execution time in seconds.
        /// </summary>
        private SingleValueData<int> _Time;

        /// <summary>
        /// Initializes a new instance of the <see cref="BreakpointInfos"/> class.
        /// </summary>
        /// <param name="_ProgramCncVariableName">The program number variable.</param>
        /// <param name="_TimeCncVariableName">The time in seconds variable.</param>
        public BreakpointInfos(string _ProgramCncVariableName, string _TimeCncVariableName)
        {
            // Both values are created against the result of InstanceHolder0702.Invoke(), and the
            // program number is bound before the time.
            this.ProgramNumber = new SingleValueData<short>(_ProgramCncVariableName, InstanceHolder0702.Invoke());
            this.Time = new SingleValueData<int>(_TimeCncVariableName, InstanceHolder0702.Invoke());
        }

        /// <summary>
        /// Gets or sets the programed breakpoint program number.
        /// </summary>
        public SingleValueData<short> ProgramNumber
        {
            get
            {
                return this._ProgramNumber;
            }

            set
            {
                this._ProgramNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the programed breakpoint execution time in seconds.
        /// </summary>
        public SingleValueData<int> Time
        {
            get
            {
                return this._Time;
            }

            set
            {
                this._Time = value;
            }
        }

        public bool IsDefined
        {
            get
            {
                // The time check depends on whether a program number is set; a program number of 0
                // skips the time check entirely.
                if (this.ProgramNumber.Value != 0)
                {
                    // Both sides are cast to uint, so a negative time compares as a very large
                    // value rather than as less than the stored bound.
                    return (uint)this.Time.Value > (uint)ResourceBlobReader.ReadInt32(9536);
                }

                // With no program number, the result is a fixed stored value and does not depend
                // on Time.
                return ResourceBlobReader.ReadInt32(9540) != 0;
            }
        }

        public void SetBreakpoint(short _Program, int _Time)
        {
            // The program number is written before the time.
            this.ProgramNumber.Value = _Program;
            this.Time.Value = _Time;
        }

        public void ResetBreakpoint()
        {
            // The time is written before the program number, the reverse of SetBreakpoint; both
            // reset values are read from the resource blob.
            this.Time.Value = ResourceBlobReader.ReadInt32(9544);
            this.ProgramNumber.Value = (short)ResourceBlobReader.ReadInt32(9548);
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler == null) return;
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
