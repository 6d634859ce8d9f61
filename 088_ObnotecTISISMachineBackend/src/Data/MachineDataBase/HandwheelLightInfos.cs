/*
 * Holds two machine data items for the handwheel light, a byte status and a bool apply status,
 * each created with its own ApiData identifier and TimeSpan.Zero.
 */
using System;
using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public partial class HandwheelLightInfos
    {
        #region var

        private SingleValueData<byte> SingleValueData_HandwheelLightStatus;

        private SingleValueData<bool> SingleValueData_HandwheelLightApplyStatus;

        #endregion

        /// <summary>
        /// Both items are built here, so the properties are non-null until a caller assigns null
        /// through a setter.
        /// </summary>
        public HandwheelLightInfos()
        {
            SingleValueData_HandwheelLightStatus = new SingleValueData<byte>(ApiData.Socat01HandwheelLightStatusId, TimeSpan.Zero);
            SingleValueData_HandwheelLightApplyStatus = new SingleValueData<bool>(ApiData.Socat01HandwheelLightApplyStatusId, TimeSpan.Zero);
        }

        public SingleValueData<byte> HandwheelLightStatus
        {
            get
            {
                return SingleValueData_HandwheelLightStatus;
            }
            // Replaces the whole data object rather than its value, and raises no notification.
            set
            {
                SingleValueData_HandwheelLightStatus = value;
            }
        }

        public SingleValueData<bool> HandwheelLightApplyStatus
        {
            get
            {
                return SingleValueData_HandwheelLightApplyStatus;
            }
            set
            {
                SingleValueData_HandwheelLightApplyStatus = value;
            }
        }
    }
}
