/*
 * Counts uses of program features in memory and sends them to a remote features service through a
 * WCF proxy, falling back to a local text file when a send fails. The single instance is created
 * on first access. Its constructor opens the proxy and replays any lines left in the fallback
 * file, deleting the file only if every replayed call returned true. TrackFeature adds to a
 * counter in m_Features for each project, version and feature. SaveFeatures pushes the whole cache
 * with one UTC timestamp, appends failed records to the file and empties the cache. The
 * constructor, TrackFeature and SaveFeatures each catch every exception, so failures show up only
 * as return values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using SolroTro.ServiceInterface;
using System.IO;

namespace Obnotec.TISIS.FeaturesLogger
{
    public class FeaturesTracking
    {
        private static FeaturesTracking s_InstanceOf = null;
        /// <summary>
        /// Created lazily on first read and then reused. That first read also triggers the
        /// connection attempt and the replay of the fallback file.
        /// </summary>
        public static FeaturesTracking InstanceOf
        {
            get
            {
                s_InstanceOf = s_InstanceOf ?? new FeaturesTracking();
                return s_InstanceOf;
            }
        }

        ObnotecFeaturesServiceInterface.IObnotecFeaturesService m_Service;
        string m_EndPointAddr;
        /// <summary>
        /// Cache keyed by project, version and feature joined with no separator. Each value holds
        /// the running counter plus the client and hardware ids from the first call for that key.
        /// </summary>
        Dictionary<string, FeatureLog> m_Features;
        // The environment variables TISIS_FEATURES_FILE and TISIS_FEATURES_SERVER (server URL ending
        // with a slash) replace the fallback file and the server address, e.g. to keep both on this machine.
        public static readonly string TISIS_FEATURES_FILE = Environment.GetEnvironmentVariable("TISIS_FEATURES_FILE") ?? @"C:\ProgramData\Obnotec\TISIS\features.log";

        /// <summary>
        /// The connection attempt and the replay share one try block. If Open throws, the file is
        /// missing, a line is malformed or a call fails, the exception is ignored and the file
        /// stays for the next start. The dictionary is built before the try block, so tracking
        /// still works.
        /// </summary>
        private FeaturesTracking()
        {
            // Build the dictionary
            m_Features = new Dictionary<string, FeatureLog>();

            // Try to open the connection with the server
            try
            {
                // Try to open the connection with the server
                this.Open(Environment.GetEnvironmentVariable("TISIS_FEATURES_SERVER") ?? @"https://features-service.example/", new ObnotecFeatureServiceProxyFactory(), EnumServiceType.DEFAULT);

                // Read the old feature files
                bool Result = true;
                // A missing file throws here and is caught below, so the constructor ends without
                // replaying anything.
                var lines = File.ReadLines(TISIS_FEATURES_FILE);
                // The domain name is not stored in the file, so the current machine's value is
                // used for every replayed record. It is cut to at most 64 characters; for example,
                // a 70-character name keeps its first 64.
                string DomainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                // Size of column DomainName on ObnotecDB
                DomainName = DomainName.Substring(0, Math.Min(DomainName.Length, 64));
                foreach (var line in lines)
                {
                    // Fields follow the order SaveFeatures writes them: client, hardware, project,
                    // version, feature, counter and time. The counter and time are parsed with the
                    // current culture, and a line with fewer than seven fields throws.
                    string[] Features = line.Split(';');
                    // The &= keeps Result true only while every call returns true. If Open stored
                    // a null proxy, this call throws and the catch below skips the deletion.
                    Result &= m_Service.AddNewConnection(
                                Features[0],
                                Features[1],
                                DomainName,
                                Features[2],
                                Features[3],
                                Features[4],
                                Convert.ToInt32(Features[5]),
                                DateTime.Parse(Features[6])
                            );
                }

                // If old features were sucessfully added, delete the file
                if (Result)
                {
                    File.Delete(TISIS_FEATURES_FILE);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Creates the proxy only when none exists yet, so later calls leave the current one in
        /// place. SOAP12 is refused with an ArgumentException before any proxy is made.
        /// </summary>
        private void Open(string _ServerURL, ObnotecFeaturesServiceInterface.ServiceProxy.IObnotecFeaturesServiceProxyFactory _ServiceProxyFactory, EnumServiceType _ServiceType = EnumServiceType.DEFAULT)
        {
            if (m_Service == null)
            {
                // Open service host using a SOAP11 endpoint
                if (_ServiceType == EnumServiceType.DEFAULT)
                {
                    // The service file name is appended directly, so the server URL needs a
                    // trailing slash.
                    m_EndPointAddr = _ServerURL + "ObnotecFeaturesService.svc";
                }
                // Open service host using a SOAP12 endpoint
                else if (_ServiceType == EnumServiceType.SOAP12)
                {
                    throw new ArgumentException("SOAP12 is not currently available !");
                }

                m_Service = _ServiceProxyFactory.CreateProxy(_ServiceType, m_EndPointAddr);
            }
        }

        /// <summary>
        /// Fills in missing client and hardware ids, then adds _Counter to the cached entry for the
        /// project, version and feature. Nothing is sent here; only SaveFeatures talks to the
        /// server. Any exception, including one from computing the ids, is swallowed.
        /// </summary>
        public bool TrackFeature(string _Project, string _Version, string _Feature, string _Client = "", string _Hardware = "", int _Counter = 1)
        {
            try
            {
                // Compute the client id
                if (string.IsNullOrEmpty(_Client))
                {
                    using (SHA256 sha256Hash = SHA256.Create())
                    {
                        // The client id is the uppercase hex SHA-256 of the current process's
                        // session id written as a decimal string. With BitConverter's dashes
                        // removed it is 64 characters; for example, session 1 hashes the text "1".
                        _Client = BitConverter.ToString(sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(Process.GetCurrentProcess().SessionId.ToString()))).Replace("-", "");
                    }
                }

                // Compute the hardware id
                if (string.IsNullOrEmpty(_Hardware))
                {
                    // Prefers the MAC address of an interface that is up and not loopback, then
                    // any non-loopback interface, then any interface at all. FirstOrDefault yields
                    // null when a query matches nothing.
                    string MacAddr = NetworkInterface
                        .GetAllNetworkInterfaces()
                        .Where(nic => nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                        .Select(nic => nic.GetPhysicalAddress().ToString())
                        .FirstOrDefault();
                    if (MacAddr is null)
                    {
                        MacAddr = NetworkInterface
                           .GetAllNetworkInterfaces()
                           .Where(nic =>  nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                           .Select(nic => nic.GetPhysicalAddress().ToString())
                           .FirstOrDefault();
                    }
                    if (MacAddr is null)
                    {   
                        MacAddr = NetworkInterface
                           .GetAllNetworkInterfaces()
                           .Select(nic => nic.GetPhysicalAddress().ToString())
                           .FirstOrDefault();
                    }

                    try
                    {
                        using (SHA256 sha256Hash = SHA256.Create())
                        {
                            _Hardware = BitConverter.ToString(sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(MacAddr))).Replace("-", "");
                        }
                    }
                    catch
                    {
                        // When no interface exists, MacAddr is still null and GetBytes throws. The
                        // hardware id then becomes the hash of the fixed loopback address text.
                        using (SHA256 sha256Hash = SHA256.Create())
                        {
                            _Hardware = BitConverter.ToString(sha256Hash.ComputeHash(Encoding.UTF8.GetBytes("127.0.0.1"))).Replace("-", "");
                        }
                    }
                }

                // Save the feature in cache, or increment the counter
                string key = _Project + _Version + _Feature;
                // Repeated calls for the same key only add to the counter. For example,
                // TrackFeature("P","1.0","Save") called twice with the default _Counter of 1
                // leaves Counter at 2, and the client and hardware from the second call are not
                // stored.
                if (m_Features.ContainsKey(key))
                {
                    m_Features[key].Counter += _Counter;
                }
                else
                {
                    m_Features[key] = new FeatureLog(_Client, _Hardware, _Project, _Version, _Feature, _Counter);
                }
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Sends every cached record to the service and then empties the cache, whether or not a
        /// proxy exists. Result becomes true once a proxy is present and turns false on any call
        /// that returns false or throws.
        /// </summary>
        public bool SaveFeatures()
        {
            bool Result = false;

            try
            {
                // Check if the connection with the server succeded
                if (m_Service != null)
                {
                    // One UTC time stamps the whole batch, both on the server and in any fallback
                    // line, where it is written with the default culture format that the
                    // constructor parses back.
                    DateTime Time = DateTime.UtcNow;
                    Result = true;
                    string DomainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                    // Size of column DomainName on ObnotecDB
                    DomainName = DomainName.Substring(0, Math.Min(DomainName.Length, 64));
                    foreach (var feature in m_Features.Values)
                    {
                        // Copy all values from cache to the server
                        try
                        {
                            Result &= m_Service.AddNewConnection(
                                        feature.Client,
                                        feature.Hardware,
                                        DomainName,
                                        feature.Project,
                                        feature.Version,
                                        feature.Feature,
                                        feature.Counter,
                                        Time
                                    );

                        }
                        // If the connection fail, keep them in the log file
                        catch (Exception)
                        {
                            // Only a thrown exception sends a record to the fallback file; a call
                            // that returns false counts as a failure but is not written. The line
                            // uses the same seven-field order the constructor reads back, and
                            // errors while writing the file are ignored.
                            Result = false;
                            try
                            {
                                using (StreamWriter sw = File.AppendText(TISIS_FEATURES_FILE))
                                {
                                    sw.WriteLine(string.Format(
                                        "{0};{1};{2};{3};{4};{5};{6}",
                                        feature.Client,
                                        feature.Hardware,
                                        feature.Project,
                                        feature.Version,
                                        feature.Feature,
                                        feature.Counter,
                                        Time
                                    ));
                                }
                            }
                            catch
                            { }
                        }
                    }
                }

                // Client diconnected
                m_Features.Clear();
            }
            catch
            { }

            // When no proxy exists, nothing was sent or written, the cache was still cleared
            // above, and false is returned.
            return Result;
        }
    }
}
