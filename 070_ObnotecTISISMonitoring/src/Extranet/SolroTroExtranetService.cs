/*
 * Keeps the monitor's machine list in step with a remote extranet service. Start builds the SOAP
 * client and launches a background thread. When the extranet is enabled and credentials are set,
 * that thread fetches the extranet's machine list at a fixed interval. It adds, refreshes or marks
 * offline the machines held by the machine manager. Credentials come from SetCredentials, and Stop
 * ends the loop by raising a flag the thread checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using SolroTro.ServiceInterface;
using SolroTro.Client;
using SolroTro.ServiceInterface.DataModel;

using SolroTro.Extranet.Client;
using SolroTro.Extranet.PC;
using SolroTro.Extranet.ServiceInterface;
using SolroTro.Extranet.ServiceInterface.ServiceProxy;
using Obnotec.TISIS.Service;

namespace Obnotec.TISIS.Monitoring.Extranet
{
    public partial class SolroTroExtranetService : IService
    {
        public string Username
        {
            get { return mUserName; }
        }
        public bool IsExtranetEnabled
        {
            get { return mbExtranetEnabled; }
            set { mbExtranetEnabled = value; }
        }

        /// <summary>
        /// Compared with elapsed whole seconds, so 232 * 4 * 4 = 3712 seconds must pass between
        /// syncs, while the loop wakes every 232 ms to check.
        /// </summary>
        private int pollingTimeout = 232 * 4 * 4;

        private readonly IExtranetServiceProxyFactory mProxyFactory;
        private readonly IMachineManager mMachineManager;
        private ExtranetClient mClient;
        private bool mbIsRunning;
        private Thread mRunThread;
        /// <summary>
        /// Set by Stop and tested at the top of each loop pass, so the thread exits after finishing
        /// its current pass and sleep.
        /// </summary>
        private bool mbStopRunThread;
        private readonly IThreadingManager mThreadingManager;
        private string mAuthToken;
        private string mUserName;
        private bool mbExtranetEnabled;
        private readonly INetworkManager mNetworkManager;

        public SolroTroExtranetService(IExtranetServiceProxyFactory _ProxyFactory,IMachineManager _MachineManager, IThreadingManager _ThreadingManager, INetworkManager _NetworkManager)
        {
            mProxyFactory = _ProxyFactory;
            mMachineManager = _MachineManager;
            mThreadingManager = _ThreadingManager;
            mNetworkManager = _NetworkManager;
        }

        public void SetCredentials(string _Username, string _AuthToken)
        {
            mUserName = _Username;
            mAuthToken = _AuthToken;
        }

        /// <summary>
        /// Runs the token check through the threading manager's blocking UI call and unboxes its
        /// object result. mClient exists only after Start, so this must not be called before it.
        /// </summary>
        public bool CheckCredentials(string _AuthToken)
        {
            return (bool)mThreadingManager.ExecuteBlockingUiFunction(() => mClient.IsAuthTokenValid(_AuthToken));
        }
               
        /// <summary>
        /// Joins both values as "user|password", encrypts them with the library's default algorithm
        /// and Base64-encodes the bytes. ExtractAuthToken reverses this.
        /// </summary>
        public static string CreateAuthToken(string _Username, string _Password)
        {
            return
                Convert.ToBase64String(
                    SolroTro.Extranet.PC.HashAlgorithm.Default.GetEncryptedBytes(
                        string.Format("{0}|{1}", _Username, _Password)));
        }

        /// <summary>
        /// Decodes and decrypts the token and keeps the text before the first '|', so a token built
        /// from "user|pw" yields "user". Any failure, such as input that is not valid Base64,
        /// returns an empty string instead of throwing.
        /// </summary>
        public string ExtractAuthToken(string _AuthToken)
        {
            try
            {
                var toDecrypted = SolroTro.Extranet.PC.HashAlgorithm.Default.GetDecryptedString(Convert.FromBase64String(_AuthToken));
                return toDecrypted.Split(new char[] { '|' })[0];
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public void Start()
        {
            // A second Start while running returns here, so only one client and one sync thread
            // are created.
            if (mbIsRunning)
            {
                return;
            }
            mbIsRunning = true;

            mClient = new ExtranetClient();
            mClient.ConfigureClient("ExtranetSOAP", mProxyFactory, EnumServiceType.HttpSoap);

            mRunThread = new Thread(new ThreadStart(Run));
            mRunThread.Start();
        }

        public void Stop()
        {
            mbStopRunThread = true;
        }

        //Syncing
        public void UpdateMachineValues(TRIMachine _Machine, MachineInfos _MachineInfos)
        {
            // Machines with a live direct connection keep their own values; only disconnected ones
            // take the extranet's infos and are flagged online.
            if (!_Machine.IsConnected)
            {
                _Machine.SetInfo(_MachineInfos);
                _Machine.IsExtranetOnline = true;
            }
        }

        private void Run()
        {
            // MinValue makes the first pass sync at once instead of waiting a full interval.
            var dtLastSyncTime = DateTime.MinValue;
            while (!mbStopRunThread)
            {
                var ts = DateTime.Now - dtLastSyncTime;
                if (ts.TotalSeconds > pollingTimeout)
                {
                    // Without a token, or while the network manager reports offline, nothing
                    // changes. The sync time below is still reset, so the next attempt waits a
                    // full interval.
                    if (IsExtranetEnabled && !string.IsNullOrEmpty(mAuthToken) && !mNetworkManager.IsOffline)
                    {
                        try
                        {
                            //Polling part
                            var machines =
                                (List<ExtranetMachine>)
                                    mThreadingManager.ExecuteBlockingUiFunction(
                                        () => mClient.GetMachineList(mAuthToken));
                            if (machines != null)
                            {
                                //Insert or update the machines known by the extranet
                                foreach (var machine in machines)
                                {
                                    //find this machine
                                    var known =
                                        mMachineManager.Machines.FirstOrDefault(
                                            x => x.MachineId == machine.MachineInfos.MachineId);
                                    if (known == null)
                                    {
                                        // A machine unknown locally is added with the "AdHoc_"
                                        // prefix, using the extranet's id, address and port. The
                                        // null check below covers an add that returns nothing.
                                        known = mMachineManager.AddTRIMachine("AdHoc_", machine.MachineInfos.MachineId, machine.MachineInfos.IpAddress, machine.MachineInfos.Port);
                                    }
                                    if (known != null)
                                    {
                                        //Do not kick alive machines
                                        if (!known.IsConnected)
                                        {
                                            // The extranet's online flag is copied only to
                                            // disconnected machines, and UpdateMachineValues then
                                            // copies infos for those reported online.
                                            known.IsExtranetOnline = machine.IsOnline;
                                            if (machine.IsOnline)
                                                UpdateMachineValues(known, machine.MachineInfos);
                                        }
                                    }
                                }
                                //Machines no longer listed by the extranet are set offline
                                var refreshedMachines =
                                    mMachineManager.Machines.Where(x => x.IsExtranetMachine).ToList();
                                foreach (var machine in refreshedMachines)
                                {
                                    // All is true when no received entry carries this id, so an
                                    // empty list marks every extranet machine offline.
                                    if (machines.All(x => x.MachineInfos.MachineId != machine.MachineId))
                                    {
                                        machine.IsExtranetOnline = false;
                                        Diag.LogManager.Log(machine.MachineId.ToString() + " is no longer listed by the extranet");
                                    }
                                }
                            }
                            else
                            {
                                //No machine list received, set all extranet machines offline
                                var refreshedMachines =
                                    mMachineManager.Machines.Where(x => x.IsExtranetMachine).ToList();
                                foreach (var machine in refreshedMachines)
                                {
                                    machine.IsExtranetOnline = false;
                                    Diag.LogManager.Log("No machine list received from the extranet");
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Any failure in the pass is logged and swallowed, so the thread keeps
                            // running and retries after the next interval.
                            Diag.LogManager.Log("Error while syncing with extranet!" + e.ToString());
                        }
                    }
                    else if (!IsExtranetEnabled)
                    {
                        //Extranet is disabled, set all extranet machines offline
                        var refreshedMachines =
                            mMachineManager.Machines.Where(x => x.IsExtranetMachine).ToList();
                        foreach (var machine in refreshedMachines)
                        {
                            machine.IsExtranetOnline = false;
                        }
                    }
                    // Set after every attempt, successful or not, so the interval counts from the
                    // end of the last pass.
                    dtLastSyncTime = DateTime.Now;                    
                }
                Thread.Sleep(232);
            }
        }        
    }            
}
