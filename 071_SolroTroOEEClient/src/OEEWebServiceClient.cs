/*
 * Forwards calls to an IOEEService through one WCF channel, built in the constructor over an
 * unsecured WSHttpBinding with 10-second timeouts. Each public method passes its arguments
 * straight to the matching service operation. Any exception is caught, and the method returns
 * null, or false for Boolean results, instead of throwing. A null or false result can therefore
 * mean a service failure or a real answer from the service. Only UpdateStopCodeConfiguration
 * reports the caught exception, by writing it to the console.
 */
using System;
using System.Collections.Generic;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.ServiceInterface;
using SolroTro.OEE.ServiceInterface.DataModel;
using SolroTro.OEE.Client.DataModel;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.DataModel.StopCode;

namespace SolroTro.OEE.Client
{
    public class OEEWebServiceClient
    {
        #region Fields
        /// <summary>
        /// Created once in the constructor and used by every method for the life of the object.
        /// </summary>
        private IOEEService m_Channel;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the binding, factory and channel. The constructor has no try/catch, so a null or
        /// malformed _UrlService throws from EndpointAddress here.
        /// </summary>
        public OEEWebServiceClient(string _UrlService)
        {
            System.ServiceModel.WSHttpBinding httpBinding = new System.ServiceModel.WSHttpBinding();

            httpBinding.TransactionFlow = false;
            httpBinding.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.None;
            // Messages travel without transport or message security, so the service endpoint must
            // use a matching unsecured binding for calls to succeed.
            httpBinding.Security.Mode = System.ServiceModel.SecurityMode.None;
            httpBinding.ReceiveTimeout = TimeSpan.FromSeconds(10);
            // SendTimeout limits each request-reply call to 10 seconds. A slower call fails with
            // an exception that the methods below turn into null or false.
            httpBinding.SendTimeout = TimeSpan.FromSeconds(10);
            httpBinding.BypassProxyOnLocal = true;
            // With UseDefaultWebProxy false, the system proxy is not used and requests go straight
            // to the URL.
            httpBinding.UseDefaultWebProxy = false;
            // Raises the reply size limit to Int32.MaxValue and the XML nesting depth to 1024, so
            // large result lists are not rejected by the default WCF quotas.
            httpBinding.MaxReceivedMessageSize = int.MaxValue ;
            httpBinding.ReaderQuotas.MaxDepth = 1024;


            // The factory is kept only as a local; the channel created from it is stored in
            // m_Channel.
            System.ServiceModel.ChannelFactory<SolroTro.OEE.ServiceInterface.IOEEService> pipeFactory = new System.ServiceModel.ChannelFactory<SolroTro.OEE.ServiceInterface.IOEEService>(
              httpBinding,
              new System.ServiceModel.EndpointAddress(_UrlService));

            m_Channel = pipeFactory.CreateChannel();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Fetches machine states between two times; null when the call fails.
        /// </summary>
        public SolroTro.OEE.ServiceInterface.DataModel.MachineStateList GetMachineStates(DateTime _StartTime, DateTime _EndTime)
        {
            SolroTro.OEE.ServiceInterface.DataModel.MachineStateList lResult = null;

            try
            {
                lResult = m_Channel.GetMachineStatesInDateTimeRange(_StartTime, _EndTime);
            }
            catch (Exception e)
            {
                lResult = null;
            }

            return lResult;
        }

        /// <summary>
        /// Same result type as the overload above, but the range is given by ids instead of times.
        /// </summary>
        public SolroTro.OEE.ServiceInterface.DataModel.MachineStateList GetMachineStates(int _MinId, int _MaxId)
        {
            SolroTro.OEE.ServiceInterface.DataModel.MachineStateList lResult = null;

            try
            {
                lResult = m_Channel.GetMachineStatesInIdRange(_MinId, _MaxId);
            }
            catch (Exception e)
            {
                lResult = null;
            }

            return lResult;
        }

        /// <summary>
        /// _TimeZoneId goes to the service unchanged; no check is made here.
        /// </summary>
        public MachineStateSummary GetMachineStateSummary(DateTime _StartTime, DateTime _EndTime, String _TimeZoneId)
        {
            try
            {
                return m_Channel.GetMachineStatesSummary(_StartTime, _EndTime, _TimeZoneId);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null on failure, just as when the service returns null.
        /// </summary>
        public SolroTro.OEE.ServiceInterface.DataModel.StopCodeList GetStopCodes(DateTime _StartTime, DateTime _EndTime)
        {
            SolroTro.OEE.ServiceInterface.DataModel.StopCodeList lResult = null;

            try
            {
                lResult = m_Channel.GetStopCodesInDateTimeRange(_StartTime, _EndTime);
            }
            catch (Exception e)
            {
                lResult = null;
            }

            return lResult;
        }

        /// <summary>
        /// Id-range overload of GetStopCodes.
        /// </summary>
        public SolroTro.OEE.ServiceInterface.DataModel.StopCodeList GetStopCodes(Int32 _MinId, Int32 _MaxId)
        {
            SolroTro.OEE.ServiceInterface.DataModel.StopCodeList lResult = null;

            try
            {
                lResult = m_Channel.GetStopCodesInIdRange(_MinId, _MaxId);
            }
            catch (Exception e)
            {
                lResult = null;
            }

            return lResult;
        }

        public StopCodeSummary GetStopCodeSummary(DateTime _StartTime, DateTime _EndTime, String _TimeZoneId)
        {
            try
            {
                return m_Channel.GetStopCodeSummary(_StartTime, _EndTime, _TimeZoneId);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// The file name is passed to the service as given; null on failure.
        /// </summary>
        public IDictionary<Int32, String> GetCustomStopCodesText(String customStopCodesfilename)
        {
            try
            {
                return m_Channel.GetCustomStopCodesText(customStopCodesfilename);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// False can mean the call threw or the service itself answered false.
        /// </summary>
        public Boolean SetCustomStopCodesText(IDictionary<Int32, String> _CustomStopCodes)
        {
            try
            {
                return m_Channel.SetCustomStopCodesText(_CustomStopCodes);
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the service's Indicator for the range in the given time zone, or null on
        /// failure.
        /// </summary>
        public Indicator GetOEEIndicator(DateTime _StartTime, DateTime _EndTime, String _TimeZoneId)
        {
            try
            {
                Indicator lOEEIndicator = m_Channel.GetOEEIndicator(_StartTime, _EndTime, _TimeZoneId);
                return lOEEIndicator;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Null on failure, which callers cannot tell apart from the service returning no current
        /// state.
        /// </summary>
        public MachineStateBase GetCurrentState()
        {
            try
            {
                MachineStateBase lCurrentState = m_Channel.GetCurrentState();
                return lCurrentState;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public MachineInfo GetMachineInfo()
        {
            try
            {
                MachineInfo lMachineInfo = m_Channel.GetMachineInfo();
                return lMachineInfo;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns false both when the service answers false and when it cannot be reached, for
        /// example after the 10-second timeout.
        /// </summary>
        public Boolean IsConnected()
        {
            try
            {
                Boolean lIsConnected = m_Channel.IsConnected();
                return lIsConnected;
            }
            catch (Exception e)
            {
                return false;
            }
        }


        /// <summary>
        /// Queries time slot specifications by time range; null on failure.
        /// </summary>
        public TimeSlotSpecificationList GetTimeSlotSpecificationsByDatetime(DateTime _StartTime, DateTime _EndTime)
        {
            try
            {
                TimeSlotSpecificationList lList = m_Channel.GetTimeSlotSpecificationsByDatetime(_StartTime, _EndTime);
                return lList;
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Null on failure as well as for an id that the service returns nothing for.
        /// </summary>
        public TimeSlotSpecification GetTimeSlotSpecificationById(Int32 _Id)
        {
            try
            {
                TimeSlotSpecification lList = m_Channel.GetTimeSlotSpecificationById(_Id);
                return lList;
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Returns the record that the service sends back after inserting it, or null on failure.
        /// </summary>
        public TimeSlotSpecification InsertTimeSlotSpecification(TimeSlotSpecification _NewTimeSlotSpecification)
        {
            try
            {
                TimeSlotSpecification lResult = m_Channel.InsertTimeSlotSpecification(_NewTimeSlotSpecification);
                return lResult;
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Returns the record that the service sends back after the update, or null on failure.
        /// </summary>
        public TimeSlotSpecification UpdateTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification)
        {
            try
            {
                TimeSlotSpecification lResult = m_Channel.UpdateTimeSlotSpecification(_TimeSlotSpecification);
                return lResult;
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Returns the record that the service sends back after archiving it, or null on failure.
        /// </summary>
        public TimeSlotSpecification ArchiveTimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification)
        {
            try
            {
                TimeSlotSpecification lResult = m_Channel.ArchiveTimeSlotSpecification(_TimeSlotSpecification);
                return lResult;
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Fetches modification records starting at _FromId; null on failure.
        /// </summary>
        public TimeSlotSpecificationModificationList GetTimeSlotSpecificationModificationFromId(Int32 _FromId)
        {
            try
            {
                TimeSlotSpecificationModificationList lList = m_Channel.GetTimeSlotSpecificationModificationFromId(_FromId);
                return lList;
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Null on failure.
        /// </summary>
        public DowntimeConfiguration GetDowntimeConfiguration()
        {
            try
            {
                DowntimeConfiguration lList = m_Channel.GetDowntimeConfiguration();
                return lList;
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Returns the configuration that the service sends back, or null on failure.
        /// </summary>
        public DowntimeConfiguration UpdateDowntimeConfiguration(DowntimeConfiguration _NewDowntimeConfiguration)
        {
            try
            {
                DowntimeConfiguration lResult = m_Channel.UpdateDowntimeConfiguration(_NewDowntimeConfiguration);
                return lResult;
            }
            catch (Exception e)
            {
                return null;
            }

        }

        /// <summary>
        /// Null on failure, which is not the same as an empty list.
        /// </summary>
        public List<StopCodeConfiguration> GetStopCodeConfiguration(Int32 _MachineID)
        {
            try
            {
                List<StopCodeConfiguration> lResult = m_Channel.GetStopCodeConfiguration(_MachineID);
                return lResult;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public Boolean UpdateStopCodeConfiguration(Int32 _MachineID, List<StopCodeConfiguration> _Config)
        {
            try
            {
                Boolean lResult = m_Channel.UpdateStopCodeConfiguration(_MachineID, _Config);
                return lResult;
            }
            catch (Exception e)
            {
                // This is the one method that reports the exception, writing its full text to the
                // console before returning false.
                Console.WriteLine("Exeption : " + e.ToString());
                return false;
            }

        }

        /// <summary>
        /// The service operation returns nothing, so true only means the call completed without an
        /// exception.
        /// </summary>
        public Boolean UpdateCurrentStopCode(int _MachineID, StopCodeBase _StopCode)
        {
            try
            {
                m_Channel.UpdateCurrentStopCode(_MachineID, _StopCode);
                return true;
            }
            catch (Exception e)
            {

                return false;
            }

        }

        #endregion
    }
}
