/*
 * Common base for PMC parameters. It tags each one as PMC data for the CNC parameter base and
 * keeps the PMC address type. The timer and counter subclasses fix that address type, while the
 * data subclasses take it from the caller.
 */
#region

using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Values;
using TISIS.MachineBackend.Common.Enums;

#endregion

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Pmc.Datas
{
    /// <summary>
    /// Base of Cnc Pmc Parameter
    /// </summary>
    public abstract partial class CncPmcParameterBase : CncDataParameterBase
    {
        #region FIELD

        private EnumPmcAddressType m_AddressType;

        #endregion

        #region CONSTRUCTOR

        protected CncPmcParameterBase(ushort _ParameterNumber, EnumPmcAddressType _AddressType,
            EnumPmcDataType _ValueType)
            : base(_ParameterNumber, EnumCncDataType.PmcData, _ValueType)
        {
            AddressType = _AddressType;
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Pmc address type
        /// </summary>
        public EnumPmcAddressType AddressType
        {
            get { return m_AddressType; }
            // The setter raises no change notification, so changing the address after construction
            // is not announced to listeners.
            set { m_AddressType = value; }
        }

        #endregion

        #region PUBLIC

        /// <summary>
        /// Builds display text from the localized format keyed by F_PMC_INFO_, filled with the
        /// parameter number and the address type.
        /// </summary>
        public override string ToString()
        {
            return SR.GetString(SRName.F_PMC_INFO_,ParameterNumber, AddressType);
        }

        #endregion
    }
}
