/*
 * Frames commands for a networked unit into binary packets, sends them over an already-connected
 * TcpClient, and reads back and checks the replies. Each packet starts with an 8-byte header: a
 * 2-byte command id, a 2-byte data length and a 4-byte checksum, followed by an optional 4-byte
 * start address and the data. UnitSend and UnitSendReadRequest each build a packet, write it, read
 * a reply whose size is fixed per command or given by the caller, pass it through CheckTcpResponse
 * and return the payload without its header. The public tcpClient must be connected by the caller
 * first, and any I/O exception closes it through CloseTcp.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.Sockets;

namespace AMP1_8_M
{
    public class UnitCommands
    {

        /// <summary>
        /// Command ids as written into the first header bytes. TCP_ACK and TCP_NAK are also the
        /// first byte of a unit's reply when it accepts or refuses a command. Values above 255 fit
        /// only because ConstructTcpCommand writes the id as two bytes.
        /// </summary>
        public enum teTcpCommands
        {
            TCP_NOP = 0,

            //---- Only Available in the Boot-Loader
            TCP_WRITE_MAIN_FPGA_FLASH = 1,
            TCP_READ_MAIN_FPGA_FLASH = 2,
            TCP_WRITE_GRAPHICS_FPGA_FLASH = 3,
            TCP_READ_GRAPHICS_FPGA_FLASH = 4,
            TCP_WRITE_PIC_FLASH = 5,
            TCP_ACK = 6,
            TCP_READ_PIC_FLASH = 7,
            TCP_WRITE_USER_PARAMETERS = 8,
            TCP_READ_USER_PARAMETERS = 9,
            TCP_RESET_PIC = 10,

            //---- General Manager Commands.   (Applicaiton)
            TCP_PING = 11,
            TCP_GET_VERSION_INFO = 12,
            TCP_SET_IP = 13,
            TCP_SET_NAME = 14,
            TCP_GET_IP = 15,
            TCP_GET_UNIT_NAME = 16,
            TCP_NAK = 21,
            TCP_DISCONNECT = 23,
            TCP_SET_MANAGER_VERSION = 30,
            TCP_PIC_IS_IN_BL_MODE = 32,
            TCP_SET_FOR_BOOTLOADER = 47,
            TCP_GET_BOOTLOAD_VERSION = 49,

            TCP_GET_UNIT_TYPE = 50,

            TCP_RUN_APPLICATION = 240,
            TCP_READ_PIC_PROGRAM_FLASH = 253,
            TCP_PROGRAM_PIC = 254,
            TCP_PROGRAM_PIC_BL_INSTALLER = 251,
            TCP_READ_PIC_BL_INSTALLER = 252,

            //---- Andover Continuum Specific
            TCP_RESERVED_C = 15 + 5361,
            TCP_RESERVED_B = 15 + 1521
        }

        /// <summary>
        /// Stream timeouts in milliseconds; a Read or Write that exceeds them throws, and UnitSend
        /// or UnitSendReadRequest catches that and closes the link.
        /// </summary>
        private const int StandardTcpWriteTimeout = 10000;
        private const int StandardTcpReadTimeout = 10000;

        /// <summary>
        /// Header size shared by requests and replies: bytes 0-1 command id, 2-3 data length, 4-7
        /// checksum. It is stripped from every reply before the payload is returned.
        /// </summary>
        public const uint NumHeaderBytes = 8;
        /// <summary>
        /// Sentinel start address: when passed, ConstructTcpCommand leaves out the 4-byte address
        /// field entirely.
        /// </summary>
        public const uint NoStartAddress = 0xffffffff;
        /// <summary>
        /// Static, so every instance writes to the LogFile passed to the most recently constructed
        /// UnitCommands.
        /// </summary>
        public static LogFile Logger;

        /// <summary>
        /// Must be connected by the caller before sending; CloseTcp sets it back to null.
        /// </summary>
        public TcpClient tcpClient = null;
        /// <summary>
        /// Cleared by this class whenever the link is found missing, is disconnected or is closed.
        /// </summary>
        public Boolean DefaultIpAddressOk = false;

        #region constructor
        public UnitCommands(LogFile log)
        {
            Logger = log;
        }
        #endregion

        #region UnitSendDisconnect
        /// <summary>
        /// Sends TCP_DISCONNECT and then closes the client. GetNumExpectedResponseBytes still gives
        /// 1 for this command, so UnitSend waits up to 250 ms for a byte. A timeout there ends in
        /// UnitSend's catch, which closes the client, and the later CloseTcp then only resets the
        /// fields.
        /// </summary>
        public void UnitSendDisconnect()
        {
            // Informs the unit that we are finished talking to it.
            // A disconnect command never has any response

            if (tcpClient == null) return;
            // The disconnect is skipped when there is no live link, because UnitSend would only
            // log an error; the dropped client is still closed.
            if (!tcpClient.Connected) { CloseTcp(); return; }
            Logger.WriteToLog("");
            Logger.WriteToLog(" Sending TCP Disconnect");
            DefaultIpAddressOk = false;

            UnitSend(teTcpCommands.TCP_DISCONNECT, null, NoStartAddress, 0, 0);
            CloseTcp();
            Logger.WriteToLog(" - Disconnect cycle finished.");
        }
        #endregion

        #region UnitSend(Command, data, NumDataBytes)
        /// <summary>
        /// Sends data with no start address and lets UnitSend pick the reply size from the command
        /// table.
        /// </summary>
        public byte[] UnitSend(teTcpCommands TcpCommand, byte[] data, short NumDataBytes)
        {
            return UnitSend(TcpCommand, data, NoStartAddress, NumDataBytes, 0);
        }
        #endregion

        #region UnitSend(Command)
        /// <summary>
        /// Sends a bare header-only command, for example a TCP_PING, whose reply size comes from
        /// GetNumExpectedResponseBytes.
        /// </summary>
        public byte[] UnitSend(teTcpCommands TcpCommand)
        {
            return UnitSend(TcpCommand, null, NoStartAddress, 0, 0);
        }
        /// <summary>
        /// The caller gives the settings size without the header, so 8 is added here. For example,
        /// 100 requests a 108-byte reply, and 100 payload bytes come back.
        /// </summary>
        public byte[] UnitSendGetSettings(short NumExpectedResponseBytes)
        {
            return UnitSend(teTcpCommands.TCP_READ_USER_PARAMETERS, null, NoStartAddress, 0, (short)(NumExpectedResponseBytes + NumHeaderBytes));
        }
        #endregion

        #region UnitSend
        /// <summary>
        /// Core send/receive. It checks the link, writes the packet and reads exactly the expected
        /// reply size. A short reply is discarded and the stream is flushed so leftovers do not
        /// shift the next reply. The rest is validated and returned without its 8-byte header. Null
        /// means no link, no reply expected, a short or failed read, a NAK or a bad checksum.
        /// </summary>
        public byte[] UnitSend(teTcpCommands TcpCommand, byte[] data, UInt32 StartAddress, short NumCommandBytes, short NumExpectedRxBytes)
        {
            byte[] FullResponse = null;
            byte[] UnitResponse = null;
            byte[] command = null;
            byte[] temp = new byte[100];
            short NumExpectedResponseBytes = NumExpectedRxBytes;
            // Pings are used for probing, so their failures are kept out of the log.
            Boolean ReportErrors =  (TcpCommand != teTcpCommands.TCP_PING );

            if (tcpClient == null)
            {
                if (ReportErrors)
                    Logger.WriteToLog(" --- No TCP Client open. Unable to send command  " + TcpCommand.ToString());
                DefaultIpAddressOk = false;
                return null;
            }

            if (tcpClient.Connected == false)
            {
                if (ReportErrors)
                    Logger.WriteToLog(" --- No TCP Client connected.   Unable to send command  " + TcpCommand.ToString());
                DefaultIpAddressOk = false;
                return null;
            }

            try
            {
                NetworkStream stream = tcpClient.GetStream();
                stream.WriteTimeout = StandardTcpWriteTimeout;
                stream.ReadTimeout = StandardTcpReadTimeout;

                if (teTcpCommands.TCP_DISCONNECT == TcpCommand)
                {
                    // If we are sending a disconnect command all bets are off.   Just send it and disconnect.
                    stream.WriteTimeout = 250;
                    stream.ReadTimeout = 250;
                }

                // NumCommandBytes counts only the data; ConstructTcpCommand adds the header and
                // any address bytes to it.
                command = ConstructTcpCommand(TcpCommand, NumCommandBytes, data, StartAddress);
                stream.Write(command, 0, command.Length);     

                // A caller-supplied size of 0 means "use the per-command table". The table returns
                // 0 only for TCP_RESET_PIC, and then no read is attempted.
                if (NumExpectedResponseBytes == 0)
                {
                    NumExpectedResponseBytes = GetNumExpectedResponseBytes(TcpCommand);
                }

                // Normally we should expect a response to each command, but some of the commands 
                // may not give a response.  For example a disconnnect command.
                if (NumExpectedResponseBytes != 0)
                {
                    FullResponse = new byte[NumExpectedResponseBytes];
                    if (stream.CanRead)
                    {
                        int NumBytesRead = 0;
                        int startIndex = 0;
                        int TargetSize = FullResponse.Length;

                        if (TargetSize > 0)
                        {
                            // Read blocks of bytes until all expected bytes are received
                            // OR no more bytes are being received.
                            do
                            {
                                // The first Read blocks up to the read timeout. Later passes
                                // continue only while bytes are already waiting, so a gap of more
                                // than the 100 ms pause ends the loop with a short count.
                                NumBytesRead = stream.Read(FullResponse, startIndex, TargetSize - startIndex);
                                startIndex = startIndex + NumBytesRead;
                                if (TargetSize != startIndex)
                                    System.Threading.Thread.Sleep(100);
                            } while (stream.DataAvailable && (TargetSize - startIndex) > 0);
                        }
                        if (TargetSize != startIndex)
                        {
                            // As of 12/2012, unsolicited UDP alarms are being sent to the TCP connection.
                            // If we get one, or something else other than the expected number of bytes we need
                            // to flush the receiving buffer before continueing.
                            if (ReportErrors)
                            {
                                bool reportIt = true;

                                // The unit will nak a command when we try to open the
                                // connection.   Don't nag 'about this.
                                if (startIndex == 1 && FullResponse[0] == (byte)teTcpCommands.TCP_NAK)
                                {
                                    // A lone NAK byte is only logged briefly; the one-second pause
                                    // lets the rest arrive so the flush below can drain it.
                                    Logger.WriteToLog(" --- Unit NAKed command.");
                                    reportIt = false;
                                    System.Threading.Thread.Sleep(1000);    // Wait a bit for the rest of the
                                                                            // command to come in.
                                }

                                if (reportIt)
                                {
                                    Logger.WriteToLog(" --- Did not receive number of bytes expected.");
                                    Logger.WriteToLog(" ----- Command: " + TcpCommand.ToString());
                                    Logger.WriteToLog(" ----- Expected: " + TargetSize + "  Received: " + startIndex);
                                }
                            }

                            FullResponse = null;    // If we didn't rxeive everything expected, we want to Nak the
                            // response, so tack the check below.
                        }

                        // flush the RX buffer
                        while (stream.DataAvailable)
                        {
                            // Leftover bytes are read into a scratch buffer and dropped. The pause
                            // between reads lets trailing data arrive before DataAvailable is
                            // tested again.
                            stream.Read(temp, 0, 100);
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                    else
                    {
                        if (ReportErrors)
                            Logger.WriteToLog(" -- Cannot read the response from the unit");
                        FullResponse = null;
                    }
                }

            }
            catch (Exception err)
            {
                Logger.WriteToLog(" -- Send/Receive error.  Details:");
                Logger.LogError(err);
                // Any stream failure, including a read timeout, tears the link down, so the caller
                // must reconnect before the next command.
                CloseTcp();
                return null;
            }

            // If no responses are expected we don't need to do anything more.
            if (NumExpectedResponseBytes == 0)
                return null;

            if (FullResponse == null)
                return null;

            // Check for Native IDs
            FullResponse = CheckTcpResponse(FullResponse, ReportErrors);
            if (FullResponse == null)
                return null;

            // After CheckTcpResponse, only a reply starting with ACK can be shorter than the
            // header. Such a reply, such as the usual one-byte ACK, is returned as received.
            if (NumHeaderBytes > FullResponse.Length)
                return FullResponse;

            // Strips the header. For example, a 9-byte TCP_GET_UNIT_TYPE reply yields a 1-byte
            // payload.
            UnitResponse = new byte[FullResponse.Length - NumHeaderBytes];
            for (int i = 0; i < UnitResponse.Length; i++)
                UnitResponse[i] = FullResponse[i + NumHeaderBytes];
            return UnitResponse;
        }
        #endregion

        #region CloseTcp
        /// <summary>
        /// Shuts down both directions before closing when still connected. It always leaves
        /// tcpClient null and DefaultIpAddressOk false, so calling it again with no client only
        /// resets those fields.
        /// </summary>
        public void CloseTcp()
        {
            if (!object.Equals(tcpClient, null))
            {
                Logger.WriteToLog(" --- TCP Client closed.");
                if (tcpClient.Connected)
                    tcpClient.Client.Shutdown(SocketShutdown.Both);
                tcpClient.Close();

            }
            tcpClient = null;
            DefaultIpAddressOk = false;
        }
        #endregion

        #region UnitRequestRead(string ip, NumBytesToRead, StartingAddress )

        /// <summary>
        /// Reads a block from the unit: the request carries an address and a byte count, and the
        /// reply must be that count plus the 8-byte header. The first reply byte must echo the
        /// command id. The call then keeps reading until the block is complete or 3 seconds have
        /// passed since the request was sent. For example, 256 bytes means 264 expected and 256
        /// returned. The ip argument is not used here.
        /// </summary>
        public byte[] UnitSendReadRequest(string ip, teTcpCommands TcpCommand, Int16 NumBytesToRead, UInt32 StartingAddress)
        {
            byte[] FullResponse = null;
            byte[] command = null;
            byte[] UnitResponse = null;
            int NumBytesRead = 0;


            // Send a read command to the unit and get the response.
            try
            {
                // Send the command
                NetworkStream stream = tcpClient.GetStream();
                stream.WriteTimeout = StandardTcpWriteTimeout;
                stream.ReadTimeout = StandardTcpReadTimeout;

                // The read request uses its own fixed 14-byte layout, not ConstructTcpCommand.
                command = ConstructTcpReadCommand(TcpCommand, NumBytesToRead, StartingAddress);
                stream.Write(command, 0, command.Length);

                // And get a response.
                FullResponse = new byte[NumBytesToRead + NumHeaderBytes];
                // From here NumBytesToRead holds the total reply size including the header, and
                // the final count check compares against it.
                NumBytesToRead = (Int16)FullResponse.Length;
                
                // Read blocks of bytes until all bytes are received. 
                DateTime StartWaiting, now;
                TimeSpan Waited;
                Double TimeOut;

                StartWaiting = DateTime.Now;
                // A single byte is read first so that a wrong reply can be recognised before the
                // rest of the buffer is filled.
                NumBytesRead = stream.Read(FullResponse, 0, 1);

                if ((byte)TcpCommand == FullResponse[0])
                {
                    // We got a TCP command ID.
                    do
                    {
                        // Each Read still blocks for up to the 10-second stream timeout, so the
                        // 3-second limit is only checked between reads.
                        NumBytesRead = NumBytesRead + stream.Read(FullResponse, NumBytesRead, NumBytesToRead - NumBytesRead);
                        if (NumBytesRead >= NumBytesToRead)
                            break;

                        // We haven't received all the bytes, but we did get a response.  Look for a timeout.
                        TimeOut = 3;
                        now = DateTime.Now;
                        Waited = now.Subtract(StartWaiting);

                    } while (TimeOut > Waited.TotalSeconds);
                }
                else
                {
                    Logger.WriteToLog("\n - First byte response was incorrect: 0x" + FullResponse[0].ToString("x"));
                    // flush the RX buffer, so the next command does not take the rest as its reply
                    while (stream.DataAvailable)
                    {
                        stream.Read(FullResponse, 0, FullResponse.Length);
                        System.Threading.Thread.Sleep(100);
                    }
                }


            }
            catch (System.Exception err)
            {
                Logger.WriteToLog(" -- Read error.  Details: ");
                Logger.LogError(err);
                CloseTcp();
                return null;
            }

            // Here, we need to do some error checking.
            if (NumBytesRead != NumBytesToRead)
            {
                // This also catches the wrong-first-byte case, where only 1 byte was counted.
                Logger.WriteToLog(" - Unit did not send required number of bytes.  Expected: " + NumBytesToRead + " Received: " + NumBytesRead);
                return null;
            }

            // Check for Native IDs
            if (FullResponse != null)
            {
                // With ReportError true, NAKs and checksum failures are logged before null is
                // returned.
                FullResponse = CheckTcpResponse(FullResponse, true);
            }


            if (FullResponse != null)
            {
                UnitResponse = new byte[FullResponse.Length - NumHeaderBytes];
                for (int i = 0; i < UnitResponse.Length; i++)
                    UnitResponse[i] = FullResponse[i + NumHeaderBytes];
            }

            return UnitResponse;
        }
        #endregion

        #region ConstructTcpReadCommand(teTcpCommand, NumBytesToRead, StartAddress)
        /// <summary>
        /// Builds the 14-byte read request: id in byte 0, data length 6 (4 address plus 2 size
        /// bytes) in bytes 2-3, checksum in 4-7, start address in 8-11 and read size in 12-13.
        /// Multi-byte fields are written in BitConverter's host byte order.
        /// </summary>
        public byte[] ConstructTcpReadCommand(teTcpCommands teTcpCommand, Int16 NumBytesToRead, UInt32 StartAddress)
        {
            byte[] retBytes = new byte[NumHeaderBytes + 4 + 2];
            byte[] ReadSize = BitConverter.GetBytes(NumBytesToRead);
            byte[] StartingAddressBytes = BitConverter.GetBytes(StartAddress);

            retBytes[0] = Convert.ToByte((Int16)teTcpCommand);
            retBytes[1] = 0; // TCP_HDR_TAG is a 16 bit integer

            retBytes[2] = 6;
            retBytes[3] = 0; // TCP_HDR_LENGTH is a 16 bit integer


            retBytes[8] = StartingAddressBytes[0];
            retBytes[9] = StartingAddressBytes[1];
            retBytes[10] = StartingAddressBytes[2];
            retBytes[11] = StartingAddressBytes[3];

            retBytes[12] = ReadSize[0];
            retBytes[13] = ReadSize[1];

            // Bytes 4-7 are still zero here, which setHeaderCheckSum relies on.
            retBytes = setHeaderCheckSum(retBytes);

            return retBytes;
        }
        #endregion

        #region ConstructTcpCommand(command, data)
        /// <summary>
        /// Builds a general command: the header, then the 4-byte start address only when one is
        /// given, then the data. For example, 16 data bytes with no address give a 24-byte packet
        /// with length 16. With an address, the length becomes 20, the packet 28 bytes, and the
        /// data starts at byte 12. The whole data array is copied, so its length must not exceed
        /// NumDataBytes.
        /// </summary>
        public byte[] ConstructTcpCommand(teTcpCommands teTcpCommand, Int16 NumDataBytes, byte[] data, UInt32 StartAddress)
        {
            byte[] retBytes = null;
            int RetByteIndex = (int)NumHeaderBytes + NumDataBytes;    // Start of DataField
            UInt32 Index = NumHeaderBytes;
            byte[] NumDataBytesField = null;

            // The address counts as part of the data length, so it raises the length field, the
            // packet size and the data offset together.
            if (NoStartAddress != StartAddress)
            {
                Index += 4;
                RetByteIndex += 4;
                NumDataBytes += 4;
            }

            retBytes = new byte[RetByteIndex];
            NumDataBytesField = BitConverter.GetBytes(NumDataBytes);

            // Set the command ID.
            retBytes[0] = Convert.ToByte(((Int32)teTcpCommand & 0xFF));
            // The command id is split low byte first, so ids above 255 carry their high byte in
            // byte 1.
            retBytes[1] = Convert.ToByte(((Int32)teTcpCommand >> 8));

            // Set the NumDataBytes field
            retBytes[2] = NumDataBytesField[0];
            // The length field uses BitConverter's host byte order, like the address and checksum
            // fields.
            retBytes[3] = NumDataBytesField[1];

            if (NoStartAddress != StartAddress)
            {
                byte[] StartAddressField = BitConverter.GetBytes(StartAddress);
                retBytes[8] = StartAddressField[0];
                retBytes[9] = StartAddressField[1];
                retBytes[10] = StartAddressField[2];
                retBytes[11] = StartAddressField[3];

            }
            // populate the data field
            if (data != null)
            {
                // For TCP_GET_VERSION_INFO, there is no data.
                for (int i = 0; i < data.Length; i++)
                    retBytes[Index + i] = data[i];
            }


            // The TCP header check sum is computed as follows
            // Add the header field values (8 bytes)
            // Negate the sum.
            retBytes = setHeaderCheckSum(retBytes);
            return retBytes;
        }
        #endregion

        #region CheckTcpResponse( UnitResponse[] )
        /// <summary>
        /// Screens a raw reply. Replies starting with ACK pass unchecked and those starting with
        /// NAK are refused. Anything else must be at least a header long and carry a valid
        /// checksum. isCheckSumValid logs a mismatch even when ReportError is false.
        /// </summary>
        public byte[] CheckTcpResponse(byte[] UnitResponse, Boolean ReportError)
        {
            if (UnitResponse == null)
            {
                if (ReportError)
                {
                    Logger.WriteToLog(" -- Unit did not send a response.");
                }
                return null;
            }

            if (UnitResponse[0] == (byte)teTcpCommands.TCP_ACK)
            {
                // Don't do any checksum analysis on allocknowledgements.
                return UnitResponse;
            }

            if (UnitResponse[0] == (byte)teTcpCommands.TCP_NAK)
            {
                // Don't do any checksum analysis
                if (ReportError)
                {
                    Logger.WriteToLog(" -- Unit NAKed the command.");
                }
                return null;
            }

            // A reply shorter than the header that is neither ACK nor NAK has no complete checksum
            // field, so it is refused.
            if (NumHeaderBytes <= UnitResponse.Length)
            {

                if (!isCheckSumValid(UnitResponse))
                {
                    if (ReportError)
                    {
                        Logger.WriteToLog(" -- Response Checksum Failure.");
                    }
                    return null;
                }
            }
            else
            {
                if (ReportError)
                {
                    Logger.WriteToLog(" -- Unexpected response from unit.  First byte: " + "0x" + UnitResponse[0].ToString("x2") + " Length: " + UnitResponse.Length);
                }
                return null;
            }

            return UnitResponse;
        } // CheckTcpResponse
        #endregion

        #region setHeaderCheckSum
        /// <summary>
        /// The checksum is the negated 32-bit sum of every packet byte, stored in bytes 4-7. The
        /// checksum field must be zero on entry, because it is included in the sum. Example: a
        /// header-only TCP_PING packet has byte 0 = 11 and the rest 0. The sum is 11, the negation
        /// is 0xFFFFFFF5, and it is stored as F5 FF FF FF in host byte order.
        /// </summary>
        public static byte[] setHeaderCheckSum(byte[] b)
        {
            UInt32 CheckSum = 0;
            int BytesInPacket = b.Length;

            for (int i = 0; i < BytesInPacket; i++)
                CheckSum = CheckSum + (UInt32)b[i];

            // Checksum = negated sum of all bytes
            CheckSum = (UInt32)(-((Int32)CheckSum));

            // Set the CheckSum Field
            byte[] tmp = BitConverter.GetBytes(CheckSum);
            // Overwrites bytes 4-7 in place; the same array is returned.
            for (int i = 0; i < 4; i++)
                b[i + 4 /* offset for Check-sum field */] = tmp[i];

            return b;
        }
        #endregion

        #region isCheckSumValid(byte[] b)
        /// <summary>
        /// Checks that the bytes outside the checksum field, summed and negated, equal the stored
        /// checksum. This makes it the inverse of setHeaderCheckSum. For a header-only TCP_PING,
        /// the sum 11 must match a stored 0xFFFFFFF5.
        /// </summary>
        public Boolean isCheckSumValid(byte[] b)
        {
            UInt32 CheckSum = 0;

            for (int i = 0; i < b.Length; i++)
            {
                if (i < 4 || 7 < i) // Don't include the checksum field.
                    CheckSum = CheckSum + (UInt32)b[i];
            }

            // The negation wraps modulo 2^32, matching the arithmetic of setHeaderCheckSum.
            CheckSum = (UInt32)(-((Int32)CheckSum));

            // V6:  CkSum = -(Sum( RXBUFF.bytes - CK_SUM.bytes  ))
            byte[] tmp = BitConverter.GetBytes(CheckSum);
            for (int i = 0; i < 4; i++)
            {
                // Compared byte by byte in host order, the same order setHeaderCheckSum used to
                // store it.
                if (b[i + 4] != tmp[i])
                {
                    Logger.WriteToLog(" --- Invalid Checksum from unit.  Sent: " + BitConverter.ToUInt32(b, 4) + " Calculated: " + CheckSum);
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region GetNumExpectedResponseBytes(UnitCommands.teTcpCommands cmd)
        /// <summary>
        /// Gives the full reply size, header included, for commands sent without a caller-specified
        /// size. It returns 1 for an ACK/NAK-only reply and 0 for no reply. For TCP_GET_IP it
        /// returns 8 + 9 = 17 bytes. Commands that are not listed are logged as unexpected and fall
        /// back to 1.
        /// </summary>
        public Int16 GetNumExpectedResponseBytes(UnitCommands.teTcpCommands cmd)
        {
            Int16 NumBytes = 1;   // Always Ack/Nak

            switch (cmd)
            {
                case UnitCommands.teTcpCommands.TCP_WRITE_MAIN_FPGA_FLASH:
                case UnitCommands.teTcpCommands.TCP_WRITE_GRAPHICS_FPGA_FLASH:
                case UnitCommands.teTcpCommands.TCP_WRITE_USER_PARAMETERS:
                case UnitCommands.teTcpCommands.TCP_PING:
                case UnitCommands.teTcpCommands.TCP_SET_IP:
                case UnitCommands.teTcpCommands.TCP_SET_NAME:
                case UnitCommands.teTcpCommands.TCP_DISCONNECT:
                case UnitCommands.teTcpCommands.TCP_SET_MANAGER_VERSION:
                case UnitCommands.teTcpCommands.TCP_SET_FOR_BOOTLOADER:
                case UnitCommands.teTcpCommands.TCP_RUN_APPLICATION:
                case UnitCommands.teTcpCommands.TCP_PROGRAM_PIC:
                    NumBytes = 1;
                    break;

                case UnitCommands.teTcpCommands.TCP_GET_VERSION_INFO:
                    NumBytes = (Int16)(NumHeaderBytes + Marshal.SizeOf(typeof(tsTcpVersionInfo)));
                    break;

                case UnitCommands.teTcpCommands.TCP_GET_UNIT_TYPE:
                case UnitCommands.teTcpCommands.TCP_PIC_IS_IN_BL_MODE:
                    // A header plus one payload byte.
                    NumBytes = 9;
                    break;

                case UnitCommands.teTcpCommands.TCP_RESET_PIC:
                    // Zero makes UnitSend return right after writing, without reading.
                    NumBytes = 0;
                    break;


                case UnitCommands.teTcpCommands.TCP_GET_IP:
                    NumBytes = (Int16)(NumHeaderBytes + Marshal.SizeOf(typeof(tsIpInfo)));
                    break;

                case UnitCommands.teTcpCommands.TCP_GET_UNIT_NAME:
                    NumBytes = (Int16)(NumHeaderBytes + 16);
                    break;

                case UnitCommands.teTcpCommands.TCP_READ_PIC_PROGRAM_FLASH:
                case UnitCommands.teTcpCommands.TCP_READ_MAIN_FPGA_FLASH:
                case UnitCommands.teTcpCommands.TCP_READ_GRAPHICS_FPGA_FLASH:
                case UnitCommands.teTcpCommands.TCP_READ_USER_PARAMETERS:
                case UnitCommands.teTcpCommands.TCP_READ_PIC_BL_INSTALLER:
                case UnitCommands.teTcpCommands.TCP_WRITE_PIC_FLASH:
                case UnitCommands.teTcpCommands.TCP_READ_PIC_FLASH:
                    // These block transfers need sizes from the caller. If one gets here, it is
                    // logged and the default of 1 byte is kept.
                    Logger.WriteToLog(" -- Unexpected command in GetNumExpectedResponseBytes(): " + cmd.ToString());
                    break;

                case UnitCommands.teTcpCommands.TCP_GET_BOOTLOAD_VERSION:
                    NumBytes = (Int16)(NumHeaderBytes + Marshal.SizeOf(typeof(tsGetBlVersion)));
                    break;

                default:
                    Logger.WriteToLog(" -- Unexpected command in GetNumExpectedResponseBytes(): " + cmd.ToString());
                    break;
            }
            return NumBytes;
        }
        #endregion
        # region structures
        /// <summary>
        /// Sequential layout with fixed 4-byte arrays makes Marshal.SizeOf report 9 bytes, which
        /// sets the TCP_GET_IP reply size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct tsIpInfo
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] IpAddress;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] IpMask;
            public byte IpFlags;          // bit0 - write 1 to set new IP address.
        };

        /// <summary>
        /// Marshals as a fixed 2-byte array, giving a 10-byte TCP_GET_BOOTLOAD_VERSION reply.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct tsGetBlVersion
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            byte[] Version;
        };
        # endregion
    }
}
