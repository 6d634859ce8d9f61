/*
 * Represents one monitored machine as a bindable object. It wraps a machine interface client and
 * keeps the latest machine, transfer, diagnostic, maintenance, part and program data in properties
 * that raise change notifications, and it forwards part, file and program commands to that client.
 * Connect opens the client, then starts a background thread that first retries the connection
 * about once a second until the machine is reachable and then polls it, merging results into the
 * collections. Disconnect, or a later Connect, ends that thread through a stop flag and a
 * generation counter. Most remote calls go through ThreadingTools.WaitForUIActionDo with the
 * injected threading manager, and collection edits are posted through its RunOnUIThread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Parser;
using Obnotec.DNCLib.ArticleCatalog.Writer;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.DNCLib.Part.ISO.Writer;
using Obnotec.DNCLib.Part.PTO.Parser;
using Obnotec.TISIS.Monitoring.Diagnostic;
using LanbeNor.Client;
using LanbeNor.Client.NetWorkFactory;
using LanbeNor.Client.SubCam;
using SolroTro.Client;
using SolroTro.Extranet.ServiceInterface.ServiceProxy;
using SolroTro.ServiceInterface;
using SolroTro.ServiceInterface.DataModel;
using SolroTro.ServiceInterface.DataModel.Diagnostic;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;
using SolroTro.ServiceInterface.ServiceProxy;
using File = SolroTro.ServiceInterface.DataModel.File;
using PartInfos = Obnotec.DNCLib.Part.Data.PartInfos;

namespace Obnotec.TISIS.Monitoring
{
    public partial class TRIMachine : INotifyPropertyChanged , LanbeNor.Client.IThreadingManager
    {
        /// <summary>
        /// Created by Connect through TRIClient.CreateReference. Every remote call in the class
        /// goes through this reference, so Connect must have run before any transfer, part, file,
        /// history or version member is used.
        /// </summary>
        TRIClient mcl_MachineInterface;
        string ms_ServerURL;
        int mi_MachineId;
        string ms_DiscoveryMachineName;
        MachineInfos.EnumMachineType me_DiscoveryMachineType;
        TransferInfos mc_CurrentTransferInfos;
        MachineInfos mc_CurrentMachineInfos;
        PreventiveMaintenanceInfos mc_CurrentPreventiveMaintenanceInfos;
        ObservableCollection<DiagnosticChannel> mco_CurrentDiagnosticInfos;
        bool mb_StopRequestThread;
        Thread mth_RequestThread;
        /// <summary>
        /// Incremented by each Connect. A polling thread remembers the value it started with and
        /// leaves its loops once the counter moves on, even though the stop flag was cleared again.
        /// Example: the first Connect starts thread 1, then Disconnect runs, then a second Connect
        /// clears the stop flag and starts thread 2; thread 1 sees 1 != 2 at its next check and
        /// exits.
        /// </summary>
        int mi_RequestThreadGeneration;
        bool mb_IsLANConnected;
        bool mb_NeedUpdate;
        bool mb_IsConnecting;
        bool mb_IsFavorite;
        /// <summary>
        /// End time of the last poll attempt. MinValue makes the first elapsed-time check in the
        /// polling loop exceed any interval, so the first poll runs at once.
        /// </summary>
        DateTime mdt_LastGetMachineInfos = DateTime.MinValue;
        ObservableCollection<string> mco_ProgramNames;
        ObservableCollection<Part> mco_Parts;
        /// <summary>
        /// Fetched file bytes keyed by file ID. GetFile reads and fills it under mo_LockObject, and
        /// TransferPartList removes entries when their file references disappear from a part.
        /// </summary>
        Dictionary<long, byte[]> mdict_FileCaches;
        Part mc_CurrentPart;
        EnumServiceType me_ServiceType;
        MainClient mcl_MainClient;
        IThreadingManager mc_ThreadingManager;
        ICameraViewControlFactory mc_CameraViewControlFactory;
        ITCServiceProxyFactory mc_ServiceProxyFactory;
        ICameraBindingFactory mc_CameraBindingFactory;
        ObservableCollection<TRICamera> mco_Cameras;
        /// <summary>
        /// Serializes GetFile calls so that the cache check and the fetch that fills the cache
        /// happen as one step.
        /// </summary>
        object mo_LockObject;
        bool mb_IsExtranetConnected;
        IExtranetServiceProxyFactory mc_ExtranetProxy;
        INetworkManager mc_NetworkManager;
        /// <summary>
        /// Seconds that must pass since the last poll before the next one starts. The polling loop
        /// compares this against TotalSeconds with a strict greater-than.
        /// </summary>
        int pollingInterval;
        /// <summary>
        /// Set by Connect and cleared only by Disconnect. A second Connect call without a
        /// Disconnect in between returns at once, without creating a client or starting another
        /// thread.
        /// </summary>
        bool mb_IsConnectingRequested;

        /// <summary>
        /// Stores the injected factories and managers and seeds CurrentMachineInfos with a
        /// placeholder built from the discovery name, type and ID. This gives bindings and
        /// MachineId values before any connection exists. All collections start empty, the polling
        /// interval defaults to one second, and no network call is made until Connect.
        /// </summary>
        public TRIMachine(string _ServerURL, int _MachineId, string _DiscoveryMachineName, MachineInfos.EnumMachineType _DiscoveryMachineType, IThreadingManager _ThreadingManager, INetworkManager _NetworkManager, ICameraViewControlFactory _CameraViewControlFactory, ICameraBindingFactory _CameraBindingFactory, ITCServiceProxyFactory _ServiceProxyFactory,
            EnumServiceType _ServiceType = EnumServiceType.HTTP)
        {
            mo_LockObject = new object();
            mc_ServiceProxyFactory = _ServiceProxyFactory;
            mc_ThreadingManager = _ThreadingManager;
            mc_CameraViewControlFactory = _CameraViewControlFactory;
            mc_CameraBindingFactory = _CameraBindingFactory;
            mc_NetworkManager = _NetworkManager;

            this.PollingInterval = 1;
            ms_ServerURL = _ServerURL;
            me_ServiceType = _ServiceType;

            mi_MachineId = _MachineId;
            ms_DiscoveryMachineName = _DiscoveryMachineName;
            me_DiscoveryMachineType = _DiscoveryMachineType;

            MachineInfos mc_MachineInfos = new MachineInfos();
            mc_MachineInfos.Discovery_MachineName = ms_DiscoveryMachineName;
            mc_MachineInfos.Discovery_MachineType = me_DiscoveryMachineType;
            mc_MachineInfos.ID = mi_MachineId;

            this.CurrentMachineInfos = mc_MachineInfos;

            ProgramNames = new ObservableCollection<string>();
            Parts = new ObservableCollection<Part>();
            this.NeedUpdate = false;

            mdict_FileCaches = new Dictionary<long, byte[]>();
            CurrentDiagnosticInfos = new ObservableCollection<DiagnosticChannel>();

            Cameras = new ObservableCollection<TRICamera>();
        }
        /// <summary>
        /// Plain field access with no change notification, so bindings do not see later changes to
        /// the interval.
        /// </summary>
        public int PollingInterval
        {
            get { return pollingInterval; }
            set { pollingInterval = value; }
        }
        /// <summary>
        /// A successful poll replaces this object wholesale instead of updating it in place, so
        /// listeners must re-read it when the notification arrives.
        /// </summary>
        public MachineInfos CurrentMachineInfos
        {
            get { return mc_CurrentMachineInfos; }
            set
            {
                mc_CurrentMachineInfos = value;
                OnPropertyChanged();
            }
        }

        public PreventiveMaintenanceInfos PreventiveMaintenanceInfos
        {
            get { return mc_CurrentPreventiveMaintenanceInfos; }
            set
            {
                mc_CurrentPreventiveMaintenanceInfos = value;
                OnPropertyChanged();
            }

        }

        public string DiscoveryMachineName
        {
            get { return ms_DiscoveryMachineName; }
        }

        public MachineInfos.EnumMachineType DiscoveryMachineType
        {
            get { return me_DiscoveryMachineType; }
        }

        public ObservableCollection<DiagnosticChannel> CurrentDiagnosticInfos
        {
            get { return mco_CurrentDiagnosticInfos; }
            set
            {
                mco_CurrentDiagnosticInfos = value;
                OnPropertyChanged();
            }
        }


        public TransferInfos CurrentTransferInfos
        {
            get { return mc_CurrentTransferInfos; }
            set
            {
                mc_CurrentTransferInfos = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<string> ProgramNames
        {
            get { return mco_ProgramNames; }
            set
            {
                mco_ProgramNames = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<Part> Parts
        {
            get { return mco_Parts; }
            set
            {
                mco_Parts = value;
                OnPropertyChanged();
            }
        }

        public Part CurrentPart
        {
            get
            {
                return mc_CurrentPart;
            }
            set
            {
                mc_CurrentPart = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<TRICamera> Cameras
        {
            get { return mco_Cameras; }
            set
            {
                mco_Cameras = value;
                OnPropertyChanged();
            }
        }

        public string ServerURL
        {
            get { return ms_ServerURL; }
            set
            {
                ms_ServerURL = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Prefers the ID in the current machine infos, which a successful poll overwrites with the
        /// value the machine reports. The constructor's placeholder carries the discovery ID, so
        /// both branches agree until then; the fallback applies only if CurrentMachineInfos has
        /// been set to null.
        /// </summary>
        public int MachineId
        {
            get
            {
                if (mc_CurrentMachineInfos != null)
                {
                    return mc_CurrentMachineInfos.ID;
                }
                else
                {
                    return mi_MachineId;
                }
            }
        }

        /// <summary>
        /// True when either link is up. The property has no setter of its own, so the LAN and
        /// extranet setters raise its change notification.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (IsLANConnected)
                {
                    return true;
                }
                else
                {
                    return IsExtranetConnected;
                }
                
            }
        }


        /// <summary>
        /// Clearing the flag stops every camera in Cameras before notifying; setting it to true
        /// starts none. Each assignment, even to the same value, raises notifications for
        /// IsLANConnected, IsConnected and State, and the polling thread assigns true on every
        /// successful poll.
        /// </summary>
        public bool IsLANConnected
        {
            get
            {
                return mb_IsLANConnected;
            }
            set
            {
                mb_IsLANConnected = value;

                if(!mb_IsLANConnected)
                {
                    foreach (TRICamera cTRICamera in Cameras)
                    {
                        cTRICamera.Stop();
                    }
                }

                OnPropertyChanged();
                OnPropertyChanged("IsConnected");
                OnPropertyChanged("State");
            }
        }

        public bool IsExtranetConnected
        {
            get
            {
                return mb_IsExtranetConnected;
            }
            set
            {
                mb_IsExtranetConnected = value;

                OnPropertyChanged();
                OnPropertyChanged("IsConnected");
                OnPropertyChanged("State");
            }
        }

        public bool IsConnecting
        {
            get
            {
                return mb_IsConnecting;
            }
            set
            {
                mb_IsConnecting = value;
                OnPropertyChanged();
            }
        }

        public bool NeedUpdate
        {
            get
            {
                return mb_NeedUpdate;
            }
            set
            {
                mb_NeedUpdate = value;
                OnPropertyChanged();
            }
        }

        public bool IsFavorite
        {
            get { return mb_IsFavorite; }
            set
            {
                mb_IsFavorite = value;
                OnPropertyChanged();
            }
        }

        public MainClient MainClient
        {
            get { return mcl_MainClient; }

            set
            {
                mcl_MainClient = value;
                OnPropertyChanged();
            }

        }

        /// <summary>
        /// Setting the timestamp back to MinValue makes the polling loop's elapsed-time check pass
        /// on its next pass, which forces an immediate poll.
        /// </summary>
        void ResetDateLastMachineInfos()
        {
            mdt_LastGetMachineInfos = DateTime.MinValue;
        }

        /// <summary>
        /// Creates the client, connects it through the threading helper and sets the initial link
        /// state. It then starts the background request thread whatever the outcome, so
        /// reconnection is handled there. The first attempt fetches machine infos only when the
        /// network manager reports extranet configuration and an online viewer; otherwise
        /// IsLANConnected keeps its previous value. Every reconnect and poll step of the thread
        /// runs on the TaskScheduler given here.
        /// </summary>
        public void Connect(System.Threading.Tasks.TaskScheduler _TaskScheduler)
        {
            if (mb_IsConnectingRequested)
                return;

            mb_IsConnectingRequested = true;

            // Each reconnect and poll step is started on this factory and waited on. Steps
            // therefore run one at a time on the caller's scheduler, while the dedicated thread
            // only sequences them and sleeps.
            TaskFactory cFactory = new TaskFactory(_TaskScheduler);

            this.mcl_MachineInterface = TRIClient.CreateReference();

            try
            {
                Exception cConnectException = null;

                // The connect call catches its own exception and stores it, and the lambda always
                // returns true. The stored exception is rethrown after the helper returns, so the
                // catch blocks below still see it.
                ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () =>
                    {
                        try
                        {
                            mcl_MachineInterface.Connect(this.ms_ServerURL, this.mc_ServiceProxyFactory, this.me_ServiceType);
                        }
                        catch (Exception ex)
                        {
                            cConnectException = ex;
                        }

                        return true;
                    }
                );

                if (cConnectException != null)
                {
                    throw cConnectException;
                }

                if (this.mc_NetworkManager.ExtranetConfig && !mc_NetworkManager.IsViewerOffline)
                {

                    MachineInfos cMachineInfos = (MachineInfos)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetMachineInfos());
                    if (cMachineInfos != null)
                    {
                        CurrentMachineInfos = cMachineInfos;
                        this.IsLANConnected = true;
                    }
                    else
                    {
                        this.IsLANConnected = false;
                    }
                }
            }
            catch (SolroTroCompatibilityException ex)
            {
                // A compatibility failure still counts as a reachable machine: the link is marked
                // up and NeedUpdate is raised. A placeholder built from the discovery data, with
                // an empty PartProductionInfos, replaces CurrentMachineInfos. Because IsConnected
                // is then true, the thread below skips its reconnect loop and goes straight to
                // polling.
                IsLANConnected = true;
                NeedUpdate = true;
                TRIMachine cThis = this;
                MachineInfos cMachineInfos = new MachineInfos();
                cMachineInfos.ID = mi_MachineId;
                cMachineInfos.Discovery_MachineType = me_DiscoveryMachineType;
                cMachineInfos.Discovery_MachineName = ms_DiscoveryMachineName;
                PartProductionInfos cPPInfos = new PartProductionInfos();
                cMachineInfos.PartProductionInfos = cPPInfos;
                cThis.CurrentMachineInfos = cMachineInfos;
            }
            catch (Exception e)
            {
                // Any other failure leaves the machine marked down, and the request thread started
                // below then retries the connection.
                IsLANConnected = false;
            }
            // Clearing the stop flag here lets a Connect after Disconnect run again. Any thread
            // from an earlier Connect sees the same cleared flag, so only the new generation
            // number stops it.
            mb_StopRequestThread = false;
            int cThreadGeneration = ++mi_RequestThreadGeneration;

            // Runs in two phases. While not connected, it retries the connection once per pass;
            // once connected, it polls until stopped or superseded. Both loops test the stop flag
            // and the generation only at the top of each pass, so Disconnect takes effect after
            // the current step and sleep finish.
            mth_RequestThread = new Thread(new ThreadStart(() =>
                    {
                        if (!this.IsConnected)
                        {
                            while (!this.mb_StopRequestThread && cThreadGeneration == this.mi_RequestThreadGeneration)
                            {
                                // Waiting on the task keeps at most one attempt in flight. An
                                // attempt needs a valid server URL, extranet configuration and an
                                // online viewer; without them it only sleeps one second. A failed
                                // attempt or a null machine infos also sleeps one second, which
                                // gives roughly one retry per second.
                                cFactory.StartNew(new Action(() =>
                                    {
                                        if (this.mc_NetworkManager.ExtranetConfig && !mc_NetworkManager.IsViewerOffline && TRIClient.IsServerURLValid(this.ms_ServerURL))
                                        {
                                            try
                                            {
                                                Exception cConnectException = null;

                                                ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () =>
                                                    {
                                                        try
                                                        {
                                                            this.mcl_MachineInterface.Connect(this.ms_ServerURL, this.mc_ServiceProxyFactory, this.me_ServiceType);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            cConnectException = ex;
                                                        }

                                                        return true;
                                                    }
                                                );

                                                if (cConnectException != null)
                                                {
                                                    throw cConnectException;
                                                }

                                                MachineInfos cMachineInfos = (MachineInfos)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetMachineInfos());

                                                if (cMachineInfos != null)
                                                {
                                                    this.CurrentMachineInfos = cMachineInfos;

                                                    this.IsLANConnected = true;
                                                }
                                                else
                                                {
                                                    this.IsLANConnected = false;
                                                    Thread.Sleep(1000);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Debug.WriteLine(ex.Message);
                                                Thread.Sleep(1000);
                                            }
                                        }
                                        else
                                        {
                                            Thread.Sleep(1000);
                                        }
                                    }
                                    )).Wait();

                                // Leaves the reconnect phase as soon as either link is up,
                                // including an extranet link set from outside this thread.
                                if (this.IsConnected)
                                {
                                    break;
                                }
                            }
                        }

                        // Counts consecutive failed polls. A null machine infos or any exception
                        // in a poll step adds one, and a successful machine infos read resets it
                        // to zero.
                        int cPollTick = 0;

                        while (!this.mb_StopRequestThread && cThreadGeneration == this.mi_RequestThreadGeneration)
                        {
                            // Example: with PollingInterval 1, a poll that ended 1.4 s ago gives
                            // TotalSeconds 1.4 > 1, so a poll starts now; at 0.8 s the pass only
                            // sleeps. Each pass sleeps one second after the poll, so the real
                            // spacing is the poll time plus about one second.
                            TimeSpan cDeadlineBeforeGetMachineinfos = DateTime.Now - this.mdt_LastGetMachineInfos;
                            if (cDeadlineBeforeGetMachineinfos.TotalSeconds > PollingInterval && mc_NetworkManager.ExtranetConfig && !mc_NetworkManager.IsViewerOffline)
                            {
                                // One poll step, run on the caller's scheduler and waited on. It
                                // reads machine infos first. Diagnostics, transfer infos, parts,
                                // the current part and program names are read only when that read
                                // succeeds, while preventive maintenance is read whenever the URL
                                // is valid.
                                cFactory.StartNew(new Action(() =>
                                    {
                                        try
                                        {
                                            MachineInfos cMachineInfos = null;

                                            if (TRIClient.IsServerURLValid(this.ms_ServerURL))
                                            {
                                                cMachineInfos = (MachineInfos)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetMachineInfos());

                                                if (cMachineInfos != null)
                                                {
                                                    this.CurrentMachineInfos = cMachineInfos;
                                                    this.IsLANConnected = true;
                                                    cPollTick = 0;

                                                    DiagnosticInfos cDiagnosticInfos = (DiagnosticInfos)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetDiagnosticInfos());

                                                    if (cDiagnosticInfos != null)
                                                    {
                                                        // Merges axes into channels in place instead of
                                                        // replacing the collection, so bound views keep
                                                        // their items. A channel is matched when its Type
                                                        // equals the axis Channel, and it is created if
                                                        // absent. An axis within the channel is matched by
                                                        // Type and Channel, then either added or given
                                                        // copies of ActualLoad and ActualPosition only. New
                                                        // channels and axes go through RunOnUIThread, while
                                                        // value updates are written directly from the poll
                                                        // step.
                                                        foreach (AxisDiagnostic cAxisDiagnostic in cDiagnosticInfos.Axis)
                                                        {
                                                            DiagnosticChannel cNewDiagnostic =
                                                                CurrentDiagnosticInfos.FirstOrDefault(_DiagChannel => _DiagChannel.Type == cAxisDiagnostic.Channel);

                                                            if (cNewDiagnostic == null)
                                                            {
                                                                cNewDiagnostic = new DiagnosticChannel();
                                                                cNewDiagnostic.Type = cAxisDiagnostic.Channel;
                                                                mc_ThreadingManager.RunOnUIThread(() => CurrentDiagnosticInfos.Add(cNewDiagnostic));
                                                            }

                                                            AxisDiagnostic cDiagnosticToReplace =
                                                                cNewDiagnostic.Axes.FirstOrDefault(_AxisDiagnostic => _AxisDiagnostic.Type == cAxisDiagnostic.Type && _AxisDiagnostic.Channel == cAxisDiagnostic.Channel);

                                                            if (cDiagnosticToReplace == null)
                                                            {
                                                                mc_ThreadingManager.RunOnUIThread(() => cNewDiagnostic.Axes.Add(cAxisDiagnostic));
                                                            }
                                                            else
                                                            {
                                                                cDiagnosticToReplace.ActualLoad = cAxisDiagnostic.ActualLoad;
                                                                cDiagnosticToReplace.ActualPosition = cAxisDiagnostic.ActualPosition;
                                                            }
                                                        }

                                                        // Spindles follow the same merge as axes, but
                                                        // ActualSpeed, ActualLoad and ActualPosition are
                                                        // copied onto an existing entry.
                                                        foreach (SpindleDiagnostic cSpindleDiagnostic in cDiagnosticInfos.Spindles)
                                                        {
                                                            DiagnosticChannel cNewDiagnostic =
                                                                CurrentDiagnosticInfos.FirstOrDefault(_DiagChannel => _DiagChannel.Type == cSpindleDiagnostic.Channel);

                                                            if (cNewDiagnostic == null)
                                                            {
                                                                cNewDiagnostic = new DiagnosticChannel();
                                                                cNewDiagnostic.Type = cSpindleDiagnostic.Channel;
                                                                mc_ThreadingManager.RunOnUIThread(() => CurrentDiagnosticInfos.Add(cNewDiagnostic));
                                                            }

                                                            SpindleDiagnostic cDiagnosticToReplace =
                                                                cNewDiagnostic.Spindles.FirstOrDefault(_SpindleDiagnostic => _SpindleDiagnostic.Type == cSpindleDiagnostic.Type && _SpindleDiagnostic.Channel == cSpindleDiagnostic.Channel);

                                                            if (cDiagnosticToReplace == null)
                                                            {
                                                                mc_ThreadingManager.RunOnUIThread(() => cNewDiagnostic.Spindles.Add(cSpindleDiagnostic));
                                                            }
                                                            else
                                                            {
                                                                cDiagnosticToReplace.ActualSpeed = cSpindleDiagnostic.ActualSpeed;
                                                                cDiagnosticToReplace.ActualLoad = cSpindleDiagnostic.ActualLoad;
                                                                cDiagnosticToReplace.ActualPosition = cSpindleDiagnostic.ActualPosition;
                                                            }
                                                        }
                                                    }

                                                    TransferInfos cTransferInfos = (TransferInfos)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetTransferInfos());

                                                    // A null result keeps the previous transfer infos
                                                    // instead of clearing them.
                                                    if (cTransferInfos != null)
                                                    {
                                                        CurrentTransferInfos = cTransferInfos;
                                                    }

                                                    PartList cPartList = null;
                                                    // A failure while reading the part list is ignored
                                                    // here so that the current part and program names
                                                    // are still refreshed. A null list skips the sync
                                                    // and leaves Parts unchanged.
                                                    try
                                                    {
                                                        cPartList = (PartList)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetAllParts());
                                                    }
                                                    catch { }

                                                    if (cPartList != null)
                                                    {
                                                        this.TransferPartList(cPartList);
                                                    }

                                                    Part cMachineCurrentPart = (Part)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetCurrentPart());

                                                    if (cMachineCurrentPart != null)
                                                    {
                                                        // CurrentPart is reassigned only when the machine
                                                        // reports a different ID. The new value is the
                                                        // matching object from Parts, so the selection is
                                                        // the same instance that the part list holds. If
                                                        // that ID is not in Parts at that moment,
                                                        // CurrentPart becomes null until a later poll finds
                                                        // it; a null report from the machine also clears it.
                                                        if (CurrentPart == null || cMachineCurrentPart.ID != CurrentPart.ID)
                                                        {
                                                            CurrentPart = Parts.FirstOrDefault(_Part => _Part.ID == cMachineCurrentPart.ID);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        CurrentPart = null;
                                                    }

                                                    string[] cPartFiles = (string[])ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetProgramNames());

                                                    if (cPartFiles != null)
                                                    {
                                                        // The collection is replaced only when the counts
                                                        // differ or a new name is missing. Example: current
                                                        // [A, B] and new [B, A] have equal length and every
                                                        // new name is present, so nothing changes. New [A,
                                                        // C] is missing C and triggers a replacement, and
                                                        // new [A] differs in length and also triggers one. A
                                                        // replacement raises a ProgramNames change
                                                        // notification.
                                                        if (cPartFiles.Length == ProgramNames.Count)
                                                        {
                                                            foreach (string cPartFile in cPartFiles)
                                                            {
                                                                if (!ProgramNames.Contains(cPartFile))
                                                                {
                                                                    ProgramNames = new ObservableCollection<string>(cPartFiles);
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ProgramNames = new ObservableCollection<string>(cPartFiles);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // The machine answered without infos. This counts as
                                                    // a failed poll, but the link flag is not cleared
                                                    // here; that happens only once the counter passes
                                                    // five.
                                                    cPollTick++;
                                                }

                                                PreventiveMaintenanceInfos cPreventiveMaintenanceInfos = (PreventiveMaintenanceInfos)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetPreventiveMaintenance());

                                                // Equals decides whether the maintenance data
                                                // changed. Only a non-null, differing result is
                                                // assigned, so an unchanged result raises no
                                                // notification.
                                                if (cPreventiveMaintenanceInfos != null && !cPreventiveMaintenanceInfos.Equals(this.PreventiveMaintenanceInfos))
                                                {
                                                    this.PreventiveMaintenanceInfos = cPreventiveMaintenanceInfos;
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // Any exception in the step counts as a failed poll.
                                            // The timestamp below is still updated, so failing
                                            // polls are spaced like successful ones.
                                            cPollTick++;
                                        }

                                        this.mdt_LastGetMachineInfos = DateTime.Now;
                                    }
                                    )).Wait();
                            }
                            else if (this.IsLANConnected && mc_NetworkManager.IsViewerOffline)
                            {
                                // When the viewer goes offline, no poll runs. The LAN flag is
                                // dropped at once, which stops the cameras, and the status light
                                // is turned off.
                                IsLANConnected = false;
                                if (MainClient != null)
                                {
                                    MainClient.Status1Info = EnumLightStatus.OFF;
                                }
                            }

                            // More than five consecutive failures, that is the sixth, marks the
                            // LAN down and turns the status light off. The check runs on every
                            // pass, so it repeats each second until a successful poll resets the
                            // counter.
                            if (cPollTick > 5)
                            {
                                mc_ThreadingManager.RunOnUIThread(() =>
                                    {
                                        if (IsLANConnected)
                                        {
                                            IsLANConnected = false;
                                        }
                                        if (MainClient != null)
                                        {
                                            MainClient.Status1Info = EnumLightStatus.OFF;
                                        }
                                    });
                            }

                            // A fixed one-second pause per pass. Together with the elapsed-time
                            // check, it bounds both how often polls run and how quickly a stop
                            // request is seen.
                            Thread.Sleep(1000);
                        }
                    }));


            mth_RequestThread.Start();
        }

        /// <summary>
        /// Mirrors subscriber changes into Cameras while a MainClient is set. Only the first new
        /// item counts, and only when it is a Subscriber; it becomes a TRICamera whose SubscriberID
        /// is MainClient.SpawnId joined with the subscriber's index in MainClient.Subscribers, so
        /// SpawnId "S" and index 2 give "S2". Only the first removed item is looked up, by
        /// reference, and its camera removed.
        /// </summary>
        void mco_Cameras_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (MainClient != null)
            {
                if (e.NewItems != null)
                {
                    if (e.NewItems.Count > 0)
                    {
                        Subscriber cSubscriber = e.NewItems[0] as Subscriber;

                        if (cSubscriber != null)
                        {
                            if (mc_CameraViewControlFactory != null)
                            {
                            }

                            int cSubId = MainClient.Subscribers.IndexOf(cSubscriber);

                            string cSubscriberID = MainClient.SpawnId + cSubId;

                            TRICamera cTRICamera = new TRICamera();

                            cTRICamera.Subscriber = cSubscriber;
                            cTRICamera.SubscriberID = cSubscriberID;

                            Cameras.Add(cTRICamera);
                        }
                    }
                }

                if (e.OldItems != null)
                {
                    if (e.OldItems.Count > 0)
                    {
                        Subscriber cSubscriber = e.OldItems[0] as Subscriber;

                        TRICamera cTRICamera = Cameras.FirstOrDefault(_CamItem => _CamItem.Subscriber == cSubscriber);

                        if (cTRICamera != null)
                        {
                            bool cRemove = Cameras.Remove(cTRICamera);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Makes Parts match the machine's list by ID without replacing objects that views already
        /// hold. New parts have their InfoFiles and Images wrapped in ObservableCollection before
        /// being added, so later in-place edits raise notifications. Existing parts get their
        /// scalar fields copied and their file lists diffed both ways, where two references are the
        /// same when both ID and Type match. Collection changes go through RunOnUIThread.
        /// </summary>
        void TransferPartList(PartList _PartList)
        {
            foreach (Part cPart in _PartList)
            {
                Part cCurrentPart = Parts.FirstOrDefault(_Part => _Part.ID == cPart.ID);

                if (cCurrentPart == null)
                {
                    this.mc_ThreadingManager.RunOnUIThread(() =>
                    {
                        cPart.InfoFiles = new ObservableCollection<FileReference>(cPart.InfoFiles);
                        cPart.Images = new ObservableCollection<FileReference>(cPart.Images);
                        this.Parts.Add(cPart);
                    });
                }
                else
                {
                    cCurrentPart.Name = cPart.Name;
                    cCurrentPart.Material = cPart.Material;
                    cCurrentPart.Description = cPart.Description;
                    cCurrentPart.Remark = cPart.Remark;
                    cCurrentPart.CylinderDiameter = cPart.CylinderDiameter;
                    cCurrentPart.Client = cPart.Client;
                    cCurrentPart.LastModification = cPart.LastModification;

                    // Adds the references the machine has that the local part lacks. Iterating
                    // over ToList copies lets the loop run while the same collections are edited.
                    foreach (FileReference cFileReference in cPart.InfoFiles.ToList())
                    {
                        if (!cCurrentPart.InfoFiles.Any(_FileReference => _FileReference.ID == cFileReference.ID && _FileReference.Type == cFileReference.Type))
                        {
                            this.mc_ThreadingManager.RunOnUIThread(() => cCurrentPart.InfoFiles.Add(cFileReference));
                        }
                    }

                    // Removes the references the machine no longer lists and drops their cached
                    // bytes. Example: the local list holds (5, type X) and the machine lists (5,
                    // type Y). The types differ, so (5, Y) is added above, and (5, X) is removed
                    // here along with cache entry 5.
                    foreach (FileReference cFileReference in cCurrentPart.InfoFiles.ToList())
                    {
                        if (!cPart.InfoFiles.Any(_FileReference => _FileReference.ID == cFileReference.ID && _FileReference.Type == cFileReference.Type))
                        {
                            this.mc_ThreadingManager.RunOnUIThread(() =>
                            {
                                cCurrentPart.InfoFiles.Remove(cFileReference);

                                if (mdict_FileCaches.ContainsKey(cFileReference.ID))
                                {
                                    mdict_FileCaches.Remove(cFileReference.ID);
                                }
                            });
                        }
                    }

                    // Images are diffed the same way as info files, with the same cache eviction
                    // on removal.
                    foreach (FileReference cFileReference in cPart.Images.ToList())
                    {
                        if (!cCurrentPart.Images.Any(_FileReference => _FileReference.ID == cFileReference.ID && _FileReference.Type == cFileReference.Type))
                        {
                            this.mc_ThreadingManager.RunOnUIThread(() => cCurrentPart.Images.Add(cFileReference));
                        }
                    }

                    foreach (FileReference cFileReference in cCurrentPart.Images.ToList())
                    {
                        if (!cPart.Images.Any(_FileReference => _FileReference.ID == cFileReference.ID && _FileReference.Type == cFileReference.Type))
                        {
                            this.mc_ThreadingManager.RunOnUIThread(() =>
                            {
                                cCurrentPart.Images.Remove(cFileReference);

                                if (mdict_FileCaches.ContainsKey(cFileReference.ID))
                                {
                                    mdict_FileCaches.Remove(cFileReference.ID);
                                }
                            });
                        }
                    }
                }
            }
            // Compares local parts with the incoming list after the updates above. A part the
            // machine no longer reports is removed, together with the cache entries for all of its
            // info files and images.
            foreach (Part cPart in Parts.ToList())
            {
                if (!_PartList.Any(_Part => _Part.ID == cPart.ID))
                {
                    this.mc_ThreadingManager.RunOnUIThread(() =>
                    {
                        bool cRemoved = Parts.Remove(cPart);

                        foreach (FileReference cFileReference in cPart.InfoFiles)
                        {
                            if (mdict_FileCaches.ContainsKey(cFileReference.ID))
                            {
                                mdict_FileCaches.Remove(cFileReference.ID);
                            }
                        }

                        foreach (FileReference cFileReference in cPart.Images)
                        {
                            if (mdict_FileCaches.ContainsKey(cFileReference.ID))
                            {
                                mdict_FileCaches.Remove(cFileReference.ID);
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Only sets flags. The polling thread exits at its next loop check, which can take the
        /// current step plus a one-second sleep, and Connect is allowed again. The client
        /// connection itself is not closed here.
        /// </summary>
        public void Disconnect()
        {
            mb_StopRequestThread = true;
            mb_IsConnectingRequested = false;
        }

        /// <summary>
        /// Serializes the catalog with the writer and headers that the catalog supplies. The
        /// resulting text is transmitted under the given name through the same call used for
        /// programs.
        /// </summary>
        public void TransferCatalog(string _CatalogName, ToolArticleCatalog _ArticleCatalog)
        {
            Obnotec.DNCLib.ArticleCatalog.Writer.DNCWriterBase cDNCWriter = _ArticleCatalog.GetCatalogWriter();


            string cFileData = ArticleCatalogParser.SerializeDNCCatalog(cDNCWriter, _ArticleCatalog, _ArticleCatalog.GetHeaders());


            ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () =>
            {
                this.mcl_MachineInterface.TransmitProgram(_CatalogName, cFileData);
                return true;
            }
                );
        }

        public void TransferProgram(string _ProgramName, string _Content)
        {
            ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () =>
            {
                this.mcl_MachineInterface.TransmitProgram(_ProgramName, _Content);
                return true;
            }
                );
        }
        /// <summary>
        /// Links the program to a part before sending it. A PartFileID of 0 creates a part named
        /// after the file without its extension and stamps the new ID into the info child. An ID
        /// found in Parts updates that part's metadata. An ID not in Parts gets a new part and a
        /// newly stamped ID. The stamping happens before the serialization below.
        /// </summary>
        public void TransferProgram(string _ProgramName, PartFile _File)
        {

            PartInfos cPartInfo = _File.GetInfoChild();

            string cProgramName = Path.GetFileNameWithoutExtension(_ProgramName);

            if (_File.GetInfoChild().PartFileID == 0)
            {
                Part cNewPart = CreatePart(cProgramName,
                        cPartInfo.PartRemarks, cPartInfo.PartMaterial, cPartInfo.PartWPTDiameter, cPartInfo.PartClient);

                cPartInfo.SetFileID(cNewPart.ID);
            }
            else if (Parts.Any(_Part => _Part.ID == _File.GetInfoChild().PartFileID))
            {
                UpdatePart(cPartInfo.PartFileID, cProgramName,
                        cPartInfo.PartRemarks, cPartInfo.PartMaterial, cPartInfo.PartWPTDiameter, cPartInfo.PartClient);
            }
            else
            {
                Part cPart = CreatePart(cProgramName,
                        cPartInfo.PartRemarks, cPartInfo.PartMaterial, cPartInfo.PartWPTDiameter, cPartInfo.PartClient);

                cPartInfo.SetFileID(cPart.ID);
            }


            string cExtention = Path.GetExtension(_ProgramName);

            string cProgramContent = "";

            // The extension is upper-cased before the comparison with TRIClient.c_PTOFileName, so
            // "part.pto" and "part.PTO" are classified alike. A PTO file is sent as base64 of its
            // binary serialization. Any other file is written as text by the file's ISO writer
            // from its first program child, which must exist.
            if (cExtention.ToUpper() == TRIClient.c_PTOFileName)
            {
                byte[] cFileData = PTOParser.SerializePTOFile(_File);

                cProgramContent = Convert.ToBase64String(cFileData);
            }
            else
            {
                Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase cISOWriter = _File.GetWriter();

                cProgramContent = cISOWriter.SerializeFile(_File, _File.GetProgramChild().First());
            }

            ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () =>
                {
                    this.mcl_MachineInterface.TransmitProgram(_ProgramName, cProgramContent);
                    return true;
                }
            );
        }

        /// <summary>
        /// Uses the same part linking as the PartFile overload, but the content arrives already
        /// serialized. Stamping a new ID therefore changes only the passed PartInfos object, not
        /// the transmitted text.
        /// </summary>
        public void TransferProgram(string _ProgramName, string _ProgramContent, PartInfos _PartInfo)
        {

            string cProgramName = Path.GetFileNameWithoutExtension(_ProgramName);

            if (_PartInfo.PartFileID == 0)
            {
                Part cNewPart = CreatePart(cProgramName,
                        _PartInfo.PartRemarks, _PartInfo.PartMaterial, _PartInfo.PartWPTDiameter, _PartInfo.PartClient);

                _PartInfo.SetFileID(cNewPart.ID);
            }
            else if (Parts.Any(_Part => _Part.ID == _PartInfo.PartFileID))
            {
                Part cUpdatedPart = UpdatePart(_PartInfo.PartFileID, cProgramName,
                        _PartInfo.PartRemarks, _PartInfo.PartMaterial, _PartInfo.PartWPTDiameter, _PartInfo.PartClient);
            }
            else
            {
                Part cPart = CreatePart(cProgramName,
                        _PartInfo.PartRemarks, _PartInfo.PartMaterial, _PartInfo.PartWPTDiameter, _PartInfo.PartClient);

                _PartInfo.SetFileID(cPart.ID);
            }


            ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () =>
            {
                this.mcl_MachineInterface.TransmitProgram(_ProgramName, _ProgramContent);
                return true;
            }
            );
        }

        /// <summary>
        /// Fetches the program text by name through the helper and casts the result. DeletePrograms
        /// relies on it to find the part that a program is linked to.
        /// </summary>
        public string ReceiveProgram(string _ProgramName)
        {
            return (string)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                    () => this.mcl_MachineInterface.GetProgram(_ProgramName));
        }

        /// <summary>
        /// Deletes the part linked to the program, then the program itself. The program is fetched
        /// and parsed, as PTO when the extension matches and otherwise with the ISO parser chosen
        /// from the content. A non-zero part ID that exists in Parts is deleted. Any failure in
        /// that lookup is swallowed, so the program itself is still deleted afterwards.
        /// </summary>
        public void DeletePrograms(string _ProgramName)
        {
            try
            {
                string cProgramContent = ReceiveProgram(_ProgramName);

                PartFile cPartFile = new PartFile();

                // The extension is upper-cased here, as in TransferProgram, so the two classify
                // the same name alike.
                if (Path.GetExtension(_ProgramName).ToUpper() == TRIClient.c_PTOFileName)
                {
                    PTOParser cParser = new PTOParser();

                    cPartFile = cParser.ParseFile(cProgramContent);
                }
                else
                {
                    Program cProgram = Obnotec.DNCLib.Part.ISO.Parser.DNCParserFactory.GetParserForContent(cProgramContent).ParseContent(cPartFile, cProgramContent);

                    cPartFile.GetProgramChild().Add(cProgram);
                }

                if (cPartFile.GetInfoChild().PartFileID != 0)
                {
                    if (Parts.Any(_Part => _Part.ID == cPartFile.GetInfoChild().PartFileID))
                    {
                        DeletePart(cPartFile.GetInfoChild().PartFileID);
                    }
                }
            }
            catch (Exception ex)
            {

            }

            ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                () =>
                {
                    this.mcl_MachineInterface.DeleteProgram(_ProgramName);
                    return true;
                }
            );
        }

        /// <summary>
        /// Both history queries return the helper's result cast to a list. This one selects by time
        /// range, and the overload below selects by count, with an offset that defaults to 0.
        /// </summary>
        public List<IHistoryElement> GetHistoryElements(DateTime _From, DateTime _To)
        {
            return (List<IHistoryElement>)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetHistoryElements(_From, _To));
        }

        public List<IHistoryElement> GetHistoryElements(long _Count, long _Offset = 0)
        {
            return (List<IHistoryElement>)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetHistoryElements(_Count, _Offset));
        }
		
		/// <summary>
		/// Unlike most methods here, the two operation calls go to the client directly, without the
		/// threading helper, and return its boolean result.
		/// </summary>
		public bool ResetOperation(OperationBase _Operation, string _Author, string _Message)
		{
			return (mcl_MachineInterface.ResetOperation(_Operation, _Author, _Message));
		}
		
		public bool UpdateOperation(OperationBase _Operation)
		{
			return (mcl_MachineInterface.UpdateOperation(_Operation));
		}

        /// <summary>
        /// Null or empty names are ignored and no call is made to the machine.
        /// </summary>
        public void SetMachineName(string _Name)
        {
            if (!string.IsNullOrEmpty(_Name))
            {
                ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                    () =>
                    {
                        this.mcl_MachineInterface.SetMachineName(_Name);
                            return true;
                    });
            }
        }

        /// <summary>
        /// Read directly from the client without the helper; the two server-side values below go
        /// through it.
        /// </summary>
        public long ClientVersion
        {
            get { return mcl_MachineInterface.GetClientVersion(); }
        }

        public int OEEServicePort
        {
            get { return (int)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => mcl_MachineInterface.GetOEEServicePort()); }
        }

        public long ServerVersion
        {
            get { return (long)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => mcl_MachineInterface.GetServerVersion()); }
        }

        #region Gestion des fichiers
        /// <summary>
        /// Returns the part that the machine created. The TransferProgram overloads use its ID to
        /// stamp program files.
        /// </summary>
        public Part CreatePart(string _Name, string _Remarks, string _Material, double _Diameter,
            string _Client)
        {
            return (Part)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                    () => this.mcl_MachineInterface.CreatePart(_Name, _Remarks, _Material, _Diameter, _Client));
        }

        /// <summary>
        /// Sends the part's current fields through the ID-based overload. This outer helper call
        /// wraps the inner one, which goes through the helper again.
        /// </summary>
        public Part UpdatePart(Part _Part)
        {
            return (Part)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                    () => this.UpdatePart(_Part.ID, _Part.Name, _Part.Remark, _Part.Material, _Part.CylinderDiameter, _Part.Client));
        }

        public Part UpdatePart(long _PartID, string _Name, string _Remarks, string _Material, double _Diameter,
            string _Client)
        {
            return (Part)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                    () => this.mcl_MachineInterface.UpdatePart(_PartID, _Name, _Remarks, _Material, _Diameter, _Client));
        }

        public void DeletePart(Part _Part)
        {
            DeletePart(_Part.ID);
        }

        public void DeletePart(long _PartID)
        {
            ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                () =>
                {
                    this.mcl_MachineInterface.DeletePart(_PartID);
                    return true;
                });
        }

        public Part GetPart(long _PartID)
        {
            return (Part)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                () => this.mcl_MachineInterface.GetPart(_PartID));
        }

        public PartList GetAllParts()
        {
            return (PartList)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager, () => this.mcl_MachineInterface.GetAllParts());
        }

        public Part GetCurrentPart()
        {
            return (Part)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                    () => this.mcl_MachineInterface.GetCurrentPart());
        }

        /// <summary>
        /// Converts the File into the string form that the client takes: its Type as text, its
        /// description and its base64 content, keyed to the part's ID.
        /// </summary>
        public FileReference AddInfoFileToPart(File _File, Part _Part)
        {
            return AddInfoFileToPart(_File.Type.ToString(), _File.Description, _File.Base64Binary, _Part.ID);
        }

        public FileReference AddInfoFileToPart(string _FileType, string _Description, string _Base64Binary, long _PartID)
        {
            return (FileReference)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                    () => this.mcl_MachineInterface.AddInfoFileToPart(_FileType, _Description, _Base64Binary, _PartID));
        }

        public FileReference AddSetupFileToPart(File _File, Part _Part)
        {
            return AddSetupFileToPart(_File.Type.ToString(), _File.Description, _File.Base64Binary, _Part.ID);
        }

        public FileReference AddSetupFileToPart(string _FileType, string _Description, string _Base64Binary, long _PartID)
        {
            return
                (FileReference)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                    () => this.mcl_MachineInterface.AddSetupFileToPart(_FileType, _Description, _Base64Binary, _PartID));
        }

        public FileReference UpdateFileDescription(FileReference _FileReference, string _Description)
        {
            return UpdateFileDescription(_FileReference.ID, _Description);
        }

        public FileReference UpdateFileDescription(File _File, string _Description)
        {
            return UpdateFileDescription(_File.ID, _Description);
        }

        /// <summary>
        /// Update the file description.
        /// </summary>
        /// <param name="_FileID">Id of the file descriptor (FileReference and File have the same ID value)</param>
        /// <param name="_Description">The new description</param>
        public FileReference UpdateFileDescription(long _FileID, string _Description)
        {
            return (FileReference)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                    () => this.mcl_MachineInterface.UpdateFileDescription(_FileID, _Description));
        }

        public void DeleteFile(File _File)
        {
            DeleteFile(_File.ID);
        }

        public void DeleteFile(FileReference _FileReference)
        {
            DeleteFile(_FileReference.ID);
        }

        public void DeleteFile(long _FileID)
        {
            ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                () =>
                {
                    this.mcl_MachineInterface.DeleteFile(_FileID);
                    return true;
                });
        }

        /// <summary>
        /// Serves file contents from the cache when the ID is present, building a new File from the
        /// reference's type, description and ID plus the cached bytes. Otherwise it fetches the
        /// file, caches its Binary under the reference ID and returns it. Any failure, including a
        /// null fetch result, returns a File with an empty byte array and caches nothing, so the
        /// next call tries again.
        /// </summary>
        public File GetFile(FileReference _FileReference)
        {
            lock (mo_LockObject)
            {
                try
                {
                    if (mdict_FileCaches.ContainsKey(_FileReference.ID))
                    {
                        File cFile = new File();
                        cFile.Type = _FileReference.Type;
                        cFile.Description = _FileReference.Description;
                        cFile.DynamicRef0 = _FileReference.ID;
                        cFile.Binary = mdict_FileCaches[_FileReference.ID];

                        return cFile;
                    }
                    else
                    {
                        File cFile = (File)ThreadingTools.WaitForUIActionDo(mc_ThreadingManager,
                            () => this.mcl_MachineInterface.GetFile(_FileReference));
                        mdict_FileCaches[_FileReference.ID] = cFile.Binary;

                        return cFile;
                    }
                }
                catch (Exception ex) // Catch if "cFile = null"
                {
                    File cFile = new File();
                    cFile.Binary = new byte[0];

                    return cFile;
                }
            }
        }

        /// <summary>
        /// Rejects non-image references with ArgumentException before any remote call. The
        /// thumbnail request goes straight to the client, bypassing both the helper and the file
        /// cache.
        /// </summary>
        public byte[] GetImageFileThumbnail(FileReference _FileReference, int _MaxHeight, int _MaxWidth)
        {
            if (_FileReference.Type != EnumFileType.Image)
            {
                throw new ArgumentException("Can't generate a thumbnail for a non-image file");
            }

            return mcl_MachineInterface.GetThumbnailImageFromFile(_FileReference.ID, _MaxHeight, _MaxWidth);
        }

        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without
        /// arguments. The derived IsConnected and State names are passed explicitly. Nothing
        /// happens when there are no subscribers.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

	    #endregion

        /// <summary>
        /// Implements the threading interface by forwarding to the injected manager, so this object
        /// can be passed to code that expects that interface.
        /// </summary>
        public void RunOnUIThread(Action _Action)
        {
            this.mc_ThreadingManager.RunOnUIThread(_Action);
        }

        /// <summary>
        /// Resets only the displayed state: clearing IsLANConnected stops the cameras, the
        /// connecting flag is cleared and the status light is turned off. The polling thread keeps
        /// running, so a later successful poll sets the link flag back to true.
        /// </summary>
        public void ShowDisconnected()
        {
            this.IsLANConnected = false;
            this.IsConnecting = false;
            if (mcl_MainClient != null)
            {
                mcl_MainClient.Status1Info = EnumLightStatus.OFF;
            }
        }
    }
}
