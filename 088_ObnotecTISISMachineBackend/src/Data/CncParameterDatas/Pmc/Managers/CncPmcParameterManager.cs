/*
 * Reads and writes PMC data for one address type. The values are Byte unless the caller chooses
 * otherwise, and the E address type also gets a group table. Reads turn raw CncData into parameter
 * objects whose values are replaced in place. Writes only send selected values and then clear the
 * selection.
 */
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Values;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Processing;
using System.Collections.Generic;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc;
using System.Collections.ObjectModel;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Managers
{
    public class CncPmcParameterManager : CncPmcParameterManagerBase
    {
        private ObservableCollection<PmcGroupDataTable> m_PmcTable;

        public CncPmcParameterManager(EnumPmcAddressType _AddressType)
            : base(_AddressType)
        {
            this.SetCncDataType(EnumCncDataType.PmcData);
            this.SetPmcDataType(EnumPmcDataType.Byte);
        }

        /// <summary>
        /// Only the E address type gets a PmcTable, built from the provided length before base
        /// initialization runs. For other types PmcTable stays null.
        /// </summary>
        public override void Initialize()
        {
            if (this.GetAddressType() == EnumPmcAddressType.AddressE)
            {
                ushort pmcLength = PmcLenghtProvider.Provide();
                this.PmcTable = PmcGroupDataTableProvider.Provide(
                    PmcRegisterDataTableProvider.Provide(pmcLength));
            }
            base.Initialize();
        }

        public ObservableCollection<PmcGroupDataTable> PmcTable
        {
            get { return m_PmcTable; }
            set { m_PmcTable = value; }
        }

        protected override CncDataParameterBase GetInstance(EnumPmcDataType _ValueType, ushort _ParameterNumber)
        {
            // Bool uses the byte parameter, Word uses the short parameter, and any other type
            // yields null.
            switch (_ValueType)
            {
                case EnumPmcDataType.Byte:
                    return new ByteCncPmcDataParameter(_ParameterNumber, this.GetAddressType());
                case EnumPmcDataType.Word:
                    return new ShortCncPmcDataParameter(_ParameterNumber, this.GetAddressType());
                case EnumPmcDataType.Bool:
                    return new ByteCncPmcDataParameter(_ParameterNumber, this.GetAddressType());
            }

            return null;
        }

        protected override CncDataParameterBase GetData<T>(CncData _CncData)
        {
            // Reads one value of type T and wraps it in a CncPmcValue. The parameter created for
            // the number and sub-number then takes that value through Replace.
            T t = CncParameterProcessing.Read<T>(_CncData);

            CncDataParameterBase _ParameterBase = this.GetInstance(_CncData.GetNumber(), _CncData.GetSubNumber());

            CncPmcValue<T> value = new CncPmcValue<T>() { Value = t };
            _ParameterBase.GetValues().Replace(value, false);

            return _ParameterBase;
        }

        /// <summary>
        /// Each value read becomes its own parameter, with the address advanced by the element
        /// length of the manager's data type. For example, start 100 with length 2 gives addresses
        /// 100, 102 and 104 for three values.
        /// </summary>
        protected override List<CncDataParameterBase> GetDatas<T>(CncData _CncData)
        {
            List<T> _ReadMultiple = CncParameterProcessing.ReadMultiple<T>(_CncData);

            int _Length = this.GetPmcDataType().GetElementLength();

            ushort _Number = _CncData.GetNumber();

            List<CncDataParameterBase> _CncParameterDatas = new List<CncDataParameterBase>();

            foreach (T t in _ReadMultiple)
            {
                CncDataParameterBase _ParameterBase = this.GetInstance(_Number, _CncData.GetSubNumber());

                CncPmcValue<T> _Value = new CncPmcValue<T>() { Value = t };
                _ParameterBase.GetValues().Replace(_Value, false);

                _CncParameterDatas.Add(_ParameterBase);

                _Number += (ushort)_Length;
            }

            return _CncParameterDatas;
        }

        protected override int SetData<T>(CncData _CncData, CncDataParameterBase _CncParameter)
        {
            // Return codes: 0 means the value was not selected and nothing was written, 1 means it
            // was written, and -1 means the parameter or its value is not of the PMC type for T.
            if (!_CncParameter.GetValues().IsSelected)
            {
                return 0;
            }

            CncPmcDataParameter<T> _Parameter = _CncParameter as CncPmcDataParameter<T>;
            if (_Parameter != null)
            {
                CncPmcValue<T> _Value = _Parameter.GetValues() as CncPmcValue<T>;
                if (_Value != null)
                {
                    CncParameterProcessing.Write<T>(_CncData, _Value.Value);
                    // The selection is cleared after the write so the same value is not sent again
                    // on the next pass.
                    _Value.IsSelected = false;
                    return 1;
                }
            }

            return -1;
        }
    }
}
