using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas
{
    /// <summary>
    /// Data manager base class for CNC data (represents a type of parameters - tool tables, tool data...)
    /// </summary>
    public abstract class CncDataManagerBase : IDisposable
    {   
        #region Attributes

        private bool isInitialized = false;

        private bool loading = false;

        private EnumCncDataType dataType;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Indicates if the pmc datamanger is currently loading datas
        /// </summary>
        public bool Loading
        {
            get
            {
                return loading;
            }
            set
            {
                loading = value;
                // Raised on every set, even if the value is unchanged, so the screen is told each
                // time loading starts or stops.
                OnPropertyChanged(nameof(Loading));
            }
        }

        /// <summary>
        /// Indicates if the manager has been initialized
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return isInitialized;
            }
            protected set
            {
                isInitialized = value;
            }
        }

        /// <summary>
        /// Data type of the data manager
        /// </summary>
        public EnumCncDataType DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Event raised when a GUI property is updated
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected CncDataManagerBase()
        {
            
        }

        #endregion Constructor

        #region Methods

        #region Abstract methods

        /// <summary>
        /// Gets the height of an item (always 1, which let's imagine the matrix as a linear structure)
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public abstract int GetHeightItemByIndex(int _Index);

        /// <summary>
        /// Checks the validity of a parameter number based on information provided by CNC
        /// </summary>
        /// <param name="_ParameterNumber"></param>
        /// <returns></returns>
        public abstract bool CheckParameter(int _ParameterNumber);

        /// <summary>
        /// Initializes manager
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// Gets the total number of parameters
        /// </summary>
        /// <returns></returns>
        public abstract int GetNumberElements();

        /// <summary>
        /// Gets the total number of octet representing the manager
        /// </summary>
        /// <returns></returns>
        public abstract int GetNumberElementsOctet();
        
        /// <summary>
        /// Gets an instance of a data parameter based on the type of value and the parameter number
        /// </summary>
        /// <param name="_ValueType"></param>
        /// <param name="_ParameterNumber"></param>
        /// <returns></returns>
        protected abstract CncDataParameterBase GetInstance(EnumPmcDataType _ValueType, ushort _ParameterNumber);

        /// <summary>
        /// Gets all parameter of the manager
        /// <paramref name="_MustBeRefreshed">Indicates if the data datas must be refreshed</paramref>
        /// </summary>
        /// <returns></returns>
        public abstract List<CncDataParameterBase> GetAllDatas(bool _MustBeRefreshed = false);

        /// <summary>
        /// Gets a list of datas managed by a manager
        /// </summary>
        /// <param name="_ParameterNumber">Parameter number</param>
        /// <param name="_NumberOfElements">Number of expected elements</param>
        /// <param name="_MustBeRefreshed">Indicates if the data datas must be refreshed</param>
        /// <returns></returns>
        public abstract List<CncDataParameterBase> GetRangeDatas(ushort _ParameterNumber, ushort _NumberOfElements, bool _MustBeRefreshed = false);

        /// <summary>
        /// Sets data on the CNC.
        /// </summary>
        /// <param name="_CncParameter">Parameters</param>
        /// <returns></returns>
        public abstract bool SetData(CncDataParameterBase _CncParameter);

        /// <summary>
        /// Gets the minimum value of the manager
        /// </summary>
        /// <returns></returns>
        public abstract int GetMinimum();

        /// <summary>
        /// Gets the maximum value of the manager
        /// </summary>
        /// <returns></returns>
        public abstract int GetMaximum();

        /// <summary>
        /// Gets the index by the address
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public abstract int GetAddressByIndex(int _Index);

        /// <summary>
        /// Gets the address by the index
        /// </summary>
        /// <param name="_Address"></param>
        /// <returns></returns>
        public abstract int GetIndexByAddress(ushort _Address);

        #endregion Abstract methods

        #region Methods

        /// <summary>
        /// Checks if a value is relevent for a PMC datatype
        /// </summary>
        /// <param name="_ValueType"></param>
        /// <param name="_NewValue"></param>
        /// <param name="_Unsigned"></param>
        /// <param name="_BaseNumber"></param>
        /// <returns></returns>
        public bool CheckValue(EnumPmcDataType _ValueType, string _NewValue, bool _Unsigned, short _BaseNumber = 10)
        {
            // An empty string is rejected for signed types; for unsigned types it goes on to the
            // conversion below.
            if (_NewValue == String.Empty)
                if (!_Unsigned)
                    return false;
            switch (_ValueType)
            {
                // Bits are checked with the byte range 0..255, so any byte-sized value is accepted
                // for a bit.
                case EnumPmcDataType.Bool:
                case EnumPmcDataType.Byte:
                    try
                    {
                        // Convert.ToByte throws on text that is not a number in the given base or
                        // is outside 0..255; any exception means the value is rejected.
                        byte lValue = Convert.ToByte(_NewValue, _BaseNumber);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    return true;
                case EnumPmcDataType.Word:
                    try
                    {
                        // Convert.ToInt16 accepts -32768..32767 in base 10; in base 2, 8 or 16 the
                        // text is read as a 16-bit pattern, so "FFFF" gives -1.
                        short lValue = Convert.ToInt16(_NewValue, _BaseNumber);
                        // For unsigned words the value must fit 0..32767 after conversion, so
                        // values above 32767 are rejected rather than widened.
                        if (_Unsigned && lValue < 0)
                            return false;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    return true;
                case EnumPmcDataType.Long:
                    try
                    {
                        // Same rule as words, with the Int32 range; unsigned long words are
                        // limited to 0..2147483647.
                        int lValue = Convert.ToInt32(_NewValue, _BaseNumber);
                        if (_Unsigned && lValue < 0)
                            return false;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    return true;
            }
            // Any data type not listed above is treated as invalid.
            return false;
        }

        /// <summary>
        /// Gets a single data (the first one found)
        /// </summary>
        /// <param name="_ParameterNumber"></param>
        /// <param name="_MustBeRefreshed"></param>
        /// <returns></returns>
        public CncDataParameterBase GetSingleData(ushort _ParameterNumber, bool _MustBeRefreshed = false)
        {
            // Asks the derived manager for a range of one element starting at the parameter
            // number.
            List<CncDataParameterBase> lCncDatas = GetRangeDatas(_ParameterNumber, 1, _MustBeRefreshed);
            // A null or empty range both give null, so callers only need a null check.
            if (lCncDatas == null)
                return null;
            if (lCncDatas.Count() > 0)
                return lCncDatas.FirstOrDefault();
            return null;
        }

        /// <summary>
        /// Gets a list of indexes which indicates the top visible line for each columns
        /// </summary>
        /// <param name="_MaxHeight">Maximum number of lines visible by column</param>
        /// <param name="_StartIndex">Top index which has possibly already bee got (usually constant by columns)</param>
        /// <param name="_NbCols">Number of columns</param>
        /// <param name="_Inversed">Indicates if the indexes are computed backwards</param>
        /// <returns></returns>
        public List<int> GetIndexByMaximumHeight(int _MaxHeight, int _StartIndex, int _NbCols, bool _Inversed = false)
        {
            List<int> lIndexes = new List<int>();
            // Step of +1 walks forward through the elements, -1 walks backward; wrapping below
            // keeps the index inside 0..GetNumberElements()-1.
            int i = 1;
            if (_Inversed)
                i = -1;
            int lIndexByColsCount = _StartIndex;
            int lNbLineSaclulated = 0;
            for (int lNbCol = 0; lNbCol < _NbCols; lNbCol += 1)
            {
                int lCurrentHeightByColsCount = _MaxHeight;
                while (lCurrentHeightByColsCount > 0)
                {
                    // A repeated index means the walk wrapped around the whole list, so every
                    // element already fits; the result becomes all indexes
                    // 0..GetNumberElements()-1 and this column stops.
                    if (lIndexes.Contains(lIndexByColsCount))
                    {
                        lIndexes = Enumerable.Range(0, GetNumberElements()).ToList();
                        break;
                    }
                    lIndexes.Add(lIndexByColsCount);
                    lNbLineSaclulated += 1;
                    // With item heights of 1, a column of height 3 takes exactly 3 indexes, e.g.
                    // start 8 of 10 elements gives 8, 9, 0.
                    lCurrentHeightByColsCount -= GetHeightItemByIndex(lIndexByColsCount);
                    lIndexByColsCount += i;
                    // Wrap the index at both ends so the list is walked as a ring.
                    if (lIndexByColsCount < 0)
                        lIndexByColsCount = GetNumberElements() - 1;
                    if (lIndexByColsCount > GetNumberElements() - 1)
                        lIndexByColsCount = 0;
                }
                // A negative remainder means the last item added overflowed the column height; it
                // is dropped so it can start the next column instead.
                if (lCurrentHeightByColsCount < 0)
                {
                    lIndexes.RemoveAt(lIndexes.Count - 1);
                    lNbLineSaclulated -= 1;
                    // Lines remain in this column, so the next column starts right after the last
                    // kept index, one step in the walk direction.
                    if (lNbLineSaclulated > 0)
                        lIndexByColsCount = lIndexes.LastOrDefault() + i;
                    else
                    {
                        // No lines fit in this column, and the list is empty, so the start index
                        // is kept on its own as the top line.
                        if (lIndexes.Count() == 0)
                            lIndexes.Add(_StartIndex);
                        else
                        {
                            // lTemp is not wrapped here; only lIndexByColsCount is, so lTemp can
                            // be -1 or GetNumberElements() when the walk crosses an end.
                            int lTemp = lIndexes.LastOrDefault() + i;
                            if (lIndexByColsCount < 0)
                                lIndexByColsCount = GetNumberElements() - 1;
                            if (lIndexByColsCount > GetNumberElements() - 1)
                                lIndexByColsCount = 0;
                            lIndexes.Add(lTemp);
                        }
                        lIndexByColsCount = lIndexes.LastOrDefault() + i;
                        if (lIndexByColsCount < 0)
                            lIndexByColsCount = GetNumberElements() - 1;
                        if (lIndexByColsCount > GetNumberElements() - 1)
                            lIndexByColsCount = 0;
                    }
                    // The line count is per column and restarts for the next one.
                    lNbLineSaclulated = 0;
                }
            }
            // With zero columns, or when nothing was added, the start index is still returned so
            // callers always get at least one entry.
            if (lIndexes.Count() == 0)
                lIndexes.Add(_StartIndex);
            // A backward walk collects indexes in descending order; reversing returns them
            // ascending.
            if (_Inversed)
                lIndexes.Reverse();
            return lIndexes;
        }

        /// <summary>
        /// Disposes properly the manager
        /// </summary>
        public virtual void Dispose()
        {
            
        }

        /// <summary>
        /// Raises datas of a Gui property
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler first keeps it from becoming null between the check and the call
            // if a subscriber detaches on another thread.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null)
                return;            
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion Methods

        #endregion Methods
    }
}
