/*
 * Rebuilds an alarm list from the CNC through FOCAS calls on the shared connection handle. First
 * it reads a stop state, then for each channel it reads standard alarm messages and operator
 * messages, passing each batch and the stop flag to the list's fill methods. The result depends
 * only on the status of the operator-message reads.
 */
using System;
using Obnotec.TISIS.MachineBackend.Wrapper;
using TISIS.MachineBackend.Access.Alarm;
using FW = Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;

namespace TISIS.MachineBackend.Access.DataAccess
{
    public static class AlarmAccess
    {
        private static int ReadStopState(ref Int16 _StopState)
        {
            FW.ODBDGN_1 focasDiagnosisData = new FW.ODBDGN_1();
            // The stop state is copied from the returned integer field whatever status code the
            // call returns. The status code is passed back to the caller.
            Int16 ret = FW.cnc_diagnoss(FanucData.FocasConnectionHandle, 0, 0, 8, focasDiagnosisData);
            _StopState = focasDiagnosisData.idata;
            return ret;
        }

        public static bool GetAlarm(FanucAlarmList _AlarmList, Int16 _NbChannel, int _NumberAlarmDecode)
        {
            UInt16 focasConnectionHandle = FanucData.FocasConnectionHandle;

            Int16 stopState = 0;
            int ret = ReadStopState(ref stopState);
            bool isStop = stopState == 1;

            // The caller's decode number is used only when it is above 4000. For example, 3500
            // falls back to 3000 and 4500 is kept.
            int numberAlarmDecode = 3000;
            if (_NumberAlarmDecode > 4000)
            {
                numberAlarmDecode = _NumberAlarmDecode;
            }

            int cncRet = EW.EW_OK;

            FW.ODBALMMSG2 focasAlarmMessageData;
            FW.OPMSG3 focasOperatorMessageData;

            _AlarmList.InitListAlarm();

            for (Int16 channel = 1; channel <= _NbChannel; channel += 1)
            {
                // Get standard Fanuc error
                focasAlarmMessageData = new FW.ODBALMMSG2();
                // Passed by reference as the number of messages to read. The value after the call
                // goes to `FillFanucAlarmList` as the message count.
                Int16 n = 10;
                Int16 ret0 = FW.cnc_rdalmmsg2(focasConnectionHandle, -1, ref n, focasAlarmMessageData);
                _AlarmList.FillFanucAlarmList(focasAlarmMessageData, n, channel, isStop);

                // Get macro error
                focasOperatorMessageData = new FW.OPMSG3();
                Int16 n1 = 100;
                cncRet = FW.cnc_rdopmsg3(focasConnectionHandle, -1, ref n1, focasOperatorMessageData);
                _AlarmList.FillFanucOperatorMessageList(focasOperatorMessageData, channel, numberAlarmDecode, isStop);
            }

            // Only the last channel's operator-message read decides the result. When `_NbChannel`
            // is below 1, no channel is read and the result is true.
            return cncRet == EW.EW_OK;
        }
    }
}
