namespace TISIS.MachineBackend.Access.Data
{
    /// <summary>
    /// Names under which the machine backend (088) reads and marks a CNC value: the change flag
    /// (IsChanged is HasChanged), the user's tick for writing back (IsSelected), the taking of
    /// another value (SetValue is Replace) and the notifications its value classes raise.
    /// </summary>
    public abstract partial class CncValueBase
    {
        private bool isSelected;

        public bool IsChanged
        {
            get { return this.HasChanged; }
            set { this.HasChanged = value; }
        }

        /// <summary>
        /// Ticked by the user to have the value written back to the CNC.
        /// </summary>
        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                this.OnPropertyChanged();
            }
        }

        public void SetValue(CncValueBase _Value, bool _TakeFromNC = false)
        {
            this.Replace(_Value, _TakeFromNC);
        }

        /// <summary>
        /// Called when the value's content was set: true marks it changed.
        /// </summary>
        protected void OnValueChanged(bool _HasChanged)
        {
            this.HasChanged = _HasChanged;
        }

        protected void OnNotifyPropertyChanged(string _PropertyName)
        {
            this.OnPropertyChanged(_PropertyName);
        }
    }
}
