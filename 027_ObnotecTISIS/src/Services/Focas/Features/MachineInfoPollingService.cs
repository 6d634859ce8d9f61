/*
 * Polls a CNC controller through the FOCAS wrapper on a background thread and copies its status,
 * machine mode, machine type, LED word and error message into the shared NCController. It also
 * writes a requested key into PMC memory. Start launches the loop, SendKey leaves a key code in a
 * field that the loop later sends and clears, and Stop sets the flag the loop checks at the top of
 * each pass and releases the handle. cNCHandle is shared by the loop and Stop, and the loop
 * reconnects whenever its lost flag is set. Addresses, states, flags and delays all come from
 * ResourceReader by index.
 */
using System.Threading;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Obnotec.TISIS.Services.Focas.Data;
using Obnotec.TISIS.Services.Focas.Configuration;
using System;
using EnumNCMode = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumNCMode;
using EnumMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;
using FocasWrapper = Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper;
using Singletons;

namespace Obnotec.TISIS.Services.Focas.Features
{
    /// <summary>
    /// Owns one NC handle and writes the polled results into the controller object passed to the
    /// constructor.
    /// </summary>
    public class MachineInfoPollingService
    {
        // NC Handle
        private ushort cNCHandle = 0;
        // Notifier in charge to control monitoring activity
        private bool cIsCancellationRequested = false;
        // NC controller
        private NCController cController = null;

        /// <summary>
        /// The loop compares this field with a ResourceReader value to decide whether a key is
        /// pending, and resets it after each attempt.
        /// </summary>
        private int m_LastKeyPushed = ResourceReader.ReadInt32(27144);

        /// <summary>
        /// GetStatus refills this structure on each poll, and its aut member becomes the
        /// controller's machine mode.
        /// </summary>
        public FocasWrapper.ODBST m_NCStateInfo = new FocasWrapper.ODBST();

        public MachineInfoPollingService(NCController _Controller)

        {
            cController = _Controller;
        }


        public void Start()

        {
            // Each call starts another thread running the loop, and every such thread shares this
            // instance's handle and key field.
            ThreadStart lThreadStartMachineData = new ThreadStart(MgrMachineInfoDataMonitoring);
            Thread lThreadMachineInfoData = new Thread(lThreadStartMachineData);
            lThreadMachineInfoData.Start();
        }

        /// <summary>
        /// Only records the key without touching the NC. If it is called twice before the loop
        /// picks the key up, only the last key is kept.
        /// </summary>
        public void SendKey(EnumNCKey _Key)
        {
            m_LastKeyPushed = (int)_Key;
        }

        /// <summary>
        /// Performs three PMC operations in order, each through fwk_ReadValues and so skipped while
        /// the handle is zero. The first uses a ResourceReader value, the second uses the key
        /// itself followed by a pause, and the third uses another ResourceReader value. Their
        /// return codes are not inspected.
        /// </summary>
        private void pushKey(int _KeyToPush)
        {

            PMCAddress NCKeyAddress = new PMCAddress();

            NCKeyAddress.lAddressType = (EnumPMCAdressType)ResourceReader.ReadInt32(26972);
            NCKeyAddress.lDataType = (EnumPMCDataType)ResourceReader.ReadInt32(26976);
            NCKeyAddress.lStartingAddress = (ushort)ResourceReader.ReadInt32(26980);
            NCKeyAddress.lEndingAddress = (ushort)ResourceReader.ReadInt32(26984);
            NCKeyAddress.lRange = ResourceReader.ReadInt32(26988);
            NCKeyAddress.lStructureSize = ResourceReader.ReadInt32(26992);
            short ReadValue = fwk_ReadValues(NCKeyAddress, ResourceReader.ReadInt32(26996));

            NCKeyAddress.lAddressType = (EnumPMCAdressType)ResourceReader.ReadInt32(27000);
            NCKeyAddress.lDataType = (EnumPMCDataType)ResourceReader.ReadInt32(27004);
            NCKeyAddress.lStartingAddress = (ushort)ResourceReader.ReadInt32(27008);
            NCKeyAddress.lEndingAddress = (ushort)ResourceReader.ReadInt32(27012);
            short WriteEveryWriteOKResult = fwk_ReadValues(NCKeyAddress, _KeyToPush);
            Thread.Sleep(ResourceReader.ReadInt32(27016));

            NCKeyAddress.lDataType = (EnumPMCDataType)ResourceReader.ReadInt32(27020);
            NCKeyAddress.lStartingAddress = (ushort)ResourceReader.ReadInt32(27024);
            NCKeyAddress.lEndingAddress = (ushort)ResourceReader.ReadInt32(27028);
            NCKeyAddress.lRange = ResourceReader.ReadInt32(27032);
            NCKeyAddress.lStructureSize = ResourceReader.ReadInt32(27036);
            fwk_ReadValues(NCKeyAddress, ResourceReader.ReadInt32(27040));
        }
        // Connect to the NC and get its connection state
        private EnumNCState MachineInfoDataMonitoring_GetMachineMode()
        {
            // Defaults from ResourceReader apply if none of the return-code branches below
            // matches.
            short WriteEveryRetValue = (short)ResourceReader.ReadInt32(27044);
            EnumNCState NCMode = (EnumNCState)ResourceReader.ReadInt32(27048);

            // Releases any existing handle before opening a new one, so a reconnect does not keep
            // the old session.
            if (cNCHandle != 0)
            {
                WriteEveryRetValue = FocasWrapper.StopSetting(cNCHandle);
            }

            // The branch with port, IP and timeout is taken when the configured connection type
            // equals the ResourceReader value; otherwise the open uses only the IP address.
            if ((int)cController.Settings.m_ConnectionType == ResourceReader.ReadInt32(27052))
            {
                // Connect to NC
                WriteEveryRetValue = FocasWrapper.TerminationSetting(cController.Settings.m_ConnexionPort, cController.Settings.m_IPAdress, cController.Settings.m_Timeout, ref cNCHandle);
            }
            else
            {
                // Connect to NC
                WriteEveryRetValue = FocasWrapper.SettingInstanceOpen(cController.Settings.m_IPAdress, ref cNCHandle);
            }

            // Get NC state from the connection result
            if (WriteEveryRetValue < ResourceReader.ReadInt32(27056))
            {
                // A return code below the threshold selects this state and overwrites the handle,
                // which disables later calls that check for a nonzero handle.
                NCMode = (EnumNCState)ResourceReader.ReadInt32(27060);
                cNCHandle = (ushort)ResourceReader.ReadInt32(27064);
            }
            else if (WriteEveryRetValue == ResourceReader.ReadInt32(27068))
            {
                NCMode = (EnumNCState)ResourceReader.ReadInt32(27072);
                cNCHandle = (ushort)ResourceReader.ReadInt32(27076);
            }
            else if (WriteEveryRetValue >= ResourceReader.ReadInt32(27080))
            {
                // A code at or above this bound selects a third state and keeps the handle from
                // the open call.
                NCMode = (EnumNCState)ResourceReader.ReadInt32(27084);
            }
            return NCMode;
        }

        /// <summary>
        /// Returns the ResourceReader default when there is no handle; otherwise it returns the
        /// wrapper result cast to short.
        /// </summary>
        private short fwk_ReadValues(PMCAddress _PMCAddress, int _Val)
        {
            short WriteEveryRetValue = (short)ResourceReader.ReadInt32(27088);
            if (cNCHandle != 0)
            {

                WriteEveryRetValue = (short)FocasWrapper.AppliWrapper(cNCHandle, _PMCAddress, _Val);


            }
            return WriteEveryRetValue;
        }

        public void Stop()
        {
            // The loop sees this flag only at the start of its next pass, so a pass already
            // running finishes first.
            cIsCancellationRequested = ResourceReader.ReadInt32(27092) != 0;

            if (cNCHandle != 0)
            {
                // The return code is not used, and cNCHandle keeps its value after the release.
                short lFreeRetValue = FocasWrapper.StopSetting(cNCHandle);
            }
        }

        /// <summary>
        /// Monitoring servic of machine information data
        /// </summary>
        private void MgrMachineInfoDataMonitoring()
        {
            // Flag for connection lost
            bool lConnectionLost = ResourceReader.ReadInt32(27096) != 0;

            // Last errors read timestamp
            System.DateTime m_LastErrorReadTimeStamp = System.DateTime.MinValue;

            // The first pass reads at once because Now minus DateTime.MinValue exceeds any polling
            // duration, for example 500 ms.
            while (!cIsCancellationRequested)
            {
                try
                {
                    // Polling machine info data
                    if (System.DateTime.Now.Subtract(m_LastErrorReadTimeStamp) > System.TimeSpan.FromMilliseconds(cController.Settings.m_PollingDurationMS))
                    {
                        // If the connection is lost, reconnect and get the NC state
                        if (lConnectionLost)
                        {
                            // Reconnecting happens inside the timed block, so reconnect attempts
                            // are spaced by the polling duration.
                            cController.m_NCState = MachineInfoDataMonitoring_GetMachineMode();

                        }
                        // Controller data is read only while the state is zero; otherwise the old
                        // values stay in the controller.
                        if (cController.m_NCState == 0)
                        {
                            // The lost flag is reassigned before the reads, and any read below
                            // that returns nonzero assigns it again.
                            lConnectionLost = ResourceReader.ReadInt32(27100) != 0;

                            // NC status
                            if (FocasWrapper.GetStatus(cNCHandle, m_NCStateInfo) != 0)
                            {
                                // Disconnect NC
                                lConnectionLost = ResourceReader.ReadInt32(27104) != 0;
                            }
                            else
                            {
                                cController.m_MachineMode = (EnumNCMode)m_NCStateInfo.aut;
                            }

                            // Machine type
                            int _MachineType = ResourceReader.ReadInt32(27108);
                            // The machine type is stored only when the PMC read returns zero, so a
                            // failed read leaves the previous type.
                            if (FocasWrapper.getPMCValues(cNCHandle, cController.Settings.m_MachineTypeAddress, ref _MachineType) == 0)

                            {
                                cController.m_MachineType = (EnumMachineType)_MachineType;
                            }
                            else
                                // Disconnect NC
                                lConnectionLost = ResourceReader.ReadInt32(27112) != 0;

                            // Read LEDS
                            int _Val1 = ResourceReader.ReadInt32(27116);
                            // The LED word follows the same rule and is stored only on a zero
                            // result.
                            if (FocasWrapper.getPMCValues(cNCHandle, cController.Settings.m_LEDAddress, ref _Val1) == 0)
                            {
                                cController.m_LED = _Val1;
                            }
                            else
                                // Disconnect NC
                                lConnectionLost = ResourceReader.ReadInt32(27120) != 0;


                            // Get Error message
                            string cValue = "";
                            // On failure the previous error message remains in the controller.
                            if (FocasWrapper.GetError(cNCHandle, out cValue) == 0)
                            {
                                cController.m_ErrorMessage = cValue;
                            }
                            else
                                lConnectionLost = ResourceReader.ReadInt32(27124) != 0;
                        }

                        // The timestamp is updated even when no read took place, which keeps the
                        // loop on the polling interval.
                        m_LastErrorReadTimeStamp = System.DateTime.Now;
                    }

                    // Sending pushing key
                    if (m_LastKeyPushed != ResourceReader.ReadInt32(27128))
                    {
                        // If the current state is connected, send the pushed key
                        if (cController.m_NCState == 0)
                        {
                            // The key is written only while the state is zero.
                            pushKey(m_LastKeyPushed);
                        }
                        // The pending key is reset whether or not it was sent.
                        m_LastKeyPushed = ResourceReader.ReadInt32(27132);
                    }

                    // Sleep manage key pushing refresh rate
                    Thread.Sleep(ResourceReader.ReadInt32(27136));
                }
                catch (Exception _ex)
                {
                    // An exception ends only the current pass: the lost flag is reassigned and the
                    // loop continues without the sleep.
                    lConnectionLost = ResourceReader.ReadInt32(27140) != 0;
                }

            }

        }

    }
}
