/*
 * Reads CNC diagnostic data through the FWENCParameterDiagInfo helpers, using the FOCAS handle
 * held by the base manager, and turns each diagnostic record into a typed parameter object.
 * InitializeInfo fills the base fields for minimum, maximum and total register count.
 * CreateParameterData first checks the shared m_CncParameters cache; on a miss it reads the
 * record, notes its data type, indicator and arrange type, builds a parameter object and caches
 * it. GetInstance chooses the concrete diagnostic class for a value type.
 */
using System;
using System.Collections.Generic;
using TISIS.MachineBackend.Access.Data;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Managers
{
    public partial class CncDiagnosticManager : CncParameterManagerBase
    {
        public CncDiagnosticManager(Machine _Machine)
            : base(_Machine)
        {
            // Runs after the base constructor, so this tag overrides whatever data type the base
            // may have set.
            this.m_CncDataType = global::TISIS.MachineBackend.Common.Enums.EnumCncDataType.Diagnostic;
        }

        protected override CncParameterBase CreateParameterData(ushort _ParameterNumber)
        {
            // A cache hit returns the existing object, so repeated calls for one number share a
            // single instance and the CNC is not read again.
            if (this.m_CncParameters.ContainsKey(_ParameterNumber))
                return this.m_CncParameters[_ParameterNumber];

            var _Parameter = FWENCParameterDiagInfo.GetInformation(m_FocasHandle, (short)_ParameterNumber);
            // When no record comes back for the number, null is returned and nothing is cached, so
            // a later call for the same number tries the read again.
            if (_Parameter == null)
                return null;

            this.CncValueTypes.Add(_Parameter.DataType); //! Los tipos de datos que uso este CNC
            this.CncValueIndicators.Add(_Parameter.Indicator); //! Los tipos de datos que uso este CNC
            this.CncArrangeTypes.Add(_Parameter.ArrangeType); //! Los tipos de datos que uso este CNC
            //! We create the class depend of the data
            var _NewParameter = this.CreateParameterData(_Parameter.DataType, _Parameter.ArrangeType);

            // Number and data type are copied from the read record onto the new object before the
            // record itself is added to it.
            _NewParameter.SetParameterNumber(_Parameter.Number);
            _NewParameter.SetParameterDataType(_Parameter.DataType);

            _NewParameter.Add(_Parameter);

            // The cache key is the requested number, while the object carries the number reported
            // in the record.
            this.m_CncParameters.Add(_ParameterNumber, _NewParameter);

            return _NewParameter;
        }

        protected override void InitializeInfo()
        {
            ushort _FocasHandle = m_FocasHandle;
            // Range bounds and register count are read from the CNC for the current handle and
            // kept in base fields.
            m_Minimum = FWENCParameterDiagInfo.GetMinimumDataNumber(_FocasHandle);
            m_Maximum = FWENCParameterDiagInfo.GetMaximumDataNumber(_FocasHandle);
            m_TotalNubmer = FWENCParameterDiagInfo.GetNumberOfRegisters(_FocasHandle);
        }

        protected override List<global::TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters.CncParameterInfoBase> ReadInformation(ushort _FocasHandle, short _Number, short _NumberToRead)
        {
            return FWENCParameterDiagInfo.GetInformationCollectionEx(FWENCParameterDiagInfo.GetInformationCollectionEx(_FocasHandle, _Number, _NumberToRead));
        }

        protected override int GetMaximumToRead()
        {
            return global::TISIS.MachineBackend.Wrapper.Constants.MaxNcData;
        }

        /// <summary>
        /// Bool and the diagnostic DT_BIT code both give a bool diagnostic, Byte a byte one, Word a
        /// short one and Long an int one; any other value type gives null.
        /// </summary>
        protected override CncDataParameterBase GetInstance(global::TISIS.MachineBackend.Common.Enums.EnumPmcDataType _ValueType, ushort _ParameterNumber)
        {
            switch (_ValueType)
            {
                case global::TISIS.MachineBackend.Common.Enums.EnumPmcDataType.Bool:
                case (global::TISIS.MachineBackend.Common.Enums.EnumPmcDataType)ODBNCDIAG_DataType.DT_BIT:
                    return new BoolCncDiagnostic(_ParameterNumber);
                case global::TISIS.MachineBackend.Common.Enums.EnumPmcDataType.Byte:
                    return new ByteCncDiagnostic(_ParameterNumber);
                case global::TISIS.MachineBackend.Common.Enums.EnumPmcDataType.Word:
                    return new ShortCncDiagnostic(_ParameterNumber);
                case global::TISIS.MachineBackend.Common.Enums.EnumPmcDataType.Long:
                    return new IntCncDiagnostic(_ParameterNumber);
            }
            return null;
        }

        public override bool SetData(CncDataParameterBase _CncParameter)
        {
			return false;
        }

    }
}
