/*
 * Keeps a user-defined operation: Clone gives the copy its own History, and UpdateByOperationInfo
 * runs the base update, then overwrites time and type fields from the OperationInfo.
 */
using System.Xml.Serialization;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations.Infos;

namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations
{
    public class UserOperation : OperationBase
    {
        public UserOperation()
            : base(true)
        {
        }

        /// <summary>
        /// MemberwiseClone is shallow; without cloning History the copy would share the original's
        /// entries.
        /// </summary>
        public override object Clone()
        {
            UserOperation oUserOperation = (UserOperation)this.MemberwiseClone();
            oUserOperation.History = (History.History)History.Clone();
            return oUserOperation;
        }

        public override void UpdateByOperationInfo(OperationInfo _OperationInfo)
        {
            base.UpdateByOperationInfo(_OperationInfo);

            // Rescaled only when not above a limit read from packed resources; otherwise
            // PeriodTime keeps the base update's value.
            if(_OperationInfo.PeriodTime <= Support.PackedResourceReader.ReadInt32(528))
            {
                this.PeriodTime = (short)(_OperationInfo.PeriodTime / Support.PackedResourceReader.ReadInt32(532));
            }

            this.CurrentTime = _OperationInfo.CurrentTime;
            this.OperationType = (EnumOperationType)_OperationInfo.OperationType;
        }
    }
}
