using System;
using System.Linq;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.MachineBackend.Data.Utils;
using TISIS.MachineBackend.Access.Alarm;

namespace Obnotec.TISIS.MachineBackend.HandwheelLightManagement
{
    /// <summary>
    /// Manages the color and the sequence of the handwheel light.
    /// </summary>
    public static class HandwheelLightManager
    {
        #region Fields

        /// <summary>
        /// CNC Controller instance
        /// </summary>
        private static Machine m_MachineDatabase;
        /// <summary>
        /// Actual light color
        /// </summary>
        private static EnumHandwheelColor m_ActualColor;
        /// <summary>
        /// Actual light sequence
        /// </summary>
        private static EnumHandwheelSequence m_ActualSequence;
        /// <summary>
        /// Color to set after a Move
        /// </summary>
        private static EnumHandwheelColor m_ColorToSet;
        /// <summary>
        /// Sequence to set after a Move
        /// </summary>
        private static EnumHandwheelSequence m_SequenceToSet;
        /// <summary>
        /// Last command sent by CNC controller
        /// </summary>
        private static byte m_LastCommand;
        /// <summary>
        /// Lock object for Machine
        /// </summary>
        private static readonly object m_MachineLock;
        /// <summary>
        /// X-axis real position update flag
        /// </summary>
        private static bool m_XPositionUpdated;
        /// <summary>
        /// Y-axis real position update flag
        /// </summary>
        private static bool m_YPositionUpdated;
        /// <summary>
        /// Flag set while the light shows an alarm state
        /// </summary>
        private static bool m_SendAlarmMessage;
        #endregion

        #region Constructors
        /// <summary>
        /// Static constructor.
        /// </summary>
        static HandwheelLightManager()
        {
            m_LastCommand = EnumHandwheelCommands.noTxData;
            m_MachineLock = new object();
            m_XPositionUpdated = false;
            m_YPositionUpdated = false;
            m_SendAlarmMessage = false;
            m_ActualColor = EnumHandwheelColor.Red;
            m_ActualSequence = EnumHandwheelSequence.Fixed;
        }
        #endregion

        #region Public methods        
        /// <summary>
        /// Initializes the manager with the machine instance.
        /// </summary>
        /// <param name="_MachineDatabase">CNC controller instance</param>
        public static void Initialize(Machine _MachineDatabase)
        {
            m_MachineDatabase = _MachineDatabase;
        }

        /// <summary>
        /// Sets the Handwheel color and sequence.
        /// </summary>
        /// <param name="_Color"><see cref="EnumHandwheelColor"/></param>
        /// <param name="_Sequence"><see cref="EnumHandwheelSequence"/></param> 
        public static void SetHandweelLight(EnumHandwheelColor _Color, EnumHandwheelSequence _Sequence)
        {
            lock (m_MachineLock)
            {
                try
                {
                    // noTxData stays the command only if no branch below assigns one; every branch
                    // that falls through to the send assigns it.
                    byte finalCommand = EnumHandwheelCommands.noTxData;
                    // The two position flags act as a hold. When both are set, requests are only
                    // stored and nothing is sent. When one is set, half of the request goes out
                    // and the other half waits until the flags are cleared.
                    if (m_XPositionUpdated && !m_YPositionUpdated)
                    {
                        // The colour stays at what is shown now, and the requested colour is kept
                        // for later.
                        finalCommand = ConvertToHandwheelCommand(m_ActualColor, _Sequence);
                        m_ColorToSet = _Color;
                    }
                    else if (!m_XPositionUpdated && m_YPositionUpdated)
                    {
                        // The sequence stays at what is shown now, and the requested sequence is
                        // kept for later.
                        finalCommand = ConvertToHandwheelCommand(_Color, m_ActualSequence);
                        m_SequenceToSet = _Sequence;
                    }
                    else if (m_XPositionUpdated && m_YPositionUpdated)
                    {
                        // While an alarm display is forced, both flags are set. The request is
                        // only remembered and is applied by SetPositionUpdateFlagFalse once the
                        // alarm clears.
                        m_ColorToSet = _Color;
                        m_SequenceToSet = _Sequence;
                        return;
                    }
                    else
                    {
                        finalCommand = ConvertToHandwheelCommand(_Color, _Sequence);
                    }

                    // Nothing is sent when the encoded byte equals the last one sent, so repeated
                    // requests do not reach the CNC.
                    if (m_MachineDatabase != null && MachineManager.IsConnected(m_MachineDatabase)
                        && m_LastCommand != finalCommand)
                    {
                        // The change-value reset and the two parameter flags are only set after
                        // the command has been handed to the CNC.
                        FanucRef.Ctx(m_MachineDatabase).FanucMachine.SendHandwheelCommand(finalCommand);

                        MachineManager.ClearMachineChangeValues(m_MachineDatabase);
                        FanucRef.Ctx(m_MachineDatabase).FanucMachine.SetParameterModifiedFlag(FanucMachine.EnumParameterModifiedFlag.DISABLE_FLAG_MODIFIED);
                        FanucRef.Ctx(m_MachineDatabase).FanucMachine.SetParameterCheckedFlag(FanucMachine.EnumParameterCheckedFlagFromCNC.ENABLE_FLAG_CHECKED);

                        // Actual state is updated only after a send. If the send is skipped or
                        // throws, the manager still reports the previous light.
                        m_ActualColor = _Color;
                        m_ActualSequence = _Sequence;
                        m_LastCommand = finalCommand;
                    }
                }
                catch (Exception ex)
                {
                    // An exception is logged and the previous state is kept. The lock is still
                    // released on leaving the lock block.
                    TISIS.TLLogger.TLLog.Log(Localization.TranslationProvider.Translate("MachineBackend").ToString(), ex.Message);
                }
            }
        }

        /// <summary>
        /// Sets the handwheel color.
        /// </summary>
        /// <param name="_Color"><see cref="EnumHandwheelColor"/></param>
        public static void SetHandweelColor(EnumHandwheelColor _Color)
        {
            // This reads m_ActualSequence outside the lock, so a concurrent call can change it
            // before SetHandweelLight runs.
            SetHandweelLight(_Color, m_ActualSequence);
        }

        /// <summary>
        /// Sets the handwheel sequence.
        /// </summary>
        /// <param name="_Sequence"><see cref="EnumHandwheelSequence"/></param>
        public static void SetHandweelSequence(EnumHandwheelSequence _Sequence)
        {
            SetHandweelLight(m_ActualColor, _Sequence);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Convert a color and a sequence into handwheel command.
        /// </summary>
        /// <param name="_Color"><see cref="EnumHandwheelColor"/> color to convert</param>
        /// <param name="_Sequence"><see cref="EnumHandwheelSequence"/> sequence to convert</param>
        /// <returns>The final command as byte</returns>
        private static byte ConvertToHandwheelCommand(EnumHandwheelColor _Color, EnumHandwheelSequence _Sequence)
        {
            int colorValue = (int)_Color;
            // The sequence goes in the high bits and the colour in the low numberBitsForDisplay
            // bits. With 4 display bits, sequence 1 and colour 2 give 0x12. The byte cast drops
            // any bits above 8.
            return (byte)(((byte)_Sequence << EnumHandwheelData.numberBitsForDisplay) + colorValue);
        }

        /// <summary>
        /// Set the X-Axis and Y-Axis Position updated flags to true.
        /// </summary>
        private static void SetPositionUpdateFlagTrue()
        {
            m_XPositionUpdated = true;
            m_YPositionUpdated = true;
        }

        /// <summary>
        /// Set the X-Axis and Y-Axis Position updated flags to false and applies the pending color and sequence.
        /// </summary>
        private static void SetPositionUpdateFlagFalse()
        {
            m_XPositionUpdated = false;
            m_YPositionUpdated = false;
            // Clearing both flags first makes SetHandweelLight take the direct path, so the stored
            // request is sent whole.
            SetHandweelLight(m_ColorToSet, m_SequenceToSet);
        }

        /// <summary>
        /// Refresh the color of the handwheel light based on machine status
        /// </summary>
        public static void RefreshHandwheelColorFromMachineStatus()
        {

            //If machine instance is null or not connected, so exit
            if (m_MachineDatabase == null || (!MachineManager.IsConnected(m_MachineDatabase) || !MachineManager.IsCncConnected(m_MachineDatabase)))
            {
                // Without a connected machine and CNC, the light and the alarm flag are left
                // untouched.
                return;
            }

            //If CNC and PLC are connected, so check Machine status
            if (MachineManager.GetMachineStatus(m_MachineDatabase) != null)
            {
                //Handwheel color managment

                //Case : Alarme
                if (MachineManager.GetMachineStatus(m_MachineDatabase).AlarmState)
                {
                    // While the alarm lasts, ForceHandwheelLight returns early because Red/Fixe is
                    // already shown, so nothing is resent.
                    ForceHandwheelLight(EnumHandwheelColor.Red, EnumHandwheelSequence.Fixed);
                    m_SendAlarmMessage = true;
                    return;
                }
            }

            if (MachineManager.CurrentAlarm(m_MachineDatabase) != null)
            {
                //Case : Emergency
                if (MachineManager.CurrentAlarm(m_MachineDatabase).Alarms.Count != 0)
                {
                    // This branch reacts only to alarm code 1000. Other alarms reach the
                    // handle-mode check below.
                    if (MachineManager.CurrentAlarm(m_MachineDatabase).Alarms.Any(c => c.AlarmAsInt == 1000))
                    {
                        ForceHandwheelLight(EnumHandwheelColor.Red, EnumHandwheelSequence.Fixed);
                        m_SendAlarmMessage = true;
                        return;
                    }
                }

                if (MachineManager.CurrentAlarm(m_MachineDatabase).Alarms.Count != 0)
                {
                    // Any other active alarm forces red only when the CNC is in handle mode and a
                    // handwheel is selected.
                    if (Convert.ToInt32(MachineManager.GetMachineData(m_MachineDatabase).CncMode) == (int)EnumCncMode.Handle)
                    {
                        if (Convert.ToInt32(MachineManager.GetMachineData(m_MachineDatabase).HandwheelSelected) != 0)
                        {
                            ForceHandwheelLight(EnumHandwheelColor.Red, EnumHandwheelSequence.Fixed);
                            m_SendAlarmMessage = true;
                            return;
                        }
                    }
                }
            }

            //If no alarm remains and the alarm flag is set, so restore the pending light
            if (m_SendAlarmMessage)
            {
                // This runs once per alarm period. The pending colour and sequence stored during
                // the alarm are sent now.
                SetPositionUpdateFlagFalse();
                m_SendAlarmMessage = false;
            }
        }

        /// <summary>
        /// Forces the handwheel light to the given color and sequence and holds back further requests.
        /// </summary>
        /// <param name="_Color"><see cref="EnumHandwheelColor"/></param>
        /// <param name="_Sequence"><see cref="EnumHandwheelSequence"/></param>
        private static void ForceHandwheelLight(EnumHandwheelColor _Color, EnumHandwheelSequence _Sequence)
        {
            // If the light already shows the forced state, the method returns before the flags
            // change, so the hold set earlier stays in place.
            if (m_ActualColor == _Color && m_ActualSequence == _Sequence)
            {
                return;
            }

            // Clearing the flags also sends the pending request first. Only after that does the
            // forced state go out directly.
            SetPositionUpdateFlagFalse();
            SetHandweelLight(_Color, _Sequence);
            // Setting both flags makes later SetHandweel* calls store their values instead of
            // overriding the forced light.
            SetPositionUpdateFlagTrue();
        }
        #endregion
    }
}
