/*
 * Drives a serial link to a USB dongle and, through it, a radio-linked device. The DataReceived
 * handler runs on a serial-port thread. It first waits for the dongle's identification text, then
 * splits incoming bytes by a one-byte header and reassembles multi-chunk radio frames into
 * RX_buffer. Replies are reported through shared fields and flags (CRC values, version strings, ID
 * and serial number, memory read/write and page-erase acknowledgements), which the Wait_For_
 * methods poll on the UI thread while pumping messages with DoEvents. Request builders assemble
 * byte frames, the device-addressed ones ending in a 16-bit CRC from culCalcCRC, and pass them to
 * COM_Port_Send. A caller clears the matching flag, sends, then waits; Send_Read_Memory_Adress
 * does this itself, with retries counted in Rx_Retry.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;
using WindowsFormsApplication.Properties;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using System.Net.NetworkInformation;
using System.Security.Policy;
using System.Net.Sockets;
using System.Net.Mail;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Media;


namespace WindowsFormsApplication1
{
    public partial class Main : Form
    {
    	/// <summary>
    	/// Handles each SerialPort data event. Before the link is CONNECTED it treats the input as
    	/// the dongle's reply text. Afterwards it reads one header byte, or reuses the saved one
    	/// for a continuation chunk, and dispatches on it. The flags it sets are read by the
    	/// polling Wait_For_ methods on the UI thread.
    	/// </summary>
    	private void NScomport_DataReceived(object sender,SerialDataReceivedEventArgs e)
  		{
            if (Communication_State != USB_COMMUNICATION_STATE_MACHINE.CONNECTED)
            {
                // All pending text is read as one string and must equal the expected text exactly.
                // Text split over two events, or a null from a failed read, falls to the
                // not-connected branch below.
                if (NSCOMport_ReadExisting() == "NovaBTNSTPRO")
                {
                    if (Communication_State == USB_COMMUNICATION_STATE_MACHINE.CONNECTED)
                        return;
                    Communication_State = USB_COMMUNICATION_STATE_MACHINE.CONNECTED;
                    if (param_user.language == "Francais")
                        Set_Text_labelUSB_connectivity("Connecté");
                    else
                        Set_Text_labelUSB_connectivity("Connected");
                    // The baud rate changes only after the reply is accepted, so the handshake
                    // itself runs at whatever rate the port was opened with.
                    NSCOMport.BaudRate = 57600;
                    timer250ms_active = false;

                    // Invoke moves the image change onto the UI thread, since this handler runs on
                    // the serial-port thread.
                    this.Invoke((MethodInvoker)delegate { pictureBoxdeviceID.Image = Resources.NS_START_Pro; });
                    Set_Picture_Box("true");
                    return;
                }
                // Any other reply marks the link down; the port is closed only when
                // PORT_ALREADY_OPEN is false.
                Communication_State = USB_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED;
                if (!PORT_ALREADY_OPEN)
                    NSCOMport.Close();
                return;
            }
            int header;
            // A nonzero count means the previous chunk ended partway through a radio frame. The
            // new bytes are accepted only if, together with the saved count (which holds the 2
            // length bytes) and the E6 header, they do not go past the declared message length.
            // Otherwise the partial frame is dropped and the input buffer is cleared.
            if (previous_num_data_COMport != 0)
            {
                if (previous_num_data_COMport + NSCOMport.BytesToRead + 1 <= previous_num_data_message)
                {
                    header = previous_header_received;
                }
                else
                {
                    previous_num_data_COMport = 0;
                    previous_num_data_message = 0;
                    NSCOMport_DiscardInBuffer();
                    return;
                }
            }
            else
            {
                try
                {
                    // A fresh frame starts with one header byte. An IOException here resets both
                    // reassembly counts and drops the pending input.
                    header = NSCOMport.ReadByte();
                }
                catch (IOException ex)
                {
                    Console.WriteLine(ex.GetType().Name);
                    previous_num_data_COMport = 0;
                    previous_num_data_message = 0;
                    NSCOMport_DiscardInBuffer();
                    return;
                }
            }
            switch (header)
            {
                case 27:
                    string firmware = NSCOMport_ReadExisting();
                    Dongle_Firmware_version = "Version ";
                    // The reply is read as three ASCII digits; a leading '0' is dropped, so "012"
                    // gives "Version 1.2" and "123" gives "Version 12.3". A short or null reply
                    // is ignored, leaving only "Version ".
                    try
                    {
                        if (firmware[0] == '0')
                            Dongle_Firmware_version += firmware[1].ToString() + "." + firmware[2].ToString();
                        else
                            Dongle_Firmware_version += firmware[0].ToString() + firmware[1].ToString() + "." + firmware[2].ToString();
                    }
                    catch (Exception ex)
                    {
                    }
                    // Once the firmware version is parsed, the boot-loader version is requested;
                    // its reply comes back under GET_SOFT_DONGLE_BOOT_LOADER_VERSION.
                    Get_Dongle_BL_version();
                    break;
                case 75:
                    // Four bytes form a big-endian 32-bit value, so 0x12 0x34 0x56 0x78 gives
                    // 0x12345678. ReadByte waits for each byte until the port's read timeout, and
                    // a timeout is not caught here.
                    CRC_Received_dongle = (uint)NSCOMport.ReadByte() << 24;
                    CRC_Received_dongle |= (uint)NSCOMport.ReadByte() << 16;
                    CRC_Received_dongle |= (uint)NSCOMport.ReadByte() << 8;
                    CRC_Received_dongle |= (uint)NSCOMport.ReadByte();
                    // Polled by Wait_For_COM_PORT_RX_Dongle_CRC_RQ.
                    COM_Port_Received_Dongle_CRC_RQ = true;
                    break;
                case 146:
                    // Only the bytes already buffered are read and thrown away. Bytes arriving
                    // later come in a new event and are read as a new header.
                    int count = NSCOMport.BytesToRead;
                    int[] discarded = new int[count];
                    for (int index = 0; index < count; ++index)
                        discarded[index] = NSCOMport.ReadByte();
                    break;
                case GET_SOFT_DONGLE_BOOT_LOADER_VERSION:
                    // Parsed like the firmware reply above, so "034" gives "Version 3.4".
                    string boot_loader = NSCOMport_ReadExisting();
                    Dongle_BL_version = "Version ";
                    try
                    {
                        if (boot_loader[0] == '0')
                            Dongle_BL_version += boot_loader[1].ToString() + "." + boot_loader[2].ToString();
                        else
                            Dongle_BL_version += boot_loader[0].ToString() + boot_loader[1].ToString() + "." + boot_loader[2].ToString();
                    }
                    catch (Exception ex)
                    {
                    }
                    break;
                case 230:
                    // Any 230 frame also counts as an answer from the device: pairing is flagged
                    // and the device state becomes CONNECTED.
                    PAIRING_REQUEST_REPLIED = true;
                    NS_Device_Communication_State = LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED;
                    timer250ms_active = false;
                    this.Invoke((MethodInvoker)delegate { pictureBoxdeviceID.Image = Resources.NS_START_Pro; });
                    Set_Picture_Box("true");
                    // bytesToRead is the size of this chunk only; previous_num_data_COMport holds
                    // how many bytes earlier chunks already stored.
                    int bytesToRead = NSCOMport.BytesToRead;
                    int offset = 0;
                    // On a continuation, writing resumes right after the saved count: the first
                    // chunk had its header consumed separately, so the frame offsets in RX_buffer
                    // stay aligned.
                    int length = bytesToRead + previous_num_data_COMport + offset;
                    // The end index is capped at 4999, so a chunk that would run past it is cut
                    // short and its extra bytes are left unread in the port.
                    if (length >= 5000)
                        length = 4999;
                    for (int index = previous_num_data_COMport + offset; index < length; ++index)
                    {
                        try
                        {
                            // A byte that fails to read leaves its slot with its old content, and
                            // the loop moves on.
                            RX_buffer[index] = (byte)NSCOMport.ReadByte();
                        }
                        catch (IOException ex)
                        {
                            Console.WriteLine(ex.GetType().Name);
                        }
                    }
                    if (previous_num_data_COMport == 0)
                    {
                        // The first two bytes give the frame length, low byte first. A first chunk
                        // of N bytes is complete when that length equals N + 1; otherwise the
                        // counts and the header are saved and the handler waits for more.
                        int message_length = (RX_buffer[1] << 8) + RX_buffer[0];
                        previous_header_received = header;
                        previous_num_data_COMport = bytesToRead;
                        previous_num_data_message = message_length;
                        // Example: RX_buffer[0]=12 and RX_buffer[1]=0 give 12. An 11-byte chunk
                        // completes the frame, while an 8-byte chunk leaves 8 saved and returns.
                        if (message_length != bytesToRead + 1)
                            return;
                        // A frame that fit in one chunk resets the count, so the RSSI offset below
                        // uses bytesToRead alone.
                        previous_num_data_COMport = 0;
                    }
                    else if (previous_num_data_message != previous_num_data_COMport + bytesToRead + 1)
                    {
                        // A chunk short of the end is kept and the handler waits for the rest.
                        if (previous_num_data_message > previous_num_data_COMport + bytesToRead + 1)
                        {
                            // Example: a declared length of 30 with 12 saved and 10 new gives
                            // 12+10+1=23, so 22 are kept. A following 7-byte chunk makes 22+7+1=30
                            // and completes the frame.
                            previous_num_data_COMport += bytesToRead;
                            return;
                        }
                        // A chunk that overshoots the declared length drops the whole partial
                        // frame.
                        previous_num_data_COMport = 0;
                        previous_num_data_message = 0;
                        NSCOMport_DiscardInBuffer();
                        return;
                    }
                    // The frame is complete, and anything else pending in the input is discarded
                    // before the payload is acted on.
                    NSCOMport_DiscardInBuffer();
                    // RX_buffer[2] holds the command byte, and its payload starts at index 3.
                    switch (RX_buffer[2])
                    {
                        case 99:
                            // Big-endian value from bytes 3 to 6; the flag is polled by the code
                            // waiting for this CRC.
                            CRC_Received_NS_Device = (uint)RX_buffer[3] << 24;
                            CRC_Received_NS_Device |= (uint)RX_buffer[4] << 16;
                            CRC_Received_NS_Device |= (uint)RX_buffer[5] << 8;
                            CRC_Received_NS_Device |= (uint)RX_buffer[6];
                            COM_Port_Received_NS_Device_CRC_RQ = true;
                            break;
                        case 165:
                            // Polled by Wait_For_COM_PORT_RX_GPS_Erase_Page.
                            COM_Port_Received_NS360RC_PAGE_ERASE_RQ = true;
                            break;
                        case READ_MEMORY_ADRESS_FROM:
                            // Polled by Wait_For_COM_PORT_RX_READ_MEMORY_ADRESS_FROM. The payload
                            // stays in RX_buffer for Send_Read_Memory_Adress to copy.
                            COM_Port_Received_READ_MEMORY_ADRESS_FROM = true;
                            break;
                        case 183:
                            // Polled by Wait_For_COM_PORT_RX_WRITE_MEMORY_ADRESS_FROM.
                            COM_Port_Received_WRITE_MEMORY_ADRESS_FROM = true;
                            break;
                        case NS_GET_ID:
                            // Setting SEND_ID stops the ID request that the check after this
                            // switch would otherwise send.
                            SEND_ID = true;
                            NS_Device_Boot_Loader_ID = "";
                            // Bytes 3 to 18 and bytes 19 to 34 are each read as 16 one-byte
                            // characters.
                            for (int index = 3; index < 19; ++index)
                                NS_Device_Boot_Loader_ID += Convert.ToString((char)RX_buffer[index]);
                            NS_Device_ID = "";
                            for (int index = 19; index < 35; ++index)
                                NS_Device_ID += Convert.ToString((char)RX_buffer[index]);
                            // A field holding "null" padded with twelve spaces is replaced by an
                            // update prompt in the user's language.
                            if (NS_Device_ID == "null            ")
                            {
                                if (param_user.language == "Francais")
                                    NS_Device_ID = "Mettre à jour";
                                else
                                    NS_Device_ID = "Please update";
                            }
                            // For such IDs the label shows "NS-START.Pro " followed by characters
                            // 12 to 15, the last four of the 16-character field.
                            if (NS_Device_ID.StartsWith("NS-ST.Pro"))
                            {
                                string device_name = "NS-START.Pro ";
                                device_name += NS_Device_ID[12].ToString();
                                device_name += NS_Device_ID[13].ToString();
                                device_name += NS_Device_ID[14].ToString();
                                device_name += NS_Device_ID[15].ToString();
                                NS_Device_ID = device_name;
                            }
                            Set_Connected_Device_ID_Label4(NS_Device_ID);
                            // The ID reply chains into the serial-number request.
                            Send_Tx_FIFO_NS360RC_GetSerialNumber_Rq();
                            break;
                        case NS360RC_GET_SERIAL_NUMBER_RQ:
                            NS_Device_Serial_Number = "";
                            // Each of the 12 bytes becomes two uppercase hex digits, high nibble
                            // first, so 0x3C gives "3C" and the result is 24 characters. 48 and 65
                            // are the character codes of '0' and 'A'.
                            for (int index = 3; index < 15; ++index)
                            {
                                int high_nibble = RX_buffer[index] / 16;
                                if (high_nibble < 10)
                                    NS_Device_Serial_Number += Convert.ToString((char)(48 + high_nibble));
                                else
                                    NS_Device_Serial_Number += Convert.ToString((char)(65 + high_nibble - 10));
                                int low_nibble = RX_buffer[index] & 0x0F;
                                if (low_nibble < 10)
                                    NS_Device_Serial_Number += Convert.ToString((char)(48 + low_nibble));
                                else
                                    NS_Device_Serial_Number += Convert.ToString((char)(65 + low_nibble - 10));
                            }
                            break;
                        // These commands need nothing beyond the common steps after the switch.
                        case 35:
                            break;
                        case NS360RC_ERASE_FIRMWARE_UPDATE_FLAG_RQ:
                            break;
                        case 228:
                            break;
                    }
                    // Until an ID reply has set SEND_ID, each complete frame sends another ID
                    // request.
                    if (!SEND_ID)
                        Send_Tx_FIFO_NS360RC_GetID();
                    // Read-memory replies skip this step; Send_Read_Memory_Adress sets the RSSI
                    // picture itself after its CRC check.
                    if (RX_buffer[2] != READ_MEMORY_ADRESS_FROM)
                        Set_RSSI_Picture(bytesToRead + previous_num_data_COMport + offset - 2);
                    // Clears the continuation count so the next event starts a new frame.
                    previous_num_data_COMport = 0;
                    break;
                default:
                    // For any other header, the rest of the pending input is read and dropped.
                    NSCOMport_ReadExisting();
                    break;
            }
            // Saved on each pass so that a continuation chunk can reuse it.
            previous_header_received = header;
  		}

    	private void NScomport_ErrorReceived(object sender,SerialErrorReceivedEventArgs e)
  		{
  		}

    	/// <summary>
    	/// Wraps ReadExisting and returns null instead of throwing on any SystemException, such as
    	/// on a closed port. The version parsers catch the exception that indexing a null raises.
    	/// </summary>
    	private string NSCOMport_ReadExisting()
  		{
  		    string str = null;
  		    try
  		    {
  		        str = NSCOMport.ReadExisting();
  		    }
  		    catch (SystemException ex)
  		    {
  		    }
  		    return str;
  		}

    	/// <summary>
    	/// Maps the signal byte at the given index of RX_buffer to one of six bar images.
    	/// </summary>
    	private void Set_RSSI_Picture(int offset)
  		{
    	    // Called from the serial thread, the picture is set on the UI thread.
    	    if (pictureBoxRFsignal.InvokeRequired)
    	    {
    	        this.Invoke(new Action<int>(Set_RSSI_Picture), new object[] { offset });
    	        return;
    	    }
    	    try
    	    {
    	        // An offset outside RX_buffer leaves the picture unchanged.
    	        RSSI_Level = RX_buffer[offset];
    	    }
    	    catch (IndexOutOfRangeException ex)
    	    {
    	        return;
    	    }
    	    // The byte is read as signed two's complement: 200 becomes -56, which is not above -45
    	    // and shows zero bars, while 20 shows four bars.
    	    if (RSSI_Level >= 128)
    	        RSSI_Level -= 256;
    	    if (RSSI_Level > 35)
    	        pictureBoxRFsignal.Image = Resources.RF_5_bars;
    	    else if (RSSI_Level > 10)
    	        pictureBoxRFsignal.Image = Resources.RF_4_bars;
    	    else if (RSSI_Level > 5)
    	        pictureBoxRFsignal.Image = Resources.RF_3_bars;
    	    else if (RSSI_Level > -18)
    	        pictureBoxRFsignal.Image = Resources.RF_2_bars;
    	    else if (RSSI_Level > -45)
    	        pictureBoxRFsignal.Image = Resources.RF_1_bar;
    	    else
    	        pictureBoxRFsignal.Image = Resources.RF_0_bar;
  		}

    	/// <summary>
    	/// Builds a 14-byte request. Byte 5 is SEND_NOW_TO_CC2500, byte 7 counts the 6 bytes that
    	/// follow, and bytes 10 and 11 hold the device address and the command. The last two bytes
    	/// are a CRC over bytes 9 to 11, high byte first. The reply arrives under header 230 with
    	/// this command in RX_buffer[2].
    	/// </summary>
    	private void Send_Tx_FIFO_NS360RC_GetSerialNumber_Rq()
  		{
    	    int length = 14;
    	    int reserved = 0;
    	    byte[] buffer = new byte[14] {0x26, (byte) (length/256), (byte) length, (byte) (reserved/256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 6, 0x7f, 4, CC2500_NS360RC_DEVICE_ADDRESS, NS360RC_GET_SERIAL_NUMBER_RQ, 0, 0};
    	    // The CRC register starts at 0xFFFF and each byte goes through culCalcCRC in order.
    	    ushort crc = 0xFFFF;
    	    for (int index = 9; index <= 11; ++index)
    	        crc = culCalcCRC(buffer[index], crc);
    	    buffer[12] = (byte) (crc >> 8);
    	    buffer[13] = (byte) crc;
    	    COM_Port_Send(buffer, length);
  		}

    	/// <summary>
    	/// Sends a two-byte request to the dongle with a 100 ms write timeout, which stays set on
    	/// the port for later writes. While the link is not CONNECTED, the data handler checks the
    	/// reply against the expected text.
    	/// </summary>
    	private void Send_USB_Dongle_Pairing()
  		{
  		    NSCOMport.WriteTimeout = 100;
  		    COM_Port_Send(new byte[2] {78, 83}, 2);
  		}

        private void Get_Dongle_BL_version()
        {
            // A one-byte request whose reply is parsed under this same header value.
            COM_Port_Send(new byte[1] { GET_SOFT_DONGLE_BOOT_LOADER_VERSION }, 1);
        }

    	/// <summary>
    	/// Same layout as the serial-number request but carrying command 35, whose reply needs only
    	/// the handler's common steps.
    	/// </summary>
    	private void Send_Tx_FIFO_NS360RC_Pairing_Rq()
  		{
    	    int length = 14;
    	    int reserved = 0;
    	    byte[] buffer = new byte[14] {38, (byte) (length/256), (byte) length, (byte) (reserved/256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 6, 127, 4, CC2500_NS360RC_DEVICE_ADDRESS, 35, 0, 0};
    	    ushort crc = 0xFFFF;
    	    for (int index = 9; index <= 11; ++index)
    	        crc = culCalcCRC(buffer[index], crc);
    	    buffer[12] = (byte) (crc >> 8);
    	    buffer[13] = (byte) crc;
    	    COM_Port_Send(buffer, length);
  		}

    	/// <summary>
    	/// Same layout with NS_GET_ID; the reply fills the ID fields and then triggers the
    	/// serial-number request.
    	/// </summary>
    	private void Send_Tx_FIFO_NS360RC_GetID()
  		{
    	    int length = 14;
    	    int reserved = 0;
    	    byte[] buffer = new byte[14] {38, (byte) (length/256), (byte) length, (byte) (reserved/256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 6, 127, 4, CC2500_NS360RC_DEVICE_ADDRESS, NS_GET_ID, 0, 0};
    	    ushort crc = 0xFFFF;
    	    for (int index = 9; index <= 11; ++index)
    	        crc = culCalcCRC(buffer[index], crc);
    	    buffer[12] = (byte) (crc >> 8);
    	    buffer[13] = (byte) crc;
            COM_Port_Send(buffer, length);
  		}

    	/// <summary>
    	/// Builds an 18-byte frame with two 16-bit page numbers, high byte first, at bytes 12 to
    	/// 15, and a CRC over bytes 9 to 15. Pages 3 to 260 give 0x00 0x03 0x01 0x04.
    	/// </summary>
    	private void Send_Tx_FIFO_NS360RC_Erase_Page(int page_num_start, int page_num_end)
  		{
    	    int length = 18;
    	    int reserved = 0;
    	    byte[] buffer = new byte[18] {38, (byte) (length / 256), (byte) length, (byte) (reserved / 256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 10, 127, 6, CC2500_NS360RC_DEVICE_ADDRESS, 165, 0, 0, 0, 0, 0, 0};
    	    buffer[12] = (byte) (page_num_start >> 8);
    	    buffer[13] = (byte) page_num_start;
    	    buffer[14] = (byte) (page_num_end >> 8);
    	    buffer[15] = (byte) page_num_end;
    	    ushort crc = 0xFFFF;
    	    for (int index = 9; index <= 15; ++index)
    	        crc = culCalcCRC(buffer[index], crc);
    	    buffer[16] = (byte) (crc >> 8);
    	    buffer[17] = (byte) crc;
    	    COM_Port_Send(buffer, length);
  		}

    	/// <summary>
    	/// Sends num_data bytes from temp to a 24-bit address: a 17-byte header, the data, then a
    	/// 2-byte CRC. The total is 17 + num_data + 2, so num_data must be at most 4181 to fit the
    	/// 4200-byte buffer, and temp must hold num_data bytes.
    	/// </summary>
    	public static void Send_Write_Memory_Adress(int adress, byte[] temp, int num_data)
  		{
    	    byte[] buffer = new byte[4200];
    	    buffer[0] = 38;
    	    buffer[1] = 0;
    	    buffer[2] = 11;
    	    buffer[3] = 0;
    	    buffer[4] = 0;
    	    buffer[5] = 0;
    	    // For num_data = 100, bytes 6 and 7 become 0 and 111, and bytes 15 and 16 become 0 and
    	    // 109.
    	    buffer[6] = (byte) ((num_data + 11) / 256);
    	    buffer[7] = (byte) ((num_data + 11)%256);
    	    buffer[8] = 127;
    	    // When num_data + 9 exceeds 256, byte 9 takes the device address instead of the low
    	    // byte of that count.
    	    if (num_data + 9 > 256)
    	        buffer[9] = CC2500_NS360RC_DEVICE_ADDRESS;
    	    else
    	        buffer[9] = (byte) ((num_data + 9)%256);
    	    buffer[10] = CC2500_NS360RC_DEVICE_ADDRESS;
    	    buffer[11] = 183;
    	    // The address is sent high byte first, and bits above 23 are dropped.
    	    buffer[12] = (byte) (adress >> 16);
    	    buffer[13] = (byte) (adress >> 8);
    	    buffer[14] = (byte) adress;
    	    buffer[15] = (byte) ((num_data + 9) / 256);
    	    buffer[16] = (byte) ((num_data + 9)%256);
    	    // Both port buffers are emptied before the write, and discard errors are only logged.
    	    NSCOMport_DiscardInBuffer();
    	    NSCOMport_DiscardOutBuffer();
    	    ushort crc = 0xFFFF;
    	    // The same CRC register runs over header bytes 9 to 16 first and then over the data in
    	    // order.
    	    for (int index = 9; index <= 16; ++index)
    	        crc = culCalcCRC(buffer[index], crc);
    	    for (int index = 17; index < 17 + num_data; ++index)
    	        buffer[index] = temp[index - 17];
    	    for (int index = 0; index < num_data; ++index)
    	        crc = culCalcCRC(temp[index], crc);
    	    buffer[17 + num_data] = (byte) (crc >> 8);
    	    buffer[17 + num_data + 1] = (byte) crc;
    	    COM_Port_Send(buffer, 17 + num_data + 2);
  		}
        
        /// <summary>
        /// Reads number_data_to_read bytes from a 24-bit address. It sends a 19-byte request and
        /// waits up to time ms per attempt for the handler to flag a read reply. It then copies the
        /// payload from RX_buffer[4] on, checks the CRC and returns the array.
        /// </summary>
        private byte[] Send_Read_Memory_Adress(int adress, int number_data_to_read, int time)
  		{
    	    byte[] data = new byte[number_data_to_read];
    	    int length = 19;
    	    int reserved = 0;
    	    NSCOMport_DiscardOutBuffer();
    	    byte[] request = new byte[19] {38, (byte) (length / 256), (byte) length, (byte) (reserved / 256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 11, 127, 9, CC2500_NS360RC_DEVICE_ADDRESS, READ_MEMORY_ADRESS_FROM, 0, 0, 0, 0, 0, 0, 0};
    	    request[12] = (byte) (adress >> 16);
    	    request[13] = (byte) (adress >> 8);
    	    request[14] = (byte) adress;
    	    request[15] = (byte) (number_data_to_read / 256);
    	    request[16] = (byte) (number_data_to_read % 256);
    	    ushort crc = 0xFFFF;
    	    for (int index = 9; index <= 16; ++index)
    	        crc = culCalcCRC(request[index], crc);
    	    request[17] = (byte) (crc >> 8);
    	    request[18] = (byte) crc;
    	    // Cleared before the first send so that only a later reply ends the wait.
    	    COM_Port_Received_READ_MEMORY_ADRESS_FROM = false;
    	    bool gave_up = false;
    	    while (true)
    	    {
    	        // Reset to 20 on each outer pass, so a CRC mismatch restarts the retries with a
    	        // full count. Check_Retry_Counter decrements before testing, so one pass sends at
    	        // most 19 times and gives up on the 20th check.
    	        Rx_Retry = 20;
    	        do
    	        {
    	            if (Check_Retry_Counter())
    	            {
    	                gave_up = true;
    	                break;
    	            }
    	            NSCOMport_DiscardInBuffer();
    	            NSCOMport_DiscardOutBuffer();
    	            // A failed port write counts as an attempt: no reply comes and the wait runs
    	            // out.
    	            COM_Port_Send(request, length);
    	        }
    	        while (!Wait_For_COM_PORT_RX_READ_MEMORY_ADRESS_FROM(time));
    	        // On giving up, data holds zeros or the bytes copied on an earlier pass.
    	        if (gave_up)
    	            break;
    	        for (int index = 0; index < number_data_to_read; ++index)
    	            data[index] = RX_buffer[index + 4];
    	        // The register starts with a count byte rebuilt from the request, or 170 for large
    	        // reads, then takes 170, the high count byte, and RX_buffer[2] up to index
    	        // number_data_to_read + 5. For 16 bytes that is 22, 170, 0, then RX_buffer[2..21].
    	        if (number_data_to_read + 7 <= 256)
    	            crc = culCalcCRC((byte)((number_data_to_read + 6)%256), 0xFFFF);
    	        else
    	            crc = culCalcCRC(170, 0xFFFF);
    	        crc = culCalcCRC(170, crc);
    	        crc = culCalcCRC((byte) ((number_data_to_read + 6)/256), crc);
    	        for (int index = 2; index < number_data_to_read + 6; ++index)
    	            crc = culCalcCRC(RX_buffer[index], crc);
    	        // A zero register ends the loop; any other value clears the flag and sends again.
    	        if (crc == 0)
    	            break;
    	        COM_Port_Received_READ_MEMORY_ADRESS_FROM = false;
    	    }
    	    // The RSSI picture is updated from RX_buffer[number_data_to_read + 6] only after a
    	    // passing check.
    	    if (crc == 0)
    	        Set_RSSI_Picture(number_data_to_read + 6);
    	    // Leftover input is cleared before returning.
    	    NSCOMport_DiscardInBuffer();
    	    return data;
  		}

    	public bool Wait_For_COM_PORT_RX_GPS_Erase_Page()
  		{
    	    // Polls for up to 500 ms, pumping messages with DoEvents so the UI stays live. The
    	    // flag is not cleared here, so it must be false before the request is sent or an old
    	    // true returns at once.
    	    DateTime deadline = DateTime.Now.AddMilliseconds(500);
    	    while (!COM_Port_Received_NS360RC_PAGE_ERASE_RQ && DateTime.Now.CompareTo(deadline) < 0)
    	        System.Windows.Forms.Application.DoEvents();
    	    return COM_Port_Received_NS360RC_PAGE_ERASE_RQ;
  		}

    	public bool Wait_For_COM_PORT_RX_WRITE_MEMORY_ADRESS_FROM(int time)
  		{
    	    // Waits up to time ms for the write acknowledgement. While progressBarWP is visible it
    	    // shows the elapsed share: with time 1000 and 250 ms left, it shows 75.
    	    DateTime deadline = DateTime.Now.AddMilliseconds(time);
    	    while (!COM_Port_Received_WRITE_MEMORY_ADRESS_FROM)
    	    {
    	        if (DateTime.Now.CompareTo(deadline) >= 0)
    	            return false;
    	        System.Windows.Forms.Application.DoEvents();
    	        if (progressBarWP.Visible)
    	        {
    	            TimeSpan timeSpan = deadline - DateTime.Now;
    	            double percent = timeSpan.TotalMilliseconds;
    	            percent = percent/time;
    	            percent = percent*100.0;
    	            percent = 100.0 - percent;
    	            // A negative value is clamped to 0 before it reaches the progress bar.
    	            if (percent < 0.0)
    	                percent = 0.0;
    	            progressBarWP.Value = (int)percent;
    	        }
    	    }
            return true;
  		}

    	public static bool Wait_For_COM_PORT_RX_READ_MEMORY_ADRESS_FROM(int time)
  		{
    	    // Returns false once time ms pass without the read flag, which leads
    	    // Send_Read_Memory_Adress to send again.
    	    DateTime deadline = DateTime.Now.AddMilliseconds(time);
    	    while (!COM_Port_Received_READ_MEMORY_ADRESS_FROM)
    	    {
    	        if (DateTime.Now.CompareTo(deadline) >= 0)
    	            return false;
    	        System.Windows.Forms.Application.DoEvents();
    	    }
    	    return true;
  		}

    	private bool Wait_For_COM_PORT_RX_Dongle_CRC_RQ()
  		{
    	    // Same 500 ms polling as the page-erase wait, on the dongle CRC flag.
    	    DateTime deadline = DateTime.Now.AddMilliseconds(500);
    	    while (!COM_Port_Received_Dongle_CRC_RQ && DateTime.Now.CompareTo(deadline) < 0)
    	        System.Windows.Forms.Application.DoEvents();
    	    return COM_Port_Received_Dongle_CRC_RQ;
  		}

    	/// <summary>
    	/// Writes the first num bytes of buf_temp. Any exception is logged by its type name and
    	/// returns false. The senders above ignore the result, so a failed write just produces no
    	/// reply.
    	/// </summary>
    	public static bool COM_Port_Send(byte[] buf_temp,int num)
  		{
  		    try
  		    {
  		        NSCOMport.Write(buf_temp, 0, num);
  		    }
  		    catch (Exception ex)
  		    {
  		        Console.WriteLine(ex.GetType().Name);
  		        return false;
  		    }
  		    return true;
  		}

    	/// <summary>
    	/// Counts Rx_Retry down by one. On reaching 0 it shows the communication error in the
    	/// user's language and returns true; if the counter is already 0 it stays 0 and returns
    	/// true.
    	/// </summary>
    	public static bool Check_Retry_Counter()
  		{
    	    if (Rx_Retry != 0)
    	        --Rx_Retry;
    	    if (Rx_Retry == 0)
    	    {
    	        if (param_user.language == "Francais")
    	            MessageBox.Show("Erreur de communication, rapprocher le produit");
    	        else
    	            MessageBox.Show("Communication error, please put your device closer");

    	        return true;
    	    }
    	    else
    	        return false;
  		}

        /// <summary>
        /// Same countdown as Check_Retry_Counter but shows the loader error text.
        /// </summary>
        public static bool Check_Retry_Counter_FW()
        {
            if (Rx_Retry != 0)
                --Rx_Retry;
            if (Rx_Retry == 0)
            {
                if (param_user.language == "Francais")
                    MessageBox.Show("Erreur 5, merci de nous contacter pour mettre a jour votre loader (vous pouvez toujours revenir au firmware precedant v1.0 dans le fichier zip que vous avez telecharge, retirer/remettre la batterie en place puis refaire la meme procedure avec le fichier image v1.0)");
                else
                    MessageBox.Show("Error 5, please contact us to put your loader up to date (you can still revert to the original firmware v1.0 contained in the zip file you downloaded, just remove/re-insert the battery then redo the same process with the image file V1.0");

                return true;
            }
            else
                return false;
        }
        

    	/// <summary>
    	/// Any exception from the discard is logged by its type name and swallowed.
    	/// </summary>
    	public static void NSCOMport_DiscardInBuffer()
    	{
            try
            {
                NSCOMport.DiscardInBuffer();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.GetType().Name);
            }    
        }

        /// <summary>
        /// Same wrapping as the input-buffer discard, for the output buffer.
        /// </summary>
        public static void NSCOMport_DiscardOutBuffer()
    	{
            try
            {
                NSCOMport.DiscardOutBuffer();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.GetType().Name);
            }
        }

        private void Send_CC2500_Config()
  		{
    	    // Builds a 56-byte frame: an 8-byte header with payload count 48, then the 48 bytes of
    	    // CC2500_Init_Table_MSK_150. The length field is 50, the payload plus 2, and length +
    	    // 6 bytes are sent.
    	    int length = 50;
    	    int reserved = 0;
    	    byte[] buffer = new byte[length + 6];
    	    byte[] header = new byte[8] {38, (byte) (length / 256), (byte) length, (byte) (reserved / 256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 48};
    	    header.CopyTo(buffer, 0);
    	    for (int index = 0; index < 48; ++index)
    	        buffer[8 + index] = CC2500_Init_Table_MSK_150[index];
    	    COM_Port_Send(buffer, length + 6);
  		}

    	private void Send_CC2500_Data(int num_data,byte[] buffer_data)
  		{
    	    // Same layout for num_data bytes from buffer_data, so 10 bytes give a length of 12 and
    	    // send 18 bytes.
    	    int length = num_data + 2;
    	    int reserved = 0;
    	    byte[] buffer = new byte[length + 6];
    	    byte[] header = new byte[8] {38, (byte) (length/256), (byte) length, (byte) (reserved/256), (byte) reserved, SEND_NOW_TO_CC2500, 0, (byte) num_data};
    	    header.CopyTo(buffer, 0);
    	    for (int index = 0; index < num_data; ++index)
    	        buffer[8 + index] = buffer_data[index];
    	    COM_Port_Send(buffer, length + 6);
  		}

    	private void Switch_To_Tx()
    	{
    	    // A frame with a one-byte payload: length 3 and 9 bytes sent. The other one-byte
    	    // frames below differ only in their last byte.
    	    int length = 3;
    	    int reserved = 0;
    	    byte[] buffer = new byte[9] {38, (byte) (length / 256), (byte) length, (byte) (reserved / 256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 1, 53};
    	    COM_Port_Send(buffer, length + 6);
  		}

    	private void Switch_To_Rx()
    	{
    	    int length = 3;
    	    int reserved = 0;
    	    byte[] buffer = new byte[9] {38, (byte) (length/256), (byte) length, (byte) (reserved/256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 1, 52};
    	    COM_Port_Send(buffer, length + 6);
  		}

    	private void Flush_TX_FIFO()
    	{
    	    int length = 3;
    	    int reserved = 0;
    	    byte[] buffer = new byte[9] {38, (byte) (length/256), (byte) length, (byte) (reserved/256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 1, 59};
    	    COM_Port_Send(buffer, length + 6);
  		}

    	private void Flush_RX_FIFO()
    	{
    	    int length = 3;
    	    int reserved = 0;
    	    byte[] buffer = new byte[9] {38, (byte) (length/256), (byte) length, (byte) (reserved/256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 1, 58};
    	    COM_Port_Send(buffer, length + 6);
  		}

    	private void Send_SNOP()
    	{
    	    int length = 3;
    	    int reserved = 0;
    	    byte[] buffer = new byte[9] {38, (byte) (length / 256), (byte) length, (byte) (reserved / 256), (byte) reserved, SEND_NOW_TO_CC2500, 0, 1, 61};
            COM_Port_Send(buffer, length + 6);
  		}

    	/// <summary>
    	/// Runs one byte through a bitwise, most-significant-bit-first 16-bit CRC with CRC16_POLY.
    	/// For each of the 8 bits, if the register's top bit differs from the data's top bit, the
    	/// shifted register is XORed with the polynomial. Callers chain calls, starting from
    	/// 0xFFFF.
    	/// </summary>
    	public static ushort culCalcCRC(byte crcData,ushort crcReg)
  		{
    	    for (byte index = 0; index < 8; ++index)
    	    {
    	        if ((((crcReg & 0x8000) >> 8) ^ (crcData & 0x80)) == 0x80)
    	            crcReg = (ushort) (crcReg << 1 ^ CRC16_POLY);
    	        else
    	            crcReg = (ushort) (crcReg << 1);
    	        crcData = (byte) (crcData << 1);
    	    }
    	    return crcReg;
  		}

    	private void build_crc32_table()
    	{
    	    for (int index = 0; index < 32; ++index)
    	        CRC32_table[index] = 1UL;
  		}

    }
}
