/*
 * Reads and writes an array of CNC values of type T through CncDataAccessService. It uses the
 * client id from Devices.Machine and the CncDataAccessInfos descriptor. Both directions pick a
 * branch by comparing T to bool, byte, short, int and double. The read side fetches an array of
 * that exact type and converts each element to T. The write side copies each T into an array of
 * that type before sending it. Derived classes supply the CncDataValue property and can raise
 * PropertyChanged through OnPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.DataAccess;
using TISIS.MachineBackend.Common;
using TISIS.MachineBackend.Common.Data;

namespace TISIS.MachineBackend.Access.Data
{
    public abstract partial class CncMultipleDataBase<T> : INotifyPropertyChanged where T : IConvertible
    {
        private string mCncDataName;
        /// <summary>
        /// Passed as-is to every read and write call, so it decides which CNC data the array comes
        /// from or goes to.
        /// </summary>
        private CncData mCncDataAccessInfos;

        /// <summary>
        /// Abstract, so each derived class decides how this property maps onto GetCncDataValue and
        /// SetCncDataValue.
        /// </summary>
        public abstract T[] CncDataValue { get; set; }

        public string CncDataName
        {
            get => mCncDataName;
            set => mCncDataName = value;
        }

        public CncData CncDataAccessInfos
        {
            get => mCncDataAccessInfos;
            set => mCncDataAccessInfos = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The exact-type checks mean an IConvertible T outside the five listed, such as long or
        /// float, ends at NotSupportedException. The result always has the same length as the array
        /// the service returns.
        /// </summary>
        public T[] GetCncDataValue()
        {
            var lClientId = Devices.Machine.ClientIdentificator;

            // Example with T = int: the service returns {5, 7}. ChangeType from int to int boxes
            // each value, and the (T) cast unboxes it, giving {5, 7}.
            if (typeof(T) == typeof(bool))
            {
                var lRawValues = CncDataAccessService.GetMultipleCncDataValue<bool>(lClientId, CncDataAccessInfos);
                var lRetVal = new T[lRawValues.Length];

                for (var lI = 0; lI < lRawValues.Length; lI += 1) lRetVal[lI] = (T)Convert.ChangeType(lRawValues[lI], typeof(T));

                return lRetVal;
            }

            if (typeof(T) == typeof(byte))
            {
                var lRawValues = CncDataAccessService.GetMultipleCncDataValue<byte>(lClientId, CncDataAccessInfos);
                var lRetVal = new T[lRawValues.Length];

                for (var lI = 0; lI < lRawValues.Length; lI += 1) lRetVal[lI] = (T) Convert.ChangeType(lRawValues[lI], typeof(T));

                return lRetVal;
            }

            if (typeof(T) == typeof(short))
            {
                var lRawValues = CncDataAccessService.GetMultipleCncDataValue<short>(lClientId, CncDataAccessInfos);
                var lRetVal = new T[lRawValues.Length];

                for (var lI = 0; lI < lRawValues.Length; lI += 1) lRetVal[lI] = (T) Convert.ChangeType(lRawValues[lI], typeof(T));

                return lRetVal;
            }

            if (typeof(T) == typeof(int))
            {
                var lRawValues = CncDataAccessService.GetMultipleCncDataValue<int>(lClientId, CncDataAccessInfos);
                var lRetVal = new T[lRawValues.Length];

                for (var lI = 0; lI < lRawValues.Length; lI += 1) lRetVal[lI] = (T)Convert.ChangeType(lRawValues[lI], typeof(T));

                return lRetVal;
            }

            if (typeof(T) == typeof(double))
            {
                var lRawValues = CncDataAccessService.GetMultipleCncDataValue<double>(lClientId, CncDataAccessInfos);
                var lRetVal = new T[lRawValues.Length];

                for (var lI = 0; lI < lRawValues.Length; lI += 1) lRetVal[lI] = (T) Convert.ChangeType(lRawValues[lI], typeof(T));

                return lRetVal;
            }

            // Reached for any T not matched above, for example float or string.
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null _Value throws at _Value.Length inside a matching branch. The service's return
        /// value is ignored in every branch.
        /// </summary>
        public void SetCncDataValue(T[] _Value)
        {
            var lClientId = Devices.Machine.ClientIdentificator;

            // For an unsupported T nothing is written and no exception is raised, unlike the
            // read side.
            if (typeof(T) == typeof(bool))
            {
                // A fresh array of the concrete element type is built because the service call is
                // made with bool[], not T[].
                var lValue = new bool[_Value.Length];
                for (var lI = 0; lI < _Value.Length; lI += 1) lValue[lI] = (bool) Convert.ChangeType(_Value[lI], typeof(bool));
                var unused = CncDataAccessService.SetMultipleCncDataValue(lClientId, CncDataAccessInfos, lValue);
                return;
            }

            if (typeof(T) == typeof(byte))
            {
                var lValue = new byte[_Value.Length];
                for (var lI = 0; lI < _Value.Length; lI += 1) lValue[lI] = (byte) Convert.ChangeType(_Value[lI], typeof(byte));
                var unused = CncDataAccessService.SetMultipleCncDataValue(lClientId, CncDataAccessInfos, lValue);
                return;
            }

            if (typeof(T) == typeof(short))
            {
                var lValue = new short[_Value.Length];
                for (var lI = 0; lI < _Value.Length; lI += 1) lValue[lI] = (short) Convert.ChangeType(_Value[lI], typeof(short));
                var unused = CncDataAccessService.SetMultipleCncDataValue(lClientId, CncDataAccessInfos, lValue);
                return;
            }

            if (typeof(T) == typeof(int))
            {
                var lValue = new int[_Value.Length];
                for (var lI = 0; lI < _Value.Length; lI += 1) lValue[lI] = (int) Convert.ChangeType(_Value[lI], typeof(int));
                var unused = CncDataAccessService.SetMultipleCncDataValue(lClientId, CncDataAccessInfos, lValue);
                return;
            }

            if (typeof(T) == typeof(double))
            {
                var lValue = new double[_Value.Length];
                for (var lI = 0; lI < _Value.Length; lI += 1) lValue[lI] = (double) Convert.ChangeType(_Value[lI], typeof(double));

                // As the last branch, it needs no return.
                var unused = CncDataAccessService.SetMultipleCncDataValue(lClientId, CncDataAccessInfos, lValue);
            }
        }

        /// <summary>
        /// CallerMemberName fills in the name of the calling property, so setters can call this
        /// with no argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
