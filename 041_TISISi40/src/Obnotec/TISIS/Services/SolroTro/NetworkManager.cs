/*
 * Lists the IPv4 broadcast address of every subnet on the network interfaces that are up, for use
 * by discovery. It also reports fixed network settings: a multithreaded networking mode and a LAN
 * that is always treated as available.
 */
namespace Obnotec.TISIS.Services.SolroTro
{
  using System;
  using System.Collections.Generic;
  using System.Net;
  using System.Net.NetworkInformation;
  using System.Net.Sockets;
  using Obnotec.TISIS.Monitoring;
  using global::SolroTro.Client.Discovery;

  /// <summary>
  ///   Implementation of <see cref="INetworkManager"/> to monitor the network
  ///   connection
  /// </summary>
  public class NetworkManager : INetworkManager
  {
    private static string GetBroadcastAddress(IPAddress ipAddress, IPAddress subnetMask)
    {
      byte[] ipAdressBytes = ipAddress.GetAddressBytes();
      byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

      // Both byte arrays must have the same length, for example 4 bytes each for IPv4.
      if (ipAdressBytes.Length != subnetMaskBytes.Length)
      {
        throw new ArgumentException("Lengths of IP address and subnet mask do not match.");
      }

      byte[] broadcastAddress = new byte[ipAdressBytes.Length];
      for (int i = 0; i < broadcastAddress.Length; i++)
      {
        broadcastAddress[i] = (byte)(ipAdressBytes[i] | (subnetMaskBytes[i] ^ 255));
      }

      return new IPAddress(broadcastAddress).ToString();
    }

    #region INetworkManager Members

    ///<Summary>
    /// This function obtains the list of all available subnets and returns their
    /// corresponding broadcast addresses
    ///</Summary>
    public List<string> GetDiscoveryBroadcastAddresses()
    {
      var discoveryBroadcastAddresses = new List<string>();
      NetworkInterface[] nicArray = NetworkInterface.GetAllNetworkInterfaces();

      foreach (NetworkInterface netInterface in nicArray)
      {
        // Interfaces that are down are skipped, but no interface type is filtered. Each matching
        // unicast address adds one entry, so two interfaces on one subnet add the same address
        // twice.
        if (netInterface.OperationalStatus == OperationalStatus.Up)
        {
          IPInterfaceProperties ipProps = netInterface.GetIPProperties();
          UnicastIPAddressInformationCollection unicastAddresses = ipProps.UnicastAddresses;
          foreach (UnicastIPAddressInformation unicastAddress in unicastAddresses)
          {
            if (unicastAddress.Address.AddressFamily == AddressFamily.InterNetwork &&
              unicastAddress.Address != null &&
              unicastAddress.IPv4Mask != null)
            {
              string obnotecDiscoverBroadcastAddress = GetBroadcastAddress(unicastAddress.Address, unicastAddress.IPv4Mask);
              discoveryBroadcastAddresses.Add(obnotecDiscoverBroadcastAddress);
            }
          }
        }
      }

      return discoveryBroadcastAddresses;
    }

    #endregion

    public TRIContinuousDiscoveryClient.EnumNetworkingMode NetworkingMode
    {
      get
      {
        // Fixed value; it does not depend on any setting.
        return TRIContinuousDiscoveryClient.EnumNetworkingMode.MultiThreaded;
      }
    }

    public bool IsLANAvailable
    {
      // Always reports true regardless of actual connectivity.
      get { return true; }
    }

    /// <summary>
    /// Plain stored flag; nothing in this class reads it.
    /// </summary>
    public bool FlightModeEnabled { get; set; }
  }
}
