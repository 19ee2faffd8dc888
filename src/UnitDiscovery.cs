using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections;

namespace AMP1_8_M
{
    /// <summary>
    /// Holds a two-byte version. In VBytes, index 1 is the high byte and index 0 the low byte. A
    /// value of zero reads back as "N/A".
    /// </summary>
    public class cVersion
    {

        private ushort VersionInt;      // Version is an unsigned short integer.  Bytes are MSB/LSB

        public cVersion()
        { }

        // These methods convert the Version number to other formats.
        //      VInt    is the stored version number as an unsigned short int
        //      VBytes  are high/low byte positions of the version int
        //      VString is a string in the form "##.##" with each from 0x00 to 0xff.
        //
        public ushort VInt
        {
            get { return VersionInt;    }
            set { VersionInt = value;   }
        }
        public byte[] VBytes
        {
            get 
            {
                byte[] returnBytes = new byte[2];
                // For example, 0x0102 gives { 0x02, 0x01 }.
                returnBytes[1] = (byte)(VersionInt >> 8);
                returnBytes[0] = (byte)(0xff & VersionInt);
                return returnBytes; 
            }
            set 
            {
                // Only value[0] and value[1] are read, and any further bytes are ignored. For
                // example, { 0x65, 0x98 } gives 0x9865.
                VersionInt = (ushort)( ((UInt16)value[1])  << 8 | value[0]);
            }
        }
        public String VString
        {
            get
            {
                byte[] localVer = VBytes;
                String response;
                if (VersionInt == 0)
                {
                    response = "N/A";
                }
                else
                {
                    // Each byte prints as two lowercase hex digits, not decimal. For example,
                    // 0x0102 shows "01.02" and 0x0a10 shows "0a.10".
                    response = localVer[1].ToString("x2") + "." + localVer[0].ToString("x2");
                }
                return response;
            }
            set 
            {
                bool error = false;             // default to okay
                byte LocalMsb = 0;
                byte LocalLsb = 0;
                // Cleared first so that any failed parse leaves zero, which VString shows as
                // "N/A".
                VersionInt = 0;

                try
                {
                    // Null input, a missing or empty part, a non-hex part, or a part above ff all
                    // end in the catch. Parts after a second dot are ignored. For example, "07.6"
                    // gives 0x0706 and "1.2.3" gives 0x0102.
                    String[] TwoBytes = value.Split('.');
                    LocalMsb = byte.Parse(TwoBytes[0], System.Globalization.NumberStyles.HexNumber);
                    LocalLsb = byte.Parse(TwoBytes[1], System.Globalization.NumberStyles.HexNumber);
                }
                catch(Exception )
                {
                    error = true;
                }

                if( !error )
                {
                    VersionInt =  (ushort)( ((UInt16)LocalMsb)  << 8 | LocalLsb);
                }
            }
        }
        public void SetMsbLsb(byte Msb, byte Lsb)
        {
            VersionInt = (ushort)(((UInt16)Msb) << 8 | Lsb);
        }

        /// <summary>
        /// Runs the setters over sample inputs, including malformed ones that leave the version at
        /// zero. No result is asserted.
        /// </summary>
        public static void Test()
        {
            cVersion local = new cVersion();

            byte[] localBytes = { 0x65, 0x98 };
            local.VBytes = localBytes;

            local.VString = "1.2";
            localBytes = local.VBytes;
            local.VString = "2.";
            local.VString = null;
            local.VString = "07.6";
            local.VString = ".";
        }

    }

    /// <summary>
    /// Broadcasts a discovery message on port 30303 of each adapter's broadcast address. Each
    /// replying sender is passed once per broadcast to ResultsView.
    /// </summary>
    public class UnitDiscovery
    {
        // Define local structures to simplify communication
        private struct UdpState
        {
            public IPEndPoint EP;
            public UdpClient UDPClient;
        }
        

        // Define the set of byte arrays that are used to communicate with modules.
        private byte[] DiscoverMsg = Encoding.ASCII.GetBytes("Discovery: Who is out there?");
        // Communications stuff
        private UdpState Udp;
        // If used, insert a Listview, and then the label that identifies discovered units.
        public ListView ResultsView;
        // Create a common logging object
        private static LogFile Logger;
        // Create a list of Broadcast Addresses to use to transmit broadcast messages.
        private List<IPAddress> HostBroadcastAddresses;
        // A array of IP Address
        private ArrayList aryIP = new ArrayList();

        public UnitDiscovery()
        { }


        #region Startup Routines
        public void InitUnitDiscovery(LogFile log, ListView NewView)
        {
            Logger = log;
            ResultsView = NewView;
            try
            {
                // These commands initialize the UDP communications links.
                Udp.UDPClient = new UdpClient();
                Udp.EP = new IPEndPoint(IPAddress.Parse("255.255.255.255"), 30303);
                IPEndPoint anyIP = new IPEndPoint(IPAddress.Any, 30303);
                // Bound to port 30303 on every interface so that replies sent to that port arrive
                // here. The bind fails if another process holds the port, which is why the error
                // message mentions other instances.
                Udp.UDPClient.Client.Bind(anyIP);
                Udp.UDPClient.EnableBroadcast = true;
                Udp.UDPClient.MulticastLoopback = false;    // Disable local loopback of broadcast messages
                // The receive is posted before the adapter list is read. When no IPv4 adapter is
                // found, the throw below lands in the same catch and shows the connectivity
                // message.
                Udp.UDPClient.BeginReceive(new System.AsyncCallback(ReceiveCallback), Udp);
                HostBroadcastAddresses = cNetworkAdapters.GetHostBroadcastAddresses(Logger);

                if (HostBroadcastAddresses.Count == 0)
                {
                    throw new Exception("No Active IPV4 Adapters.");
                }

            }
            catch
            {
                MessageBox.Show("Unable to connect to your network device. Check network connectivity and ensure no other instances of this program are running.", "Error", MessageBoxButtons.OK);
            }
        }
        #endregion

        // This function will broadcast a BROADCAST message onto the network (in ASCII)
        // to see if any AMP devices are available for communication.
        public void BroadcastDiscoveryMessage()
        {
            // Emptying the sender list lets every unit be accepted again on this broadcast. Rows
            // already in the view stay.
            aryIP.Clear();
            try
            {
                /* If the program cannot determine the attached networks, then
                 * or if there are multiple networks attached (e.g. both wifi and LAN) and
                 * if the program sends the discovery on the incorrect network,
                 * then this program will not receive the replies and will not see the units.
                 * 
                 * The fix is to try to detect all attached networks, and then send a
                 * discovery on each of the detected networks.  That way, at least one
                 * discovery will likely make it through to pupulate the discovery window.
                 */
                foreach (IPAddress broadcastAddress in this.HostBroadcastAddresses)
                {
                    Udp.UDPClient.Send(DiscoverMsg, DiscoverMsg.Length, new IPEndPoint(broadcastAddress,30303));
                }
            }
            catch (Exception e)
            {
                Logger.WriteToLog("SendDiscoveryMessage() failed.");
                Logger.WriteToLog("Reason: " + e.Message);
                MessageBox.Show("Unable to transmit discovery message.  Check network connectivity and ensure that no other instances of this program are running.", "Error", MessageBoxButtons.OK);
            }
        }

        // This function is called to populate the discovery window.
        private delegate void AddDiscoveryEntryDelegate(object o);
        /// <summary>
        /// Reached through ResultsView.Invoke, so it runs on the UI thread. This overload matches
        /// the delegate's object parameter.
        /// </summary>
        private void AddDiscoveryEntry(object o)
        {
            string s = (string)o;
            AddDiscoveryEntry(s);
        }

        // This overload of the above function does the actual work.
        private void AddDiscoveryEntry(string s)
        {
            // Fields are the sender IP followed by the reply lines. The third field (t[2]) is the
            // key for duplicate rows, not the sender IP.
            string[] t = s.Split('\n');
            // Fixes the row at five columns: longer replies are cut and shorter ones padded, so a
            // short reply has a (null) key and no type.
            Array.Resize(ref t, 5);
            t[3] = t[3] ?? "";
            bool found = false;
            for(int i = 0; i < ResultsView.Items.Count;i++)
            {
                if(ResultsView.Items[i].SubItems[2].Text == t[2])
                    found = true;
            }

            if (!found)
            {
                // If t[3] contains "MADIe", it is renamed before the next test, so that name wins
                // even when "DHCP/Power" also appears.
                if (t[3].Contains("MADIe"))
                {
                    t[3] = "AMP1-MADIe";
                }

                if (t[3].Contains("DHCP/Power"))
                {
                    t[3] = "AMP1-16-M";
                }

                if (t[3].Length == 0)
                {
                    t[3] = "AMP1-16-M";
                }
                Logger.WriteToLog(" -- Adding unit to units view:");
                Logger.WriteToLog("     " + s.Replace("\n", "\t"));
                ResultsView.Items.Add(new ListViewItem(t));
            }
        }
        // ReceiveCallback handles each reply and posts the next receive.
        public void ReceiveCallback(IAsyncResult ar)
        {
            // u is a copy of the struct, so EndReceive writes the sender into u.EP and Udp.EP
            // keeps the broadcast endpoint.
            UdpState u = (UdpState)ar.AsyncState;
            // Get the buffer that received the message. 
            string reply = Encoding.ASCII.GetString(u.UDPClient.EndReceive(ar, ref u.EP));
            // Post a receive so the next response can be processed.
            u.UDPClient.BeginReceive(new System.AsyncCallback(ReceiveCallback), u);
            String SenderIP = u.EP.Address.ToString();

            // Replies from this computer, including its own broadcast, are dropped.
            if (!isLocalComputerIP(SenderIP))   // This is needed to eliminate local delays from IpV6 for USB or Network devices.
            {   // For IPV6, the communication was local, and a delay occured during processing.
                if (!aryIP.Contains(SenderIP))
                {   // For IPV6, the delay caused two identical discovery messages.  Lets not do that anymore.

                    // The address is recorded before the request check, so a sender whose message
                    // is a discovery request is ignored until the next broadcast.
                    aryIP.Add(SenderIP);
                    reply = SenderIP + "\n" + reply.Replace("\r\n", "\n");
                    // Matches part of the discovery request text, so requests from any host are
                    // not listed as units.
                    if (reply.IndexOf("covery: Wh") > -1)
                    {
                        return;
                    }

                    // Add the list of discovered units to the other thread
                    ResultsView.Invoke(new AddDiscoveryEntryDelegate(AddDiscoveryEntry), reply);
                }
            }
        }

        // Tests whether the specified string is the local computers IP address.
        private bool isLocalComputerIP(string host)
        {
            // Returns true when the host resolves to loopback or to one of this computer's
            // addresses. Both DNS lookups run on every reply. A lookup failure is logged and the
            // host counts as remote.
            IPAddress[] theseHostAddresses, localAddrs;
            try
            {
                theseHostAddresses = Dns.GetHostAddresses(host);
                localAddrs = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (IPAddress hostAddr in theseHostAddresses)
                {
                    if (IPAddress.IsLoopback(hostAddr)) return true;
                    foreach (IPAddress localAddr in localAddrs)
                    {
                        if (hostAddr.Equals(localAddr))
                            return true;
                    }
                }
            }
            catch
            { // We arrive here when we failed to resolve SenderIP into IPAddress
                Logger.WriteToLog("Failed on host: " + host);
            }
            return false;
        }

    }
}
