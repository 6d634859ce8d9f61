/*
 * Pairs a PMC data type value with a CNC parameter object; the constructor sets both, and the
 * properties read or replace them with no checks, so either one may be null or changed later.
 */
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc
{
    public partial class CncDictValue
    {
        private EnumPmcDataType _ValueType;
        private CncDataParameterBase _CncParameter;
        public CncDictValue(EnumPmcDataType _ValueType, CncDataParameterBase _CncParameter)
        {
            this._ValueType = _ValueType;
            this._CncParameter = _CncParameter;
        }
        public EnumPmcDataType ValueType { get => _ValueType; set => _ValueType = value; }
        public CncDataParameterBase CncParameter { get => _CncParameter; set => _CncParameter = value; }
    }
}
