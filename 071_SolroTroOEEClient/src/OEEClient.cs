using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SolroTro.Common.Extensions;
using SolroTro.OEE.Client.Cache;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.DataModel.StopCode;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.Service;
using SolroTro.OEE.Database.UnitOfWork;

namespace SolroTro.OEE.Client
{
    /// <summary>
    /// Client for one machine. Reads are served from the range caches first, then the local
    /// database, then the web service. When a port is set, a timer copies new web service data into
    /// the local database in the background. The range getters and the timer both change shared
    /// fields without any lock.
    /// </summary>
    public class OEEClient : IDisposable
    {
        #region Fields
        private static readonly String PRE_FORMATTED_WEB_SERVICE_URL = "http://{0}:{1}/ObnotecOEERemoteInterface";
        private static readonly String PRE_FORMATTED_DB_FILENAME = "{0}/{1}.db";
        private static readonly Int32 DB_SYNCHRONIZE_TIME = 5000;

        private String m_DbFolder;
        private String m_IpAdress;
        private Int32 m_Port;
        private Int32 m_MachineId;

        private Boolean m_IsOnline;

        private MachineStateBase m_LastLocalMachineState;
        private StopCodeBase m_LastLocalStopCode;


        private DbContextFactory m_DbContextFactory;
        private OEEWebServiceClient m_WebServiceClient;
        private Timer m_DatabaseSynchronizationTimer;

        #region Cache
        private MachineStateSummaryCache m_MachineStateSummaryCache;
        private MachineStateCache m_MachineStateCache;
        private StopCodeSummaryCache m_StopCodeSummaryCache;
        private StopCodeCache m_StopCodeCache;
        private DailyIndicatorCache m_DailyIndicatorCache;
        #endregion
        private Boolean m_IsDBSynchronization;
        #endregion

        #region Properties
        public String DbFolder
        {
            get { return m_DbFolder; }
            set { m_DbFolder = value; }
        }

        public String IpAdress
        {
            get { return m_IpAdress; }
            set 
            {
                m_IpAdress = value;
                // The web service client is rebuilt on every change, so an IP and port change
                // gives two rebuilds. Calls already running keep the old instance.
                CreateWebServiceClient();
            }
        }

        public Int32 Port
        {
            get { return m_Port; }
            set 
            {
                m_Port = value;
                CreateWebServiceClient();
            }
        }

        public Int32 MachineId
        {
            get { return m_MachineId; }
        }

        public Boolean IsOnline
        {
            get { return m_IsOnline; }
            set { m_IsOnline = value; }
        }
        #endregion

        #region Constructors
        public OEEClient(String _IpAdress, Int32 _Port, Int32 _MachineId, String _DbFolder = "DB")
        {
            m_IpAdress = _IpAdress;
            m_Port = _Port;
            m_MachineId = _MachineId;
            // Trailing separators are trimmed so "DB/" and "DB" resolve to the same folder. The
            // database file is "<MachineId>.db" inside it, for example "DB/7.db" for machine 7.
            m_DbFolder = _DbFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            m_IsOnline = true;
            m_IsDBSynchronization = false;


            m_MachineStateSummaryCache = new MachineStateSummaryCache(50);
            m_MachineStateCache = new MachineStateCache(10);
            m_StopCodeSummaryCache = new StopCodeSummaryCache(50);
            m_StopCodeCache = new StopCodeCache(10);
            m_DailyIndicatorCache = new DailyIndicatorCache(500);

            CreateWebServiceClient();


            if (!Directory.Exists(m_DbFolder))
            {
                Directory.CreateDirectory(m_DbFolder);
            }

            String databasepath = Path.GetFullPath(Path.Combine(m_DbFolder, String.Format("{0}.db", m_MachineId)));
            m_DbContextFactory = new DbContextFactory(databasepath, true, false);

            // These last local records mark where local data ends. Every range query uses their
            // EndDateTime to split a request between the database and the web service. A missing
            // record gives DateTime(0), which means no local data.
            using (IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                m_LastLocalMachineState = unitOfWork.MachineStates.GetLastMachineState();
                m_LastLocalStopCode = unitOfWork.StopCodes.GetLastStopCode();
            }

            if (m_Port != 0)
            {
                // The due time of 0 runs the first synchronization at once, then every
                // DB_SYNCHRONIZE_TIME ms (5000 = every 5 s). The timer is only created here, so
                // setting Port to a non-zero value later never starts synchronization.
                m_DatabaseSynchronizationTimer = new Timer(DatabaseSynchronizationTimerCallback, null, 0, DB_SYNCHRONIZE_TIME);
            }
        }
        #endregion

        /// <summary>
        /// Getter for machine state
        /// </summary>
        /// <param name="_StartTime">the start time of the selection</param>
        /// <param name="_EndTime">the end time of the selection</param>
        /// <returns>An list of machine state. The list is sorted by the start time (DOES NOT HANDLE MULTI THREAD CALL)</returns>
        public IList<MachineStateBase> GetMachineStates(DateTime _StartTime, DateTime _EndTime)
        {
            // Inputs are converted to UTC first, so the cache keys and the database and web
            // service ranges are all in UTC.
            _StartTime = _StartTime.ToUniversalTime();
            _EndTime = _EndTime.ToUniversalTime();

            // The date can't be set in the future.
            _EndTime = _EndTime.Min(DateTime.Now);

            // An empty or reversed range returns an empty list and never reaches the cache,
            // database or web service.
            if (_StartTime >= _EndTime)
            {
                return new List<MachineStateBase>();
            }

            IList<MachineStateBase> machineStates = new List<MachineStateBase>();

            // Check if a part of the selection is in cache:
            if (m_MachineStateCache.HasCache(_StartTime, _EndTime))
            {
                MachineStateCache.MachineSateCacheEntry cachedEntry = m_MachineStateCache.GetMachineState(_StartTime, _EndTime);
                machineStates = cachedEntry.Cache;

                // If the selection is entirely in the cache:
                if (cachedEntry.To == MachineStateCache.RounDateTime(_EndTime))
                {
                    return machineStates;
                }

                // else: set the new start for the selection
                _StartTime = cachedEntry.To;
            }

            // The remaining range is split at the end of the last local state. Local data covers
            // [start, min(lastEnd, end)] and the web service covers [max(lastEnd, start), end].
            // For example, with lastEnd at 11:00 and a request of 10:00–12:00, the database serves
            // 10:00–11:00 and the web service serves 11:00–12:00.
            DateTime lastMachineStateEndDate = (m_LastLocalMachineState != null) ? m_LastLocalMachineState.EndDateTime : new DateTime(0);

            // Take the data localy
            if (lastMachineStateEndDate != new DateTime(0))
            {
                MachineStateService machineStateService = new MachineStateService(m_DbContextFactory);
                IList<MachineStateBase> machineStatesFromDb = machineStateService.GetMachineStatesInDateTimeRange(_StartTime, lastMachineStateEndDate.Min(_EndTime));

                if (machineStatesFromDb != null)
                {
                    machineStates = MachineStateBase.MergeMachineStateList(machineStates.ToList(), machineStatesFromDb.ToList());
                }
            }

            // Then take the missing data online
            if (m_IsOnline && _EndTime > lastMachineStateEndDate)
            {
                // If local data ends before the requested start, the web service range begins at
                // the requested start instead of the older local end.
                if (lastMachineStateEndDate < _StartTime)
                {
                    lastMachineStateEndDate = _StartTime;
                }

                IList<MachineStateBase> machineStatesFromWebService = m_WebServiceClient.GetMachineStates(lastMachineStateEndDate, _EndTime);

                if (machineStatesFromWebService != null)
                {
                    // Each source is merged into the accumulated list rather than appended, so the
                    // cached, local and remote parts are combined into one list.
                    machineStates = MachineStateBase.MergeMachineStateList(machineStates.ToList(), machineStatesFromWebService.ToList());
                }
            }

            // Add the selected data to the cache
            if (machineStates.Count > 0)
            {
                m_MachineStateCache.AddEntry(machineStates);
            }

            return machineStates;
        }

        /// <summary>
        /// Getter for stop codes
        /// </summary>
        /// <param name="_StartTime">the start time of the selection</param>
        /// <param name="_EndTime">the end time of the selection</param>
        /// <returns>An list of stop codes. The list is sorted by the start time (DOES NOT HANDLE MULTI THREAD CALL)</returns>
        public IList<StopCodeBase> GetStopCodes(DateTime _StartTime, DateTime _EndTime)
        {
            _StartTime = _StartTime.ToUniversalTime();
            _EndTime = _EndTime.ToUniversalTime();

            // The date can't be set in the future.
            _EndTime = _EndTime.Min(DateTime.Now);

            if (_StartTime >= _EndTime)
            {
                return new List<StopCodeBase>();
            }

            IList<StopCodeBase> stopCodes = new List<StopCodeBase>();

            // Check if a part of the selection is in cache:
            if (m_StopCodeCache.HasCache(_StartTime, _EndTime))
            {
                StopCodeCache.StopCodeCacheEntry cachedEntry = m_StopCodeCache.GetStopCode(_StartTime, _EndTime);
                stopCodes = cachedEntry.Cache;

                // If the selection is entirely in the cache:
                if (cachedEntry.To == StopCodeCache.RounDateTime(_EndTime))
                {
                    return stopCodes;
                }

                // else: set the new start for the selection
                _StartTime = cachedEntry.To;
            }

            // This follows the same cache, then local database, then web service split as
            // GetMachineStates, using the last local stop code as the boundary.
            DateTime lastStopCodeEndDate = (m_LastLocalStopCode != null) ? m_LastLocalStopCode.EndDateTime : new DateTime(0);

            // Take the data localy
            if (lastStopCodeEndDate != new DateTime(0))
            {
                StopCodeService stopCodeService = new StopCodeService(m_DbContextFactory);
                IList<StopCodeBase> stopCodesFromDb = stopCodeService.GetStopCodesInDateTimeRange(_StartTime, lastStopCodeEndDate.Min(_EndTime));

                if (stopCodesFromDb != null)
                {
                    stopCodes = StopCodeBase.MergeStopCodeList(stopCodes.ToList(), stopCodesFromDb.ToList());
                }
            }

            // Then take the missing data online
            if (m_IsOnline && _EndTime > lastStopCodeEndDate)
            {
                if (lastStopCodeEndDate < _StartTime)
                {
                    lastStopCodeEndDate = _StartTime;
                }

                IList<StopCodeBase> stopCodesFromWebService = m_WebServiceClient.GetStopCodes(lastStopCodeEndDate, _EndTime);

                if (stopCodesFromWebService != null)
                {
                    stopCodes = StopCodeBase.MergeStopCodeList(stopCodes.ToList(), stopCodesFromWebService.ToList());
                }
            }

            // Add the selected data to the cache
            if (stopCodes.Count > 0)
            {
                m_StopCodeCache.AddEntry(stopCodes);
            }

            return stopCodes;
        }

        /// <summary>
        /// Getter for stop code configuration
        /// </summary>
        /// <param name="_MachineID">The machine that the configuration belong.</param>
        /// <returns>An list of possible stop code configuration.</returns>
        public List<StopCodeConfiguration> GetStopCodeConfiguration(int _MachineID) 
        {
            List<StopCodeConfiguration> stopCodeConfig;
            try
            {
                stopCodeConfig = m_WebServiceClient.GetStopCodeConfiguration(_MachineID);
            }
            catch (Exception) 
            {
                // Any failure, including an unreachable service, is reported as null rather than
                // thrown.
                return null;
            }

            return stopCodeConfig;
        }

        /// <summary>
        /// Update the Stop Code Configuration.
        /// </summary>
        /// <param name="_MachineID">The machine that the Configuration belong.</param>
        /// <param name="_Config">The new configuration.</param>
        /// <returns>If the operation is done.</returns>
        public bool UpdateStopCodeConfiguration(int _MachineID, List<StopCodeConfiguration> _Config)
        {

            try
            {
                m_WebServiceClient.UpdateStopCodeConfiguration(_MachineID, _Config);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception CLIENT : " + ex.ToString());
                // Failures are reported as false. The exception text is written only to the
                // console.
                return false; 
            }

            return true;
        }

        /// <summary>
        /// Update the Current Stop Code
        /// </summary>
        /// <param name="_MachineID">The machine that the Stop Code belong.</param>
        /// <param name="_StopCode">The Stop Code.</param>
        /// <returns>If the operation is done.</returns>
        public bool UpdateCurrentStopCode(int _MachineID, StopCodeBase _StopCode)
        {
            try
            {
                m_WebServiceClient.UpdateCurrentStopCode(_MachineID, _StopCode);
            }
            catch (Exception)
            {
                return false; 
            }
            
            return true;
        }

        /// <summary>
        /// Getter for custom stop codes
        /// </summary>
        /// <returns>A dictionary of custom stop codes with their id as key.</returns>
        public IDictionary<int,String> GetCustomStopCodesText(String customStopCodesfilename) 
        {

            // This is not guarded by m_IsOnline and not wrapped in try/catch, so web service
            // errors reach the caller.
            return m_WebServiceClient.GetCustomStopCodesText(customStopCodesfilename);
        }

        /// <summary>
        /// Setter for custom stop codes
        /// </summary>
        /// <returns>Indicate whether the file has been saved</returns>
        public Boolean SetCustomStopCodesText(IDictionary<int, string> _CustomStopCodes) 
        {

            return m_WebServiceClient.SetCustomStopCodesText(_CustomStopCodes);
        }

        /// <summary>
        /// Getter for state summary
        /// </summary>
        /// <param name="_StartTime">the start time of the selection</param>
        /// <param name="_EndTime">the end time of the selection</param>
        /// <returns>The MachineStateSummary</returns>
        public MachineStateSummary GetMachineStateSummary(DateTime _StartTime, DateTime _EndTime)
        {
            _StartTime = _StartTime.ToUniversalTime();
            _EndTime = _EndTime.ToUniversalTime();

            _EndTime = _EndTime.Min(DateTime.Now);

            // An empty or reversed range gives null here, not an empty summary.
            if(_StartTime >= _EndTime)
            {
                return null;
            }

            MachineStateSummary summary = null;
            
            // Check if a part of the selection is in cache:
            if (m_MachineStateSummaryCache.HasCache(_StartTime, _EndTime))
            {
                summary = m_MachineStateSummaryCache.GetStateSummary(_StartTime, _EndTime);

                // If the selection is entirely in the cache:
                if (summary.EndDateTime == _EndTime)
                {
                    return summary;
                }

                // else: set the new start for the selection
                _StartTime = summary.EndDateTime;
            }

            DateTime lastMachineStateEndDate = (m_LastLocalMachineState != null) ? m_LastLocalMachineState.EndDateTime : new DateTime(0);

            // Take the data localy
            if (lastMachineStateEndDate != new DateTime(0))
            {
                MachineStateService stateService = new MachineStateService(m_DbContextFactory);
                // The local time zone id is passed so the summary is built for the caller's zone,
                // even though the range is in UTC.
                MachineStateSummary summaryFromDb = stateService.CreateOrUpdateMachineStateSummary(_StartTime, lastMachineStateEndDate.Min(_EndTime), TimeZoneInfo.Local.Id);

                if (summaryFromDb != null)
                {
                    // Partial summaries are combined with Add in the order cache, then database,
                    // then web service.
                    summary = (summary != null) ? summary.Add(summaryFromDb) : summaryFromDb;
                }
            }

            // Then take the missing data online
            if (m_IsOnline && _EndTime > lastMachineStateEndDate)
            {
                if (lastMachineStateEndDate < _StartTime)
                {
                    lastMachineStateEndDate = _StartTime;
                }

                MachineStateSummary summaryFromWebService = m_WebServiceClient.GetMachineStateSummary(lastMachineStateEndDate, _EndTime, TimeZoneInfo.Local.Id);

                if (summaryFromWebService != null)
                {
                    summary = (summary != null) ? summary.Add(summaryFromWebService) : summaryFromWebService;
                }
            }

            // Add the selected data to the cache
            if (summary != null)
            {
                m_MachineStateSummaryCache.AddEntry(summary);
            }

            return summary;
        }

        /// <summary>
        /// Getter for stop code summary
        /// </summary>
        /// <param name="_StartTime">the start time of the selection</param>
        /// <param name="_EndTime">the end time of the selection</param>
        /// <returns>The stopcode summary</returns>
        public StopCodeSummary GetStopCodeSummary(DateTime _StartTime, DateTime _EndTime)
        {
            _StartTime = _StartTime.ToUniversalTime();
            _EndTime = _EndTime.ToUniversalTime();

            _EndTime = _EndTime.Min(DateTime.Now);

            // This follows the same cache, then database, then web service sequence as
            // GetMachineStateSummary, with the last local stop code as the boundary.
            if (_StartTime >= _EndTime)
            {
                return null;
            }

            StopCodeSummary summary = null;

            // Check if a part of the selection is in cache:
            if (m_StopCodeSummaryCache.HasCache(_StartTime, _EndTime))
            {
                summary = m_StopCodeSummaryCache.GetStopCodeSummary(_StartTime, _EndTime);
                
                // If the selection is entirely in the cache:
                if (summary.EndDateTime == _EndTime)
                {
                    return summary;
                }

                // else: Set the new start for the selection
                _StartTime = summary.EndDateTime;
            }

            DateTime lastStopCodeEndDate = (m_LastLocalStopCode != null) ? m_LastLocalStopCode.EndDateTime : new DateTime(0);

            // Take the data localy
            if (lastStopCodeEndDate != new DateTime(0))
            {
                StopCodeService stopCodeService = new StopCodeService(m_DbContextFactory);
                StopCodeSummary summaryFromDb = stopCodeService.CreateOrUpdateStopCodeSummary(_StartTime, lastStopCodeEndDate.Min(_EndTime), TimeZoneInfo.Local.Id);

                if (summaryFromDb != null)
                {
                    summary = (summary != null) ? summary.Add(summaryFromDb) : summaryFromDb;
                }
            }

            // Then take the missing data online
            if (m_IsOnline && _EndTime > lastStopCodeEndDate)
            {
                if (lastStopCodeEndDate < _StartTime)
                {
                    lastStopCodeEndDate = _StartTime;
                }

                StopCodeSummary summaryFromWebService = m_WebServiceClient.GetStopCodeSummary(lastStopCodeEndDate, _EndTime, TimeZoneInfo.Local.Id);

                if (summaryFromWebService != null)
                {
                    summary = (summary != null) ? summary.Add(summaryFromWebService) : summaryFromWebService;
                }
            }

            // Add the selected data to the cache
            if (summary != null)
            {
                m_StopCodeSummaryCache.AddEntry(summary);
            }

            return summary;
        }

        /// <summary>
        /// Output all the Machine State info sort per Day.
        /// The Oee indicators is not computed.
        /// </summary>
        /// <param name="_StartTime">The start time of the requested period.</param>
        /// <param name="_EndTime">The end time of the requested period.</param>
        /// <returns>The Indicator.</returns>
        public Indicator GetOEEIndicator(DateTime _StartTime, DateTime _EndTime)
        {
            _StartTime = _StartTime.ToUniversalTime();
            _EndTime = _EndTime.ToUniversalTime();

            _EndTime = _EndTime.Min(DateTime.Now);

            if (_StartTime >= _EndTime)
            {
                return null;
            }

            // No cache is used here; GetDailyOeeIndicators does the caching. The database result
            // replaces this empty Indicator and may be null, which the null check below handles.
            Indicator indicator = new Indicator();

            DateTime lastMachineStateEndDate = (m_LastLocalMachineState != null) ? m_LastLocalMachineState.EndDateTime : new DateTime(0);

            // Take the data localy
            if (lastMachineStateEndDate != new DateTime(0))
            {
                MachineStateService machineStateService = new MachineStateService(m_DbContextFactory);
                // Only the part of the range up to the last local state is read locally. The rest
                // is requested from the web service below.
                indicator = machineStateService.GetOrCreateIndicator(_StartTime, lastMachineStateEndDate.Min(_EndTime), TimeZoneInfo.Local.Id);
            }

            // Then take the missing data online
            if (m_IsOnline && _EndTime > lastMachineStateEndDate)
            {
                if (lastMachineStateEndDate < _StartTime)
                {
                    lastMachineStateEndDate = _StartTime;
                }
                Indicator indicatorFromWs = m_WebServiceClient.GetOEEIndicator(lastMachineStateEndDate, _EndTime, TimeZoneInfo.Local.Id);

                if (indicatorFromWs != null)
                {
                    if (indicator == null)
                    {
                        indicator = indicatorFromWs;
                    }
                    else
                    {
                        indicator = indicator.Add(indicatorFromWs);
                    }
                }
            }

            return indicator;
        }

        /// <summary>
        /// Getter for daily oee indicators.
        /// 
        /// This function uses a cache. If the data is not ready a null value is added to the list
        /// </summary>
        /// <param name="_StartTime">The start time of the requested period.</param>
        /// <param name="_EndTime">The end time of the requested period.</param>
        /// <returns>The list of proccessed indicator.</returns>
        public IList<Indicator> GetDailyOeeIndicators(DateTime _StartTime, DateTime _EndTime)
        {
            IList<Indicator> dailyOEEs = new List<Indicator>();

            // The loop runs to the last requested day, capped at the current time.
            DateTime finalEndTime = _EndTime.Date.Min(DateTime.Now);
            DateTime day = _StartTime.Date.ToUniversalTime();

            while (day <= finalEndTime)
            {
                // Each day runs from 00:00 to one tick before the next midnight, for example up to
                // 23:59:59.9999999, and is capped at now for the current day.
                DateTime endDay = day.AddDays(1).AddTicks(-1).Min(DateTime.Now);

                Indicator indicatorFromCache = m_DailyIndicatorCache.GetIndicator(day, endDay);

                // If the indicator is not in cache, request it
                if (indicatorFromCache == null)
                {
                    indicatorFromCache = GetOEEIndicator(day, endDay);
                }

                // Days with no indicator are skipped, so the list can hold fewer entries than the
                // number of days in the range.
                if (indicatorFromCache != null)
                {
                    // Add idle time
                    indicatorFromCache.ComputeOEE();

                    // Add to return list
                    dailyOEEs.Add(indicatorFromCache);

                    // Add to cache
                    m_DailyIndicatorCache.AddEntry(indicatorFromCache);
                }

                day = day.AddDays(1);
            }

            return dailyOEEs;
        }

        /// <summary>
        /// Getter for current state
        /// </summary>
        /// <returns>The current state</returns>
        public MachineStateBase GetCurrentState()
        {
            // Without the web service there is no current state, and null is returned. Nothing is
            // read from the local database.
            if (m_IsOnline)
            {
                return m_WebServiceClient.GetCurrentState();
            }
            return null;
        }

        /// <summary>
        /// Getter for machine info.
        /// When the web service is offline or no datas is available online,
        /// it will try to get the data in the local database.
        /// </summary>
        /// <returns>A machine info dataModel object</returns>
        public MachineInfo GetMachineInfo()
        {
            MachineInfo machineInfo = null;

            if (m_IsOnline)
            {
                machineInfo = m_WebServiceClient.GetMachineInfo();
            }

            // The local database is the fallback both when offline and when the web service
            // returns no data.
            if (machineInfo == null)
            {
                using(IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
                {
                    machineInfo = unitOfWork.MachineInfo.GetMachineInfo();
                }
            }

            return machineInfo;
        }

        /// <summary>
        /// Getter for weekly planning
        /// The week start at the monday 
        /// </summary>
        /// <param name="_Week">Any day within the week to synchronize.</param>
        /// <returns>The weekly planning.</returns>
        public IList<TimeSlotSpecification> GetWeeklyPlanning(DateTime _Week)
        {
            _Week = _Week.ToUniversalTime();

            // Select monday
            int diff = ((Int32)DayOfWeek.Monday - (Int32)_Week.DayOfWeek - 7) % 7;
            DateTime week = _Week.AddDays(diff);

            // The week start at monday first hours.
            DateTime startDate = week.Date;
            // 8 days minus one tick covers Monday 00:00 through the end of the following Monday.
            DateTime endDate = startDate.AddDays(8).AddTicks(-1);

            // Get the data
            return GetTimeSlotSpecificationsByDatetime(startDate, endDate);
        }

        /// <summary>
        /// Getter for time slot specification
        /// </summary>
        /// <param name="_StartTime">The start time interval.</param>
        /// <param name="_EndTime">The end time interval.</param>
        /// <returns>A list of time slot specification existing during the given time interval.</returns>
        public IList<TimeSlotSpecification> GetTimeSlotSpecificationsByDatetime(DateTime _StartTime, DateTime _EndTime)
        {
            _StartTime = _StartTime.ToUniversalTime();
            _EndTime = _EndTime.ToUniversalTime();

            IList<TimeSlotSpecification> timeSlotSpecifications = null;

            if (m_IsOnline)
            {
                timeSlotSpecifications = m_WebServiceClient.GetTimeSlotSpecificationsByDatetime(_StartTime, _EndTime);
            }

            // The database is read when the service is offline or returns null.
            if(timeSlotSpecifications == null)
            {
                using(IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
                {
                    timeSlotSpecifications = unitOfWork.TimeSlotSpecifications.GetTimeSlotSpecificationsInDateRange(_StartTime, _EndTime);
                }
            }

            return timeSlotSpecifications;
        }

        /// <summary>
        /// Getter for time slot specification by id
        /// </summary>
        /// <param name="_Id">The Id of the TimeSlotSpecification.</param>
        /// <returns>The demanded TimeSlotSpecification.</returns>
        public TimeSlotSpecification GetTimeSlotSpecificationById(Int32 _Id)
        {
            TimeSlotSpecification TimeSlotSpec = null;

            if (m_IsOnline)
            {
                TimeSlotSpec = m_WebServiceClient.GetTimeSlotSpecificationById(_Id);
            }

            if (TimeSlotSpec == null)
            {
                using (IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
                {
                    TimeSlotSpec = unitOfWork.TimeSlotSpecifications.GetById(_Id);
                }
            }

            return TimeSlotSpec;
        }

        /// <summary>
        /// Insert New Time Slot Specification
        /// </summary>
        /// <param name="_NewTimeSlotSpecification">The TimeSlotSpecification to insert.</param>
        /// <returns>The added TimeSlotSpecification.</returns>
        public TimeSlotSpecification InsertTimeSlotSpecification(TimeSlotSpecification _NewTimeSlotSpecification)
        {
            // Writes go only to the web service. Offline they return null and nothing is queued
            // locally.
            if (m_IsOnline)
            {
                return m_WebServiceClient.InsertTimeSlotSpecification(_NewTimeSlotSpecification);
            }

            return null;
        }

        /// <summary>
        /// Update Time Slot Specification
        /// </summary>
        /// <param name="_TimeSlotSpecification">The TimeSlotSpecification to update.</param>
        /// <returns>The edited TimeSlotSpecification.</returns>
        public TimeSlotSpecification UpdateTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification)
        {
            if (m_IsOnline)
            {
                return m_WebServiceClient.UpdateTimeSlotSpecification(_TimeSlotSpecification);
            }

            return null;
        }

        /// <summary>
        /// Archive Time Slot Specification
        /// </summary>
        /// <param name="_TimeSlotSpecification">The TimeSlotSpecification to be archived</param>
        /// <returns>The edited TimeSlotSpecification.</returns>
        public TimeSlotSpecification ArchiveTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification)
        {
            if (m_IsOnline)
            {
                return m_WebServiceClient.ArchiveTimeSlotSpecification(_TimeSlotSpecification);
            }

            return null;
        }

        /// <summary>
        /// Getter for downtime configuration
        /// The downtime configuration contains all the downtime declared for this machine.
        /// </summary>  
        /// <returns>The downtime configuration for this machine.</returns>
        public DowntimeConfiguration GetDowntimeConfiguration()
        {
            DowntimeConfiguration downtimeConfiguration = null;
            if (m_IsOnline)
            {
                downtimeConfiguration = m_WebServiceClient.GetDowntimeConfiguration();
            }
            // Offline, or when the service returns nothing, the copy stored by
            // SynchronizeDowntimeConfiguration is used.
            if(downtimeConfiguration == null)
            {
                using(IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
                {
                    downtimeConfiguration = unitOfWork.DowntimeConfiguration.GetDowntimeConfiguration();
                }
            }

            return downtimeConfiguration;
        }

        /// <summary>
        /// Update downtime configuration
        /// </summary>
        /// <param name="_NewDowntimeConfiguration">the new downtime configuration</param>
        /// <returns>The downtime configuration</returns>
        public DowntimeConfiguration UpdateDowntimeConfiguration(DowntimeConfiguration _NewDowntimeConfiguration)
        {
            if (m_IsOnline)
            {
                return m_WebServiceClient.UpdateDowntimeConfiguration(_NewDowntimeConfiguration);
            }
            return null;
        }
        /// <summary>
        /// Create a web service url with the given ip and port
        /// </summary>
        /// <param name="_IpAdress">the url address</param>
        /// <param name="_Port">the port</param>
        /// <returns>The web service url</returns>
        public static String CreateWebServiceUrl(String _IpAdress, Int32 _Port)
        {
            // The IP and port are inserted as given, so an IPv6 address or host name must already
            // be in a form valid for a URL.
            return String.Format(PRE_FORMATTED_WEB_SERVICE_URL, _IpAdress, _Port);
        }

        /// <summary>
        /// Create a new web service client from the saved web service url
        /// </summary>
        private void CreateWebServiceClient()
        {
            String webServiceUrl = CreateWebServiceUrl( m_IpAdress, m_Port);
            m_WebServiceClient = new OEEWebServiceClient(webServiceUrl);
        }
        
        /// <summary>
        /// The timer callback used to synchronize the database with the webservice
        /// </summary>
        /// <param name="_State">Unused</param>
        private void DatabaseSynchronizationTimerCallback(Object _State)
        {
            // Timer callbacks run on thread pool threads and can overlap if a run takes longer
            // than 5 s. This flag skips a tick while a previous run is still busy. It is a plain
            // field, not an atomic check-and-set.
            if(m_IsOnline && !m_IsDBSynchronization)
            {
                m_IsDBSynchronization = true;
                // The order matters for the local data. The downtime configuration is stored
                // before the machine states, and the time slot modifications before the machine
                // info and stop codes.
                try
                {
                    SynchronizeDowntimeConfiguration();
                    SynchronizeDatabase();
                    SynchronizeTimeSlotSpecifications();
                    SynchronizeMachineInfos();
                    SynchronizeStopCodes();
                }
                catch (Exception)
                {
                }

                m_IsDBSynchronization = false;
            }
        }

        /// <summary>
        /// Get the last machine state from the database and synchronize the machine states from the webservice
        /// </summary>
        private void SynchronizeDatabase()
        {
            // Download from the last synchronized id
            int lastId = (m_LastLocalMachineState != null) ? m_LastLocalMachineState.Id : 0;
            // Web service records are requested by id, from the id of the last stored state up to
            // int.MaxValue. With no local state the request starts at 0.
            IList<MachineStateBase> machineStates = m_WebServiceClient.GetMachineStates(lastId, int.MaxValue);

            if (machineStates == null)
            {
                return;
            }

            // Check if the synchronization is interrupted
            MachineStateBase firstMachineState = machineStates.FirstOrDefault();
            if(firstMachineState == null)
            {
                return;
            }

            // Change the time if needed
            if (m_LastLocalMachineState != null && m_LastLocalMachineState.StartDateTime != firstMachineState.StartDateTime)
            {
                new MachineStateService(m_DbContextFactory).ChangeMachineTime(firstMachineState.StartDateTime);
            }


            using (IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                // The alarms of an alarm state are stored first, in their own unit of work that is
                // committed at once, so they exist before the state that refers to them is
                // committed.
                if (firstMachineState is AlarmMachineState)
                {
                    AddOrUpdateAlarms(((AlarmMachineState)firstMachineState).AlarmMachineStateAlarms);
                }
                // The first entry is upserted rather than added, so a record already present
                // locally is updated instead of inserted twice.
                unitOfWork.MachineStates.AddOrUpdate(firstMachineState);

                // After the first entry, alarm states are upserted and all other states are plain
                // inserts.
                foreach (MachineStateBase machineState in machineStates.Skip(1))
                {
                    if (machineState is AlarmMachineState)
                    {
                        AddOrUpdateAlarms(((AlarmMachineState)machineState).AlarmMachineStateAlarms);
                        unitOfWork.MachineStates.AddOrUpdate(machineState);
                    }
                    else
                    {
                        unitOfWork.MachineStates.Add(machineState);
                    }
                }

                unitOfWork.Complete();
            }

            // The marker advances only after Complete succeeds. If the commit throws, the next
            // tick asks for the same ids again.
            m_LastLocalMachineState = machineStates.LastOrDefault();
        }

        /// <summary>
        /// Get the last stop code from the database and synchronize the stop codes from the webservice
        /// </summary>
        private void SynchronizeStopCodes()
        {
            // Download from the last synchronized id
            int lastId = (m_LastLocalStopCode != null) ? m_LastLocalStopCode.Id : 0;
            // This mirrors SynchronizeDatabase: it downloads stop codes by id, from the last
            // stored stop code up to int.MaxValue.
            IList<StopCodeBase> stopCodes = m_WebServiceClient.GetStopCodes(lastId, int.MaxValue);

            if (stopCodes == null)
            {
                return;
            }

            // Check if the synchronization is interrupted
            StopCodeBase firstStopCode = stopCodes.FirstOrDefault();
            if (firstStopCode == null)
            {
                return;
            }

            if (m_LastLocalStopCode != null)
            {
                if (m_LastLocalStopCode.StartDateTime != firstStopCode.StartDateTime || m_LastLocalStopCode.EndDateTime != firstStopCode.EndDateTime)
                {
                    new StopCodeService(m_DbContextFactory);
                }
            }

            using (IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                // Only the first stop code is upserted, because it may be the last one already
                // stored locally. The rest are inserted.
                unitOfWork.StopCodes.AddOrUpdate(firstStopCode);

                foreach (StopCodeBase stopCode in stopCodes.Skip(1))
                {

                    unitOfWork.StopCodes.Add(stopCode);
                }

                unitOfWork.Complete();
            }

            // The marker advances only after a successful commit, as for machine states.
            m_LastLocalStopCode = stopCodes.LastOrDefault();
        }
        
        /// <summary>
        /// Get the machine info from the webservice if it exists and save it into
        /// the local database.
        /// </summary>
        private void SynchronizeMachineInfos()
        {
            // Get the most recent machine Info version
            MachineInfo machineInfo = m_WebServiceClient.GetMachineInfo();

            if (machineInfo == null)
            {
                return;
            }

            using (IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                unitOfWork.MachineInfo.CreateOrUpdateMachineInfo(machineInfo);
                unitOfWork.Complete();
            }
        }
        
        /// <summary>
        /// Synchronize the TimeSlotSpecification with the web service.
        /// It get the missing history of TimeSlotSpecificationModification until
        /// it is synchronized.
        /// 
        /// IT DOES NOT SYNCHRONIZE MACHINESTATE!!! The state will be synchronize 
        /// and recalculate in the background.
        /// </summary>
        private void SynchronizeTimeSlotSpecifications()
        {
            // Determine which is the last modif to synchronized.
            int lastId = 0;
            // The last stored modification id is the resume point. It is 0 for an empty table,
            // which requests the whole history.
            using (IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                lastId = unitOfWork.TimeSlotSpecificationModifications.GetLastModification()?.Id ?? 0;
            }

            // Get the missing modification.
            IList<TimeSlotSpecificationModification> missingModifications =
                m_WebServiceClient.GetTimeSlotSpecificationModificationFromId(lastId);

            if (missingModifications == null)
            {
                return;
            }

            // Save the modifications.
            using (IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                foreach (TimeSlotSpecificationModification modif in missingModifications)
                {
                    unitOfWork.TimeSlotSpecificationModifications.AddOrUpdate(modif);
                }
                unitOfWork.Complete();
            }

            TimeSlotService timeSlotService = new TimeSlotService(m_DbContextFactory);
            // Get the missing timespecifications and update/create them localy.
            foreach (TimeSlotSpecificationModification modif in missingModifications)
            {
                TimeSlotSpecification missingTimeSpecification =
                    m_WebServiceClient.GetTimeSlotSpecificationById(modif.TimeSlotSpecificationId);
                timeSlotService.CreateOrUpdateTimeSlotSpecification(missingTimeSpecification, false);
            }
        }

        
        /// <summary>
        /// Get the downtime configuration from the webservice if it exists and save it into
        /// the local database.
        /// </summary>
        private void SynchronizeDowntimeConfiguration()
        {
            DowntimeConfiguration downtimeConfig = m_WebServiceClient.GetDowntimeConfiguration();
            if (downtimeConfig == null)
            {
                return;
            }

            using (IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                unitOfWork.DowntimeConfiguration.CreateOrUpdateDowntimeConfiguration(downtimeConfig);
                unitOfWork.Complete();
            }
        }

        
        /// <summary>
        /// Save the AlarmMachineStateAlarms in the database if they don't already exist
        /// </summary>
        /// <param name="_AlarmMachineStateAlarms">the list of alarms</param>
        private void AddOrUpdateAlarms(IList<AlarmMachineStateAlarm> _AlarmMachineStateAlarms)
        {
            // This uses a separate unit of work from the caller's, so the alarms are committed
            // independently of the machine states being synchronized.
            using (IUnitOfWork unitOfWork = new UnitOfWork(m_DbContextFactory))
            {
                unitOfWork.Alarms.GetOrCreateAlarms(_AlarmMachineStateAlarms);
                unitOfWork.Complete();
            }
        }
        #region IDisposable implementation


        /// <summary>
        /// Dispose all managed and unmanaged ressources.
        /// </summary>
        public void Dispose()
        {
            // Only the timer is released. If a callback is already running, it can still finish
            // after Dispose returns.
            if (m_DatabaseSynchronizationTimer != null)
            {
                m_DatabaseSynchronizationTimer.Dispose();
            }
        }
        #endregion
    }
}
