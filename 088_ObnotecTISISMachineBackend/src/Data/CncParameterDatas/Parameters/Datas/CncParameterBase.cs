/*
 * Holds state shared by CNC parameter and diagnostic entries. An optional information object
 * decides which value type is reported. A selection flag reloads the attached value and raises a
 * change notification each time it is set.
 */
using System;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Values;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Datas
{
	public abstract partial class CncParameterBase : CncDataParameterBase
	{
        #region Properties
		private CncParameterInfoBase m_ParameterInformation;
		public CncParameterInfoBase ParameterInformation
		{
			get => m_ParameterInformation;
			set => m_ParameterInformation = value;
		}

		/// <summary>
		/// Once ParameterInformation is set, its ValueType is returned rather than the type given
		/// to the constructor; while none is attached, Long is returned.
		/// </summary>
		public override EnumPmcDataType ValueType => ParameterInformation == null ? EnumPmcDataType.Long : ParameterInformation.ValueType;
		#endregion

		#region IsSelected
		public override bool IsSelected
		{
			get { return m_IsSelected; }
			// There is no equality check, so setting the same flag again still reloads and
			// notifies. A null value, or one that is not a CncParameterValueBase, skips only the
			// reload.
			set
			{
				m_IsSelected = value;

				CncParameterValueBase _ParameterValue = this.m_Value as CncParameterValueBase;
				if (_ParameterValue != null)
					_ParameterValue.Reload();

				RaisePropertyChanged(MakeSynchronousPropertyName());
			}
		}
		#endregion

		public override string ToString()
		{
			// Returns the full runtime type name. For example, an IntCncParameter gives its
			// namespace-qualified class name, without the parameter number.
			return string.Format("{0}", this.GetType());
		}

		protected CncParameterBase(ushort _ParameterNumber, EnumCncDataType _CncDataType, EnumPmcDataType _ValueType) : base(_ParameterNumber, _CncDataType, _ValueType)
        {
		}
	}
}
