/*
 * Runs a background loop that refreshes every enabled IAutoRefreshValue in PooledValueList and
 * keeps the machine's IsServiceRunning and NCState in step with what polling sees. Initialize must
 * come first, because StartPooling dereferences the stored machine. StartPooling launches the
 * thread at once if the service is running. Otherwise it subscribes to PropertyChanged and
 * launches the thread on the first change that finds the service running. StopPooling sets a flag
 * that the loop checks once per cycle, and it removes that subscription. All state lives in static
 * fields shared by caller threads and the polling thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;
using TISIS.MachineBackend.Access.DataAccess;
using TISIS.MachineBackend.Access.Exceptions;
using TISIS.MachineBackend.Common;
using TISIS.MachineBackend.Common.Data;

namespace TISIS.MachineBackend.Access.Pooling
{
    public static class PoolingService
    {
        /// <summary>
        /// The polling thread walks this list with foreach. Changing it during that walk makes the
        /// List enumerator throw, outside the per-item try.
        /// </summary>
        public static List<IAutoRefreshValue> PooledValueList = new List<IAutoRefreshValue>();
        /// <summary>
        /// Checked each cycle; while true, the loop skips all work and only sleeps.
        /// </summary>
        public static bool SuspendPooling = Holders.EmbeddedDataReader.ReadInt32(28) != 0;

        private static bool sStopPooling = false;
        private static bool mIsPoolingRunning = false;

        private static MachineBackendBase mMachine;

        public static void Initialize(MachineBackendBase _Machine)
        {
            mMachine = _Machine;
        }

        public static void StartPooling()
        {
            if (mMachine.IsServiceRunning)
            {
                StartPoolingThread();
                return;
            }

            mMachine.PropertyChanged += MachineOnPropertyChanged;
        }

        private static void StartPoolingThread()
        {
            // Stops a second loop from starting while the flag is set.
            if (mIsPoolingRunning) return;

            mIsPoolingRunning = Holders.EmbeddedDataReader.ReadInt32(20) != 0;

            new Thread(RunPoolingLoop).Start();
        }

        private static void MachineOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (mMachine.IsServiceRunning) StartPoolingThread();
        }

        public static void StopPooling()
        {
            sStopPooling = Holders.EmbeddedDataReader.ReadInt32(24) != 0;

            // The null check lets StopPooling run even if Initialize was never called.
            if (mMachine != null) mMachine.PropertyChanged -= MachineOnPropertyChanged;
        }

        private static void RunPoolingLoop()
        {
            // While lPlcPolling is 0, each cycle asks the machine for the polling time and NC
            // state. Once it is nonzero, that query is skipped until the catch block reassigns it.
            var lPlcPolling = (ushort)Holders.EmbeddedDataReader.ReadInt32(3124);
            var lPollingSleep = (ushort)Holders.EmbeddedDataReader.ReadInt32(3128);

            while (!sStopPooling)
            {
                if (!SuspendPooling)
                {
                    if (lPlcPolling == 0)
                    {
                        lPlcPolling = Devices.Machine.GetPollingTimeBackendMsec(out var lNCState);

                        mMachine.NCState = lNCState;
                        // The running flag comes from comparing the NC state to an embedded value.
                        // It is assigned only when it differs.
                        var lAutomatMachineOnOff = (int)lNCState == Holders.EmbeddedDataReader.ReadInt32(3132);
                        if (mMachine.IsServiceRunning != lAutomatMachineOnOff)
                            mMachine.IsServiceRunning = lAutomatMachineOnOff;
                    }

                    if (lPlcPolling != 0)
                    {
                        if (!mMachine.IsServiceRunning)
                            mMachine.WaitForServiceRunning(lPlcPolling, null);

                        if (mMachine.Trend != null)
                            mMachine.Trend.RefreshImpulseCounters(Holders.EmbeddedDataReader.ReadInt32(3136) != 0);

                        // The try wraps each item, so one failing Refresh is logged and the loop
                        // moves on to the next value.
                        foreach (var lAutoRefreshValue in PooledValueList)
                            try
                            {
                                if (lAutoRefreshValue.IsEnabled)
                                {
                                    lAutoRefreshValue.Refresh();
                                    lPollingSleep = (ushort)Holders.EmbeddedDataReader.ReadInt32(3140);
                                    if (!mMachine.IsServiceRunning)
                                    {
                                        if (!mMachine.IsServiceRunning) mMachine.IsServiceRunning = Holders.EmbeddedDataReader.ReadInt32(3144) != 0;

                                        if (mMachine.NCState != 0)
                                            mMachine.NCState = (EnumNCState)Holders.EmbeddedDataReader.ReadInt32(3148);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure logs and flushes, then reassigns the polling time and
                                // sleep. If lPlcPolling becomes 0, the next cycle queries the
                                // machine again.
                                Log.Log.Logger.Error(ex, (short)Holders.EmbeddedDataReader.ReadInt32(3152), (System.Diagnostics.EventLogEntryType)Holders.EmbeddedDataReader.ReadInt32(3156), Holders.EmbeddedDataReader.ReadInt32(3160));
                                Log.Log.FlushLoggerEvents();
                                lPlcPolling = (ushort)Holders.EmbeddedDataReader.ReadInt32(3164);
                                lPollingSleep = (ushort)Holders.EmbeddedDataReader.ReadInt32(3168);
                                if (mMachine.IsServiceRunning)
                                {
                                    mMachine.IsServiceRunning = Holders.EmbeddedDataReader.ReadInt32(3172) != 0;
                                    if ((int)mMachine.NCState != Holders.EmbeddedDataReader.ReadInt32(3176)) mMachine.NCState = (EnumNCState)Holders.EmbeddedDataReader.ReadInt32(3180);
                                }

                                EventLogger.EventLogger.GetInstance().LogError(Holders.EmbeddedStringReader.ReadString(1870));
                            }
                    }
                }

                // Uses whichever sleep value was assigned last, including while pooling is
                // suspended.
                Thread.Sleep(lPollingSleep);
            }

            // Reassigned when the loop exits, and this decides whether a later StartPoolingThread
            // call can launch a new loop.
            mIsPoolingRunning = Holders.EmbeddedDataReader.ReadInt32(3184) != 0;
        }
    }
}
