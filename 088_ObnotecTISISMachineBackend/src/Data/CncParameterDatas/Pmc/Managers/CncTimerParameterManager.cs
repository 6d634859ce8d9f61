/*
 * Manages PMC timer data at the T address type, read as Word elements with Byte as a sub data
 * type, for up to eight timers. Reads stop at the last timer address. Each word read becomes a
 * timer value that carries its 1-based timer index and a timer type looked up from the provided
 * path number and that index. Writes of selected values send both the timer type and the value,
 * then clear the selection.
 */
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Values;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Processing;
using System.Collections.Generic;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;
using System.Linq;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Managers
{
    public partial class CncTimerParameterManager : CncPmcParameterManagerBase
    {
        public CncTimerParameterManager()
            : base(EnumPmcAddressType.AddressT)
        {
            this.SetCncDataType(EnumCncDataType.PmcData);
            this.SetPmcDataType(EnumPmcDataType.Word);

            this.SetPmcSubDataTypes(new List<EnumPmcDataType>() { EnumPmcDataType.Byte });
        }

        public override int GetNumberElements()
        {
            return 8;
        }

        public override int GetMinimum()
        {
            // Uses the first address range only. With no range the minimum falls back to 1. An
            // empty address list gives 0.
            PmcAddressRangeInfo _Info = this.InternalGetPmcAddressRange().FirstOrDefault();
            if (_Info == null)
            {
                return 1;
            }

            int _Length = this.GetPmcDataType().GetElementLength();
            return _Info.GetAddresses(_Length).FirstOrDefault();
        }

        public override int GetMaximum()
        {
            // Takes the last address of the first range for the element length. Without any range
            // the maximum falls back to 8.
            PmcAddressRangeInfo _Info = this.InternalGetPmcAddressRange().FirstOrDefault();
            if (_Info == null)
            {
                return 8;
            }

            int _Length = this.GetPmcDataType().GetElementLength();
            return _Info.GetAddresses(_Length).LastOrDefault();
        }

        protected override CncDataParameterBase GetInstance(EnumPmcDataType _ValueType, ushort _ParameterNumber)
        {
            // Only Word creates a timer parameter. Every other data type yields null.
            if (_ValueType == EnumPmcDataType.Word)
            {
                return new ShortCncPmcTimerParameter(_ParameterNumber);
            }

            return null;
        }

        protected override CncDataParameterBase GetData<T>(CncData _CncData)
        {
            // A start past the maximum returns a bare parameter without reading from the control.
            if (_CncData.GetNumber() > this.GetMaximum())
            {
                return this.GetInstance(_CncData.GetSubNumber(), _CncData.GetNumber());
            }

            int _Length = this.GetPmcDataType().GetElementLength();
            // The address is turned into a 1-based timer index. For example, address 6 with length
            // 2 gives 6 / 2 + 1 = 4.
            ushort _Index = (ushort)(_CncData.GetNumber() / _Length + 1);

            ushort _PathNumber = PmcLenghtProvider.Provide();

            T t = CncParameterProcessing.Read<T>(_CncData);

            CncDataParameterBase _ParameterBase = this.GetInstance(_CncData.GetNumber(), _CncData.GetSubNumber());

            // The value carries the index and the timer type as well as the raw value, so SetData
            // can later write the type back for the same timer.
            CncPmcTimerValue<T> value = new CncPmcTimerValue<T>() { Number = _Index, TimerType = GetType(_PathNumber, _Index), Value = t };

            _ParameterBase.GetValues().Replace(value, false);

            return _ParameterBase;
        }

        protected override List<CncDataParameterBase> GetDatas<T>(CncData _CncData)
        {
            // A start beyond the last timer address yields an empty list and no read.
            if (_CncData.GetNumber() > this.GetMaximum())
            {
                return new List<CncDataParameterBase>();
            }

            int _Length = this.GetPmcDataType().GetElementLength();
            // The read is cut so it does not run past the last timer address, for example start 4,
            // 10 elements, length 2 and maximum 14 gives 6 elements.
            if ((_CncData.GetNumber() + _CncData.GetElementToRead() * _Length) > this.GetMaximum())
            {
                _CncData.SetElementToRead((ushort)((this.GetMaximum() - _CncData.GetNumber()) / _Length + 1));
            }

            ushort _PathNumber = PmcLenghtProvider.Provide();

            List<T> _ReadMultiple = CncParameterProcessing.ReadMultiple<T>(_CncData);

            ushort _Number = _CncData.GetNumber();

            List<CncDataParameterBase> _CncParameterDatas = new List<CncDataParameterBase>();

            // Addresses step by the element length from the start. Any value whose index would be
            // above 8 is read but skipped. For example, with length 2, address 16 gives index 9
            // and is dropped.
            foreach (T t in _ReadMultiple)
            {
                ushort _Index = (ushort)(_Number / _Length + 1);
                if (_Index <= 8)
                {
                    EnumPmcTimerType _TimerType = GetType(_PathNumber, _Index);

                    CncDataParameterBase _ParameterBase = this.GetInstance(_Number, _CncData.GetSubNumber());

                    CncPmcTimerValue<T> value = new CncPmcTimerValue<T>() { Number = _Index, TimerType = _TimerType, Value = t };

                    _ParameterBase.GetValues().Replace(value, false);

                    _CncParameterDatas.Add(_ParameterBase);
                }
                _Number += (ushort)_Length;
            }

            return _CncParameterDatas;
        }

        protected override int SetData<T>(CncData _CncData, CncDataParameterBase _CncParameter)
        {
            // Return codes match the plain PMC manager: 0 when the value is not selected, 1 after
            // writing, and -1 when the parameter or its value is not a timer type for T.
            if (!_CncParameter.GetValues().IsSelected)
            {
                return 0;
            }

            CncPmcTimerParameter<T> _Parameter = _CncParameter as CncPmcTimerParameter<T>;
            if (_Parameter != null)
            {
                ushort _PathNumber = PmcLenghtProvider.Provide();

                CncPmcTimerValue<T> _Value = _Parameter.GetValues() as CncPmcTimerValue<T>;
                if (_Value != null)
                {
                    // The timer type is set for the stored index before the value itself is
                    // written. The results of both calls do not affect the return value.
                    bool _TypeChanged = SetType(_PathNumber, _Value.Number, _Value.TimerType);
                    int _Changed = CncParameterProcessing.Write<T>(_CncData, _Value.Value);
                    _Value.IsSelected = false;
                    return 1;
                }
            }

            return -1;
        }
    }
}
