/*
 * Builds one IPv4 directed-broadcast address for each IPv4 unicast address on every interface that
 * is up and not loopback, logging each interface, address, mask and result. An interface with
 * several IPv4 addresses adds several entries, and the list can be empty.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace AMP1_8_M
{
	/// <summary>
	/// This classes job is to discover local host network adapter information so that the broadcast manager can use socket broadcasts to help find AMP's
	/// </summary>
	public static class cNetworkAdapters
	{
		public static List<IPAddress> GetHostBroadcastAddresses(LogFile Logger)
		{
			List<IPAddress> addrList = new List<IPAddress>();

			Logger.WriteToLog("Discovering Host Network Interfaces");
			NetworkInterface[] intfs = NetworkInterface.GetAllNetworkInterfaces();
			foreach (NetworkInterface intf in intfs)
			{
				if ((intf.NetworkInterfaceType != NetworkInterfaceType.Loopback) &&
					(intf.OperationalStatus == OperationalStatus.Up))
				{
					Logger.WriteToLog(" - Discovered " + intf.Description);
                    UnicastIPAddressInformationCollection uniColl = intf.GetIPProperties().UnicastAddresses;
                    foreach (UnicastIPAddressInformation uni in uniColl)
                    {
                        if (uni.Address.AddressFamily == AddressFamily.InterNetwork)
		                    {
			                    Logger.WriteToLog(" -- IP Address is     " + uni.Address.ToString());
                                Logger.WriteToLog(" -- Subnet Mask is    " + uni.IPv4Mask.ToString());
                                IPAddress broadAddr = ConvertInfoToBroadcastAddress(uni);
			                    Logger.WriteToLog(" -- Broadcast Addr is " + broadAddr.ToString());
			                    addrList.Add(broadAddr);
		                    }
                    }
				}
			}

			return addrList;
		}

		private static IPAddress ConvertInfoToBroadcastAddress(UnicastIPAddressInformation IpAddressInfo)
		{
			// Both BitConverter here and the IPAddress(long) constructor use machine byte order,
			// so the four address bytes come back in their original positions. Bitwise OR and NOT
			// act on each bit independently, so the byte order does not affect the result.
			UInt32 ip = BitConverter.ToUInt32(IpAddressInfo.Address.GetAddressBytes(), 0);
			UInt32 subnet = BitConverter.ToUInt32(IpAddressInfo.IPv4Mask.GetAddressBytes(), 0);
			UInt32 broadcast = ip | ~subnet;

			return new IPAddress(broadcast);
		}
	}
}
