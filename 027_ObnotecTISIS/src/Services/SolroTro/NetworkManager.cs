/*
 * Reports the networking mode and LAN state from resource values, and holds a flight-mode flag
 * that raises PropertyChanged. It also builds a list of broadcast address strings.
 * GetDiscoveryBroadcastAddresses walks the machine's network interfaces, keeps the unicast
 * addresses that match the resource-selected interface type and address family and that have an
 * IPv4 mask, and turns each one into a broadcast string with GetBroadCastAddr_v1. When
 * IsLANAvailable is false, it returns an empty list without touching any interface.
 */
using System;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using SolroTro.Client.Discovery;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Net;
using Obnotec.TISIS.Monitoring;
using Singletons;

namespace Obnotec.TISIS.Services.SolroTro {
    public partial class NetworkManager : INetworkManager, INotifyPropertyChanged {
        /// <summary>
        /// Backing field for FlightModeEnabled; its only writer is the FlightModeEnabled setter.
        /// </summary>
        bool m_FlightModeEnabled;

        /// <summary>
        /// Determine what networking mode is active.
        /// </summary>
        public TRIContinuousDiscoveryClient.EnumNetworkingMode NetworkingMode {
            get {
                // The mode comes from a resource integer cast to the enum, not from any live
                // network state.
                return (TRIContinuousDiscoveryClient.EnumNetworkingMode)ResourceReader.ReadInt32(26024);
            }
        }

        /// <summary>
        /// Determine state of the local network.
        /// </summary>
        public bool IsLANAvailable {
            get {
                // Any non-zero resource value counts as available.
                return ResourceReader.ReadInt32(26028) != 0;
            }
        }

        /// <summary>
        /// Flight mode enabled of disabled.
        /// </summary>
        public bool FlightModeEnabled {
            get {
                return m_FlightModeEnabled;
            }

            set {
                m_FlightModeEnabled = value;
                // The name is passed explicitly from the string resources, not filled in by
                // CallerMemberName.
                OnPropertyChanged(StringResources.ReadInternedString(81));
            }
        }

        /// <summary>
        /// Create all possible broadcast addresses for the given network interfaces.
        /// </summary>
        /// <returns></returns>
        public List<string> GetDiscoveryBroadcastAddresses() {
            List<string> broadcasts = new List<string>();

            if (IsLANAvailable) {
                NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                // The start index and the step both come from resources, so which interfaces are
                // visited depends on those values.
                for (int i = ResourceReader.ReadInt32(26032); i < networkInterfaces.Length; i += ResourceReader.ReadInt32(26044)) {
                    NetworkInterface network = networkInterfaces[i];

                    // Only interfaces whose numeric NetworkInterfaceType equals the resource value
                    // are examined.
                    if ((int)network.NetworkInterfaceType == ResourceReader.ReadInt32(26036)) {
                        foreach (var ip in network.GetIPProperties().UnicastAddresses) {
                            if ((int)ip.Address.AddressFamily == ResourceReader.ReadInt32(26040) && ip.Address != null) {
                                // Entries with no IPv4 mask are skipped, so they add nothing to
                                // the list.
                                if (ip.IPv4Mask != null) {
                                    string broadcast = GetBroadCastAddr_v1(ip.Address, ip.IPv4Mask);
                                    broadcasts.Add(broadcast);
                                }
                            }
                        }
                    }
                }
            }

            return broadcasts;
        }

        /// <summary>
        /// Builds each byte of the result as the address byte ORed with the mask byte XORed with a
        /// resource value. The loop start and step also come from resources.
        /// </summary>
        static string GetBroadCastAddr_v1(System.Net.IPAddress _Address, System.Net.IPAddress _Netmask) {
            System.Net.IPAddress address = _Address;
            System.Net.IPAddress netmask = _Netmask;

            byte[] addressBytes = address.GetAddressBytes();
            byte[] netmaskBytes = netmask.GetAddressBytes();

            // The arrays must be the same length, so an IPv4 address (4 bytes) paired with an IPv6
            // mask (16 bytes) throws here.
            if (addressBytes.Length != netmaskBytes.Length)
                throw new System.ArgumentException(StringResources.ReadInternedString(64417));

            byte[] broadcastAddress = new byte[addressBytes.Length];
            for (int i = ResourceReader.ReadInt32(26048); i < broadcastAddress.Length; i += ResourceReader.ReadInt32(26056)) {
                broadcastAddress[i] = (byte)(addressBytes[i] | (netmaskBytes[i] ^ ResourceReader.ReadInt32(26052)));
            }

            // IPAddress accepts a 4-byte array as IPv4 and a 16-byte array as IPv6, and the
            // address is returned in its standard text form.
            return new System.Net.IPAddress(broadcastAddress).ToString();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify the publisher something on this objects property(s) has changed.
        /// </summary>
        /// <param name="_PropertyName">Name of the property that has changed, set automatically by the compiler.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) {
            // The local copy keeps the invoke from failing if the last subscriber detaches on
            // another thread after the check.
            PropertyChangedEventHandler propertyChange = PropertyChanged;

            if (propertyChange == null)
                return;

            propertyChange(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
