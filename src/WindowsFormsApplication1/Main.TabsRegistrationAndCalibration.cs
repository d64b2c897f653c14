/*
 * Guards tab changes, opens help and web pages, builds a device registration link and resets
 * calibration on a device reached over a serial link. Registration reads two memory areas through
 * Read_MemorydeviceSignatures, turns the bytes into hex text and appends it, with the serial
 * number, to a registration URL. The calibration resets write zero bytes to device memory and
 * resend each request in a retry loop. Every operation that talks to the device first checks that
 * both the USB state and the device state are CONNECTED.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using Lorvatra.Types;
using WindowsFormsApplication.Properties;


namespace WindowsFormsApplication1
{
    public partial class Main : Form
    {
        // Tabs indexed functions 

        private void MainTabindexchanged(object sender, TabControlCancelEventArgs e)
        {



            // While a progress bar is showing, every tab change is cancelled and the tab that owns
            // it stays, so the user cannot leave during a GPS or flash operation; the flash check
            // runs second and wins if both are visible.
            if (progressBarGPS.Visible == true) { tabControl.SelectedIndex = 1; e.Cancel = true; }
            if (progressBarFlash.Visible == true) { tabControl.SelectedIndex = 3; e.Cancel = true; }
        }


        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void help_click(object sender, EventArgs e)
        {
            String helpfile = System.Windows.Forms.Application.StartupPath;
            Help.ShowHelp(textBoxHelp, "file://"+ helpfile + @"\Help.chm");
        }

        private void chk_updates(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String langage;
            // Any language value other than exactly "Francais" falls back to the English download
            // page.
            if (param_user.language == "Francais")
            {
                langage = "www.devicemaker.example/fr/Downloads.php";
            }
            else
            {
                langage = "www.devicemaker.example/en/Downloads.php";
            }

            // The bare address is handed to Process.Start, which opens it through the shell's
            // default handler.
            System.Diagnostics.Process.Start(langage);

        }


        private void Registration_clicked(object sender, EventArgs e)
        {

            // if NS-START.Pro load the serial number
            if ((Communication_State == USB_COMMUNICATION_STATE_MACHINE.CONNECTED) && (NS_Device_Communication_State == LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED))
            {
                // read device signatures 
                String deviceID = Read_MemorydeviceSignatures(155648, 16);
                // Each call gives the bytes read as hex text, or null when the link is down or the
                // retries ran out; null concatenates as empty text in the query string below.
                String deviceType = Read_MemorydeviceSignatures(186368, 16);



                String langage;
                if (param_user.language == "Francais")
                {
                    langage = "www.devicemaker.example/fr/registration.php?device=NS-START.Pro";
                }
                else
                {
                    langage = "www.devicemaker.example/en/registration.php?device=NS-START.Pro";
                }
                // send params to the dedicated client web site :
                langage += "&tys=" + this.NS_Device_Serial_Number;
                // The serial number and both signatures are appended as query parameters after the
                // device parameter already in the base address.
                langage += "&Aa=" + deviceID ;
                langage += "&Bbb=" + deviceType;
                System.Diagnostics.Process.Start(langage);
                return ;

             
                
 

            }
            else
            {
                // Without both connections nothing is read; the user is asked, in French or
                // English, to connect the device.
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                if (param_user.language == "Francais")
                {
                    MessageBox.Show("Veuillez connecter le NS-START.Pro", "", buttons);
                }
                else
                {
                    MessageBox.Show("Please connect the NS-START.Pro", "", buttons);
                }
            }
        
        }


        /// <summary>
        /// Reads number_data_to_read bytes starting at the 24-bit mem_adress and returns them as
        /// uppercase hex with no separators, for example bytes 0x1A 0x2B give "1A2B". Returns null
        /// if either connection state is not CONNECTED.
        /// </summary>
        private String Read_MemorydeviceSignatures(int mem_adress, int number_data_to_read)
        {
  
                if ((Communication_State == USB_COMMUNICATION_STATE_MACHINE.CONNECTED) && (NS_Device_Communication_State == LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED))
                {

                    int Transmission_Length = 19;
                    int Tx_Address = 0;
                    byte[] Buf = new byte[Transmission_Length];
                    Buf[0] = 0x26;
                    Buf[1] = (byte)(Transmission_Length / 256);
                    Buf[2] = (byte)(Transmission_Length);
                    Buf[3] = (byte)(Tx_Address / 256);
                    Buf[4] = (byte)(Tx_Address);

                    Buf[5] = SEND_NOW_TO_CC2500; Buf[6] = 0x00; Buf[7] = 11;
                    // all datas encapsulate
                    Buf[8] = 0x7F;
                    Buf[9] = 0x09;
                    Buf[10] = CC2500_NS_DEVICE_ADDRESS; Buf[11] = READ_MEMORY_ADRESS_FROM;
                    Buf[12] = (byte)(mem_adress >> 16);
                    Buf[13] = (byte)(mem_adress >> 8);
                    Buf[14] = (byte)(mem_adress);
                    Buf[15] = (byte)(number_data_to_read / 256);
                    Buf[16] = (byte)((number_data_to_read) % 256);

                    UInt16 sum_CRC = 0xFFFF;
                    for (int i = 9; i <= 16; i++)
                    {
                        sum_CRC = culCalcCRC(Buf[i], sum_CRC);
                    }
                    Buf[17] = (byte)(sum_CRC >> 8);
                    Buf[18] = (byte)(sum_CRC);
                    // The reply flag is cleared before the request, so an earlier reply cannot be
                    // taken for this one.
                    COM_Port_Received_READ_MEMORY_ADRESS_FROM = false;

                    // Stale bytes in both port buffers are dropped, so the reply read next belongs
                    // to this request.
                    NSCOMport_DiscardInBuffer();
                    NSCOMport_DiscardOutBuffer();
                    // send wireless command
                    Byte[] Read_buffer = Send_Read_Memory_Adress(mem_adress, number_data_to_read, 400);
                   // A zero Rx_Retry after the call is taken as failure, and null is returned
                   // instead of the buffer.
                   if (Rx_Retry == 0) { return null; }
                   NSCOMport_DiscardInBuffer();
                   // BitConverter gives "1A-2B"; removing the dashes leaves plain hex.
                   return BitConverter.ToString(Read_buffer).Replace("-", "");

                      



                }
                return null;
            }


        private void Set_progressBarWP_visible_state(String text)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.

        

            if (this.progressBarWP.InvokeRequired)
            {
                // Calls this same method again on the UI thread through a delegate; Invoke waits
                // until that call has run.
                SetTextCallback d = new SetTextCallback(Set_progressBarWP_visible_state);
                this.Invoke(d, new object[] { text });

            }
            else
            {
                // Only the exact string "true" shows the bar; any other text, including null,
                // hides it.
                if (text == "true")
                {
                    this.progressBarWP.Visible = true;
                }
                else
                {
                    this.progressBarWP.Visible = false;
                }

            }
        }

        //Calibration functions


        private void Click_reset_calib_1_2V_Ref(object sender, EventArgs e)
        {
              
               if ((Communication_State == USB_COMMUNICATION_STATE_MACHINE.CONNECTED) && (NS_Device_Communication_State == LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED))
                {

                    // The two-byte reset value is all zeros; the second element keeps its default
                    // zero.
                    byte[] tx_Reset_Calib_1_2V_Ref = new byte[2];
                    tx_Reset_Calib_1_2V_Ref[0] = 0;

                    int type_request_wirelessly = 1; // Write memory request 
                    // Each write gets its own budget of three for Check_Retry_Counter, and the
                    // acknowledgement flag is cleared first.
                    Rx_Retry = 3;
                    COM_Port_Received_WRITE_MEMORY_ADRESS_FROM = false;
                    bool first_write_done = false;
                    do
                    {
                        NSCOMport_DiscardInBuffer();
                        NSCOMport_DiscardOutBuffer();
                        // The loop resends until Check_Retry_Counter returns true or an
                        // acknowledgement arrives within the 500 wait. Because of short-circuit
                        // evaluation the wait is skipped once the counter returns true, which
                        // leaves first_write_done false.
                        Send_Write_Memory_Adress((0x80000 + 0x28), tx_Reset_Calib_1_2V_Ref, type_request_wirelessly);
                    } while ((Check_Retry_Counter() == false) && ((first_write_done = Wait_For_COM_PORT_RX_WRITE_MEMORY_ADRESS_FROM(500)) == false));
                    // The second address is written only after the first write is acknowledged, so
                    // a failed first write leaves the second location unchanged.
                    if (first_write_done == true)
                    {
                        // This request type is 2, unlike the first write, which uses type 1.
                        type_request_wirelessly = 2; // Write memory request 
                        // The counter and flag are reset so the second write does not inherit
                        // state left by the first loop.
                        Rx_Retry = 3;
                        COM_Port_Received_WRITE_MEMORY_ADRESS_FROM = false;
                        do
                        {
                            NSCOMport_DiscardInBuffer();
                            NSCOMport_DiscardOutBuffer();
                            Send_Write_Memory_Adress((0x80000 + 0x34), tx_Reset_Calib_1_2V_Ref, type_request_wirelessly);
                        } while ((Check_Retry_Counter() == false) && (Wait_For_COM_PORT_RX_WRITE_MEMORY_ADRESS_FROM(500) == false));
                    }

                    // Any late acknowledgement bytes are discarded before control returns to the
                    // UI.
                    NSCOMport_DiscardInBuffer();


                }
        }
        /// <summary>
        /// Single-write version: one zero byte to the first calibration address, with request type
        /// 1 and the same retry loop.
        /// </summary>
        private void Click_reset_calib(object sender, EventArgs e)
            {

                    if ((Communication_State == USB_COMMUNICATION_STATE_MACHINE.CONNECTED) && (NS_Device_Communication_State == LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED))
                    {

                        byte[] tx_Reset_Calib = new byte[1];
                        tx_Reset_Calib[0] = 0;

                        int type_request_wirelessly = 1; // Write memory request 
                        Rx_Retry = 3;
                        COM_Port_Received_WRITE_MEMORY_ADRESS_FROM = false;
                        do
                        {
                            NSCOMport_DiscardInBuffer();
                            NSCOMport_DiscardOutBuffer();
                            Send_Write_Memory_Adress((0x80000 + 0x28), tx_Reset_Calib, type_request_wirelessly);
                        } while ((Check_Retry_Counter() == false) && (Wait_For_COM_PORT_RX_WRITE_MEMORY_ADRESS_FROM(500) == false));

                        // Leftover reply bytes are cleared, so later reads do not see them.
                        NSCOMport_DiscardInBuffer();


                    }
            }

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit Dispose(true); the base
            // class then disposes the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }



}
