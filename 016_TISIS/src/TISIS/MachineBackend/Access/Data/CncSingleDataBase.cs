namespace TISIS.MachineBackend.Access.Data
{
    using Access.DataAccess;
    using Common.Data;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Class defininig a single access to CncData with generic conversion
    /// </summary>
    /// <typeparam name="T">Destinatio data type</typeparam>
    public abstract class CncSingleDataBase<T> : INotifyPropertyChanged
        where T : IConvertible
    {
        // ================================
        // Variable declarations
        // ================================

        /// <summary>
        /// Cnc Data name with a sense for engineers
        /// </summary>
        private string cncDataName;

        /// <summary>
        /// Cnc Data access informations
        /// </summary>
        private CncData cncData;

        #region CncDataName

        /// <summary>
        /// Gets or sets Cnc Data name with a sense for engineers
        /// </summary>
        public string CncDataName
        {
            get => this.cncDataName;
            set => this.cncDataName = value;
        }

        #endregion CncDataName

        #region CncData

        /// <summary>
        /// Gets or sets Cnc Data access informations
        /// </summary>
        public CncData CncDataAccessInfos
        {
            get => this.cncData;
            set => this.cncData = value;
        }

        #endregion CncData

        #region INotifyPropertyChanged Membres

        /// <summary>
        /// Declaration for property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Membres

        #region Data

        /// <summary>
        /// Gets or sets The value
        /// </summary>
        public abstract T CncDataValue
        {
            get; set;
        }

        /// <summary>
        /// Function to get a Cnc Data value
        /// </summary>
        /// <returns>The value</returns>
        public T GetCncDataValue()
        {
            // label read
            ushort labelRead = TISIS.MachineBackend.Access.DataAccess.CncDataAccessService.GetLastReadLabel();

            // Each branch reads through the service with the exact primitive type and boxes the
            // result back to T. The casts through object are needed because a generic T cannot be
            // cast straight to a primitive. Only bool, byte, short, int, uint and double are
            // handled.
            if (typeof(T) == typeof(bool))
            {
                return (T)(object)CncDataAccessService.GetSingleCncDataValue<bool>(labelRead, this.CncDataAccessInfos);
            }

            if (typeof(T) == typeof(byte))
            {
                return (T)(object)CncDataAccessService.GetSingleCncDataValue<byte>(labelRead, this.CncDataAccessInfos);
            }

            if (typeof(T) == typeof(short))
            {
                return (T)(object)CncDataAccessService.GetSingleCncDataValue<short>(labelRead, this.CncDataAccessInfos);
            }

            if (typeof(T) == typeof(int))
            {
                return (T)(object)CncDataAccessService.GetSingleCncDataValue<int>(labelRead, this.CncDataAccessInfos);
            }

            if (typeof(T) == typeof(uint))
            {
                return (T)(object)CncDataAccessService.GetSingleCncDataValue<uint>(labelRead, this.CncDataAccessInfos);
            }

            if (typeof(T) == typeof(double))
            {
                return (T)(object)CncDataAccessService.GetSingleCncDataValue<double>(labelRead, this.CncDataAccessInfos);
            }

            // Any other IConvertible type, such as float, long or string, reaches this line and
            // throws NotSupportedException. A new type needs a branch both here and in
            // SetCncDataValue.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Function to set a Cnc Data value
        /// </summary>
        /// <param name="_Value">The value</param>
        public void SetCncDataValue(T _Value)
        {
            // label read
            ushort labelRead = TISIS.MachineBackend.Access.DataAccess.CncDataAccessService.GetLastReadLabel();

            // The same label from GetLastReadLabel is passed to the write as to a read. Unboxing
            // _Value must name its exact runtime type, so each branch unboxes to T's own type
            // first.
            if (typeof(T) == typeof(bool))
            {
                bool value = (bool)(object)_Value;
                // The short the service returns here is discarded, as it is in every other branch,
                // so a failed write is not reported to the caller.
                CncDataAccessService.SetSingleCncDataValue<bool>(labelRead, this.CncDataAccessInfos, value);
                return;
            }

            if (typeof(T) == typeof(byte))
            {
                byte value = (byte)(object)_Value;
                short result = CncDataAccessService.SetSingleCncDataValue<byte>(labelRead, this.CncDataAccessInfos, value);
                return;
            }

            if (typeof(T) == typeof(short))
            {
                short value = (short)(object)_Value;
                short result = CncDataAccessService.SetSingleCncDataValue<short>(labelRead, this.CncDataAccessInfos, value);
                return;
            }

            if (typeof(T) == typeof(int))
            {
                int value = (int)(object)_Value;
                short result = CncDataAccessService.SetSingleCncDataValue<int>(labelRead, this.CncDataAccessInfos, value);
                return;
            }

            // The uint is written through the int overload. The unchecked conversion keeps the bit
            // pattern, so for example 4294967295 is sent as -1.
            if (typeof(T) == typeof(uint))
            {
                // Unboxing must go to uint first; unboxing the boxed uint straight to int would
                // throw InvalidCastException.
                int value = (int)(uint)(object)_Value;
                short result = CncDataAccessService.SetSingleCncDataValue<int>(labelRead, this.CncDataAccessInfos, value);
                return;
            }

            if (typeof(T) == typeof(double))
            {
                double value = (double)(object)_Value;
                short result = CncDataAccessService.SetSingleCncDataValue<double>(labelRead, this.CncDataAccessInfos, value);
                return;
            }

            // Unsupported types throw here, mirroring GetCncDataValue.
            throw new NotSupportedException();
        }

        #endregion Data

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="_PropertyName">The name of the property that has changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The delegate is copied to a local before the null check, so a handler removed on
            // another thread between the check and the call cannot cause a NullReferenceException.
            var h = this.PropertyChanged;
            h?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }

}
