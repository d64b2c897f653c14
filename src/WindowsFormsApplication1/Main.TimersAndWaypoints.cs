/*
 * Runs a serial-port connection state machine and the blinking of the antenna picture from timer
 * callbacks, and moves a ten-row waypoint list between the device's receive buffer, the grid's
 * binding source, the printer and disk files. timer3_evt does work only while timer3_active is
 * set; it clears the flag for its own run and sets it again at the end, so Stop_Timer2 and
 * Start_Timer2 pause and resume it. Whenever it enters a disconnected state it sets
 * timer250ms_active, which makes timer_250ms_event toggle the antenna picture. Loading a file or
 * calling Update_WP clears WPBindingSource and refills it, and every successful load ends with
 * exactly ten rows. Edits made in the grid pass through WPBindingSource_CurrentItemChanged, which
 * folds names to four plain characters and coordinates to hemisphere-letter strings, and restores
 * the last good coordinate when one fails to parse.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using Lorvatra.Types;
using WindowsFormsApplication.Properties;
using System.Runtime.CompilerServices;

namespace WindowsFormsApplication1
{
    public partial class Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// \brief Update the RF available picture during search.
        /// </summary>
        private void timer_250ms_event(Object sender, EventArgs e)
        {
            // Nothing happens until timer3_evt sets timer250ms_active, which it does each time it
            // enters a disconnected state.
            if (timer250ms_active)
            {
                // Visibility is read here but changed only through Set_Picture_BoxAntenna, which
                // takes the strings "true" or "false"; each tick inverts the current state, so two
                // ticks make one blink.
                if (pictureBoxantenna.Visible == false)
                {
                    // call cross thread
                    Set_Picture_BoxAntenna("true");
                }
                else
                {
                    // call cross thread
                    Set_Picture_BoxAntenna("false");
               }
            }
        }

        /// <summary>
        /// \brief Enables or disables the connection state machine timer.
        /// </summary>

        public static void Stop_Timer2()
        {
            // Clearing the flag makes every later timer3_evt call return at once until
            // Start_Timer2 sets it again; a run already in progress sets it again when it
            // finishes.
            timer3_active = false;
        }

        public static void Start_Timer2()
        {
            timer3_active = true;
        }


        /// <summary>
        /// \brief Timer function running the connection state machine: scans the COM ports and sends the pairing requests.
        /// </summary>
        private void timer3_evt(Object sender)
        {
            // The flag also guards against overlap: it is cleared for the duration of the run, so
            // a callback that arrives while a run is in progress returns at once.
            if (timer3_active == false)
                return;
            //
            timer3_active = false;
            StateObjClass stateObj = (StateObjClass)sender;
            //
            switch (Communication_State)
            {
                // Each tick while disconnected tries one port: it counts the port names, advances
                // the index round-robin, opens that port and sends a pairing request, then moves
                // to NOT_CONNECTED_CHECKING_COM_PORT so the next tick closes the port again unless
                // the state has become CONNECTED in between.
                case USB_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED:
                    SEND_ID = false;

                    // call crossthread
                    Set_Picture_Box("false");
                    // call crossthread
                    Set_Picture_BoxAntenna("true");   // antenna flashing RF logo

                    timer250ms_active = true;

                    // With no ports at all, the method leaves the switch here and the antenna
                    // keeps blinking; the next tick counts again.
                    COM_available_array_size = 0;
                    foreach (string s in SerialPort.GetPortNames())
                    {
                        COM_available_array_size++;
                    }
                    if (COM_available_array_size == 0)
                        break;

                    // Starting from 0 with three ports, the index goes 1, 2, 0, 1 and so on. It
                    // wraps to 0 once it reaches the last slot, and the else branch also resets it
                    // to 0 when the port count has shrunk below the stored index.
                    if (index_COM_available_array_size < COM_available_array_size - 1)
                    {
                        index_COM_available_array_size++;
                    }
                    else
                    {
                        index_COM_available_array_size = 0;
                    }
                    try
                    {
                        // GetPortNames is called a second time here, so the list can differ from
                        // the one just counted; an index outside it, or setting PortName while the
                        // port is open (which SerialPort rejects with InvalidOperationException),
                        // lands in the catch below and the state stays NOT_CONNECTED.
                        NSCOMport.PortName = SerialPort.GetPortNames()[index_COM_available_array_size];
                        if (NSCOMport.IsOpen)
                        {
                            // PORT_ALREADY_OPEN records that the port was open before the scan, so
                            // the checking state leaves that port open instead of disposing it.
                            PORT_ALREADY_OPEN = true;
                        }
                        else
                        {
                            try
                            {
                                // A failed open, for example a busy or vanished port, is
                                // swallowed; the IsOpen test below then decides whether a request
                                // goes out.
                                NSCOMport.Open();
                            }
                            catch (Exception ex)
                            {

                            }
                            PORT_ALREADY_OPEN = false;
                        }
                        if (NSCOMport.IsOpen)                // port successfully opened 
                        {
                            // Only a port that is actually open gets a pairing request; the reply
                            // is not read here, and the state change gives it one tick to arrive.
                            Send_USB_Dongle_Pairing();
                            Communication_State = USB_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED_CHECKING_COM_PORT;
                        }
                        break;
                    }
                    catch (Exception ex)
                    {

                    }
                    break;

                // Reaching this case means the state did not become CONNECTED since the request
                // went out, so the scan resumes with the next port on the following tick.
                case USB_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED_CHECKING_COM_PORT:
                    Communication_State = USB_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED;
                    if (PORT_ALREADY_OPEN == false)
                    {
                        if (NSCOMport.IsOpen)
                        {
                            try 
                            {
                                // On SerialPort, Dispose closes the port just as Close does; only
                                // a port that this scan opened is closed.
                                NSCOMport.Dispose();
                            }
                            catch (IOException exc)
                            {
                            }
                        }
                    }
                    break;
                // With the serial link up, the inner switch tracks the remote device. After it, a
                // fresh pairing request goes out on every tick while the port is open, whether or
                // not the device is connected.
                case USB_COMMUNICATION_STATE_MACHINE.CONNECTED:
                    switch (NS_Device_Communication_State)
                    {
                        // While the device is not connected, BlueTooth_Retrial_CNT counts ticks
                        // across calls: ticks one to four only raise it, and on the fifth it
                        // reaches 5, is reset to 0, the port is closed and the outer state returns
                        // to NOT_CONNECTED, so the port scan starts over.
                        case LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED:
                            timer250ms_active = true;

                            SEND_ID = false;

                            // call crossthread
                            Set_Picture_Box("false");
                            BlueTooth_Retrial_CNT++;
                            if (BlueTooth_Retrial_CNT >= 5)
                            {
                                BlueTooth_Retrial_CNT = 0;
                                try
                                {
                                    // The port is closed here and once more further down, each
                                    // inside its own catch; only the exception type name is
                                    // written to the console.
                                    NSCOMport.Close();
                                }
                                catch (System.IO.IOException exc)
                                {
                                    Console.WriteLine(exc.GetType().Name);
                                }
                                Communication_State = USB_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED;

                                // Any language value other than "Francais" gives the English label
                                // text.
                                if (param_user.language == "Francais")
                                    Set_Text_labelUSB_connectivity("Déconnecté");      //disconnected
                                else
                                    Set_Text_labelUSB_connectivity("Disconnected");      //disconnected

                                // call cross thread
                                Set_Picture_Box("false");

                                Set_Picture_BoxAntenna("true");   // antenna flashing RF logo

                                timer250ms_active = true;

                                // The device label and both progress bars are reset so the screen
                                // no longer shows a connected device.
                                Set_Connected_Device_ID_Label4("Disconnected");
                                Set_ProgressBarGPSVisible("false");
                                Set_progressBarWP_visible_state("false");

                                try
                                {
                                    NSCOMport.Close();
                                }
                                catch (Exception e)
                                {
                                }
                                break;
                            }
                            break;

                        case LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED:
                            // PAIRING_REQUEST_REPLIED is cleared at the end of every CONNECTED
                            // tick, so it is true here only if a reply came in since the last
                            // request. Four ticks in a row without a reply drop both state
                            // machines back to NOT_CONNECTED; a reply starts the count again.
                            if (PAIRING_REQUEST_REPLIED == true)
                                PAIRING_REQUEST_Retry = 0;
                            if (PAIRING_REQUEST_REPLIED == false)
                            {
                                PAIRING_REQUEST_Retry++;
                                if (PAIRING_REQUEST_Retry >= 4)
                                {
                                    // Both state machines are reset together in this branch, so
                                    // the port scan resumes directly on the next tick.
                                    NS_Device_Communication_State = LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED;

                                    // The image is set on the UI thread, as the Set_* helpers
                                    // used elsewhere in this method do.
                                    this.Invoke((MethodInvoker)delegate { pictureBoxRFsignal.Image = WindowsFormsApplication.Properties.Resources.RF_0_bar; });

                                    SEND_ID = false;
                                    //  call cross thread
                                    Set_Connected_Device_ID_Label4("Disconnected");
                                    // Both retry counters are zeroed, so a later reconnection
                                    // starts counting from zero.
                                    PAIRING_REQUEST_Retry = 0;
                                    BlueTooth_Retrial_CNT = 0;

                                    Communication_State = USB_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED;

                                    if (param_user.language == "Francais")
                                        Set_Text_labelUSB_connectivity("Déconnecté");      //disconnected
                                    else
                                        Set_Text_labelUSB_connectivity("Disconnected");      //disconnected

                                    // call cross thread
                                    Set_Picture_Box("false");

                                    Set_Picture_BoxAntenna("true");   // antenna flashing RF logo

                                    timer250ms_active = true;

                                    Set_Connected_Device_ID_Label4("Disconnected");
                                    Set_ProgressBarGPSVisible("false");
                                    Set_progressBarWP_visible_state("false");
                                    try
                                    {

                                        NSCOMport.Dispose();

                                    }
                                    catch (System.IO.IOException exc)
                                    {
                                    }
                                }
                            }
                            break;
                    }
                    PAIRING_REQUEST_REPLIED = false;
                    // This runs even right after a disconnect in the branch above; the IsOpen test
                    // keeps a request from going to a closed or disposed port.
                    if (NSCOMport.IsOpen)
                        Send_Tx_FIFO_NS360RC_Pairing_Rq();
                    break;
            }
            // Re-enabling here lets the next callback run; an exception that escapes the switch
            // skips this line, leaving timer3_active false and the state machine paused until
            // Start_Timer2 is called.
            timer3_active = true;
        }

        /// <summary>
        /// \brief This function perform the printing of the waypoint information
        /// </summary>

        private void Print_waypoints(object sender, EventArgs e)
        {
            // An empty list prints nothing and shows no dialog.
            if (WPBindingSource.Count == 0)
                return;
            printDialogwp.AllowSomePages = true;
            printDialogwp.ShowHelp = true;
            printDialogwp.Document = wpprint;
            // The handler of an earlier print is removed first, so the page is drawn once.
            this.wpprint.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(document_wp);
            this.wpprint.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(document_wp);
            
            // Print raises PrintPage once per page; document_wp never sets HasMorePages, so all
            // waypoints are drawn on a single page.
            if (printDialogwp.ShowDialog() == DialogResult.OK)
            {
                wpprint.Print();
            }
        }

        /// <summary>
        /// \brief This function perform the creation of the print information with a proper format.
        /// </summary>
        private void document_wp(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // chn starts as null; concatenating null with a string gives the string, so the first
            // row needs no special case.
            string chn = null;
            foreach (Waypoint w in WPBindingSource) 
            {
                // Each printed row is number, name, longitude, then latitude, separated by runs of
                // spaces; the .way file writes latitude before longitude instead.
                chn = chn + w.Wp_number + "   " + w.Wp_Name + "    " + w.Wp_Longitude + "   " + w.Wp_Latitude + "\r\n";
            }
            // The font is created for each page and disposed after drawing; the text starts 10
            // units in from the top-left of the page.
            System.Drawing.Font printFont = new System.Drawing.Font("Microsoft Sans Serif", 12, System.Drawing.FontStyle.Regular);
            e.Graphics.DrawString(chn, printFont, System.Drawing.Brushes.Black, 10, 10);
            printFont.Dispose();
        }

        /// <summary>
        /// \brief This function write a waypoint file from application.
        /// </summary>
        private void buttonWPsavetofile(object sender, EventArgs e)
        {
            Stream myStream;      //stream used to write
            // An empty list writes no file and shows no dialog.
            if (WPBindingSource.Count == 0)
                return;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // last_filter_index is shared with the open dialog, which offers four types; only
            // three exist here, so 0 or anything above 3 becomes 1, for example 4 after loading a
            // fixed-width .wp file.
            if (last_filter_index == 0)
                last_filter_index = 1;
            if (last_filter_index > 3)
                last_filter_index = 1;
            saveFileDialog1.FilterIndex = System.Convert.ToInt32(last_filter_index);
            // FilterIndex is 1-based, matching the case labels 1 to 3 below.
            saveFileDialog1.Filter = "LORVATRA Waypoint file (*.way)|*.way| GPX interchange file (*.gpx)|*.gpx| Google Earth (*.kml)|*.kml";
            saveFileDialog1.Title = "Save your waypoint data";
            // The dialog result is not checked; after a cancel FileName is still empty, which the
            // next test catches.
            saveFileDialog1.ShowDialog();

            if (saveFileDialog1.FileName != "")
            {
                // OpenFile on a SaveFileDialog creates the chosen file, or truncates an existing
                // one, before anything is written.
                if ((myStream = saveFileDialog1.OpenFile()) != null)
                {
                    // The chosen type is remembered, so the next open or save dialog starts on it.
                    last_filter_index = (uint)(saveFileDialog1.FilterIndex);
                    StreamWriter file = new StreamWriter(myStream);
                    switch (saveFileDialog1.FilterIndex)
                    {
                        case 1:
                            // .way
                            foreach (Waypoint w in WPBindingSource)
                            {
                                // A .way row is "number name latitude longitude" with single
                                // spaces and decimal-degree coordinates; a coordinate that fails
                                // to convert is null and is written as an empty field. The reader
                                // splits on the last two spaces, so a name may contain spaces but
                                // a coordinate may not.
                                file.WriteLine(w.Wp_number + " " + w.Wp_Name + " " + Wp_Convertlatitudetodegdecimal(w.Wp_Latitude) + " " + Wp_Convertlongitudetodegdecimal(w.Wp_Longitude));
                            }
                            break;

                        case 2:
                            // GPX_template rows 0 to 4 form the header and row 5 closes the
                            // document; the waypoint lines go between them.
                            for (int i=0;i<5;i++)
                                file.WriteLine(GPX_template[i]);
                            foreach (Waypoint w in WPBindingSource)
                            {
                                float? latdeg = GPXConvertStringLatitudetoDoubleDegDecimal(w.Wp_Latitude);
                                float? longdeg = GPXConvertStringLongitudetoDoubleDegDecimal(w.Wp_Longitude);
                                // A coordinate that cannot be converted is written as 0 instead of
                                // being left out.
                                if (latdeg == null)
                                    latdeg = 0;
                                if (longdeg == null)
                                    longdeg = 0;
                                string chn = "";
                                string val = "";
                                val = latdeg.ToString();
                                chn = "<wpt lat=\"" + val;
                                // Whole numbers get ".000000" appended so the attribute always
                                // carries a decimal part: 45 becomes "45.000000", while 45.5 stays
                                // "45.5" with no padding.
                                if (Math.Truncate((double)latdeg) == latdeg)
                                    chn = chn + ".000000";
                                val = longdeg.ToString();
                                chn = chn + "\" lon=\"" + val;
                                if (Math.Truncate((double)longdeg) == longdeg)
                                    chn = chn + ".000000";
                                // Each waypoint is written as one line with a fixed sym value.
                                chn = chn + "\"><name>" +w.Wp_Name + "</name><sym>0000</sym></wpt>";
                                file.WriteLine(chn);
                            }
                            file.WriteLine(GPX_template[5]);
                            break;
                        case 3:

                            // The first three template rows open the KML document; further rows
                            // wrap each placemark around the name and coordinates written here,
                            // and rows 9 and 10 close it.
                            for (int i = 0; i < 3; i++)
                                file.WriteLine(KML_template_2[i]);
                            foreach (Waypoint w in WPBindingSource)
                            {
                                float? latdeg = GPXConvertStringLatitudetoDoubleDegDecimal(w.Wp_Latitude);
                                float? longdeg = GPXConvertStringLongitudetoDoubleDegDecimal(w.Wp_Longitude);
                                if (latdeg == null)
                                    latdeg = 0;
                                if (longdeg == null)
                                    longdeg = 0;
                                string vallatdeg = "";
                                vallatdeg = latdeg.ToString();
                                if (Math.Truncate((double)latdeg) == latdeg)
                                    vallatdeg = vallatdeg + ".000000";
                                string vallongdeg = "";
                                vallongdeg = longdeg.ToString();
                                if (Math.Truncate((double)longdeg) == longdeg)
                                    vallongdeg = vallongdeg + ".000000";
                                file.WriteLine(KML_template_2[3]);
                                file.WriteLine("<name>" + w.Wp_Name + "</name>");
                                file.WriteLine(KML_template_2[5]);
                                // KML lists longitude, then latitude, then altitude, so the order
                                // is swapped relative to the GPX attributes; altitude is written
                                // as 0.
                                file.WriteLine("<coordinates>" + vallongdeg + "," + vallatdeg + ",0</coordinates>");
                                file.WriteLine(KML_template_2[7]);
                                file.WriteLine(KML_template_2[8]);
                            }
                            file.WriteLine(KML_template_2[9]);
                            file.WriteLine(KML_template_2[10]);
                            break;
                    }
                    // Closing the writer flushes its buffered lines to the file.
                    file.Close();
                    myStream.Close();
                }
            }
        }

        /// <summary>
        /// \brief This function read a waypoint file on disk.
        /// </summary>
        private void buttonWPopenfile(object sender, EventArgs e)
        {

            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Multiselect = false;
            // Values 1 to 4 are kept here because the open dialog has four types; anything else
            // becomes 1.
            if (last_filter_index == 0)
                last_filter_index = 1;
            else if (last_filter_index > 4)
                last_filter_index = 1;
            openFileDialog1.FilterIndex = System.Convert.ToInt32(last_filter_index);
            // Index 4 selects a fixed-width .wp format, which this form reads but the save handler
            // does not write.
            openFileDialog1.Filter = "Lorvatra waypoint files (*.way)|*.way| GPX interchange file(*.gpx)|*.gpx| Google Earth (*.kml)|*.kml| Adrena (*.wp)|*.wp";
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Every step of parsing is inside this try, so an exception from a short or
                    // malformed line is caught below and reported, and the ten-row padding is
                    // skipped.
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        last_filter_index = (uint)(openFileDialog1.FilterIndex);
                        StreamReader file = new StreamReader(myStream);
                        //fill info to list
                        WPBindingSource.Clear();
                        if (openFileDialog1.FilterIndex == 1)
                        {
                            string channel;
                            short cnt = 0;
                            while ((channel = file.ReadLine()) != null)
                            {
                                Waypoint wp = new Waypoint();
                                // The number stored in the file is discarded; rows are numbered by
                                // line count starting at 0.
                                wp.Wp_number = cnt;
                                int index;
                                // Fields are taken from the right: text after the last space is
                                // the longitude, text after the next-to-last space is the
                                // latitude, and what remains after the first space is the name.
                                // For example, "3 CAMP 45.5 6.25" gives name CAMP, latitude 45.5
                                // and longitude 6.25. A line with only one space makes the second
                                // LastIndexOf return -1, and Remove(-1) throws.
                                index = channel.LastIndexOf(' ', channel.Length - 1);
                                char[] long_val = new char[channel.Length - index - 1];
                                channel.CopyTo(index + 1, long_val, 0, channel.Length - 1 - index);
                                channel = channel.Remove(index);
                                index = channel.LastIndexOf(' ', channel.Length - 1);
                                char[] lat_val = new char[channel.Length - index - 1];
                                channel.CopyTo(index + 1, lat_val, 0, channel.Length - 1 - index);
                                channel = channel.Remove(index);
                                int ind_number = channel.IndexOf(' ', 0);
                                string str = "";
                                double val;
                                int ind_name;
                                for (ind_name = ind_number + 1; ind_name < channel.Length; ind_name++)
                                    str = str + channel[ind_name];
                                wp.Wp_Name = str;
                                str = "";

                                for (index = 0; index < lat_val.Length; index++)
                                    str = str + lat_val[index];
                                // TryParse sets val to 0 on failure, so an unreadable coordinate
                                // loads as zero and reading goes on.
                                double.TryParse(str, out val);
                                wp.Wp_Latitude = Wp_Convertfloatlatitudetostring(val);

                                str = "";
                                for (index = 0; index < long_val.Length; index++)
                                    str = str + long_val[index];
                                double.TryParse(str, out val);
                                wp.Wp_Longitude = Wp_Convertfloatlongitudetostring(val);

                                WPBindingSource.Add(wp);
                                cnt++;
                            }
                        }
                        else if (openFileDialog1.FilterIndex == 2)
                        {
                            string channel;
                            int index_start = 0;
                            short cnt = 0;
                            // The whole file is read into one string and scanned with IndexOf as
                            // plain text, not parsed as XML, so lat and lon are found in either
                            // order.
                            channel = file.ReadToEnd();
                            // With no "<wpt" the message is shown and the loop below never runs,
                            // so the list ends as ten blank rows.
                            if (channel.IndexOf("<wpt", index_start) == -1)
                            {
                                if (param_user.language == "Francais")
                                    MessageBox.Show("Aucune données");		    // no data
                                else
                                    MessageBox.Show("No data");		    // no data
                            }
                            while (channel.IndexOf("<wpt", index_start) != -1)
                            {
                                // index_start moves one past the "<wpt" just found, so the next
                                // search finds the following waypoint; each field search starts
                                // there and is rejected if it lands at or beyond that waypoint's
                                // closing tag.
                                index_start = 1 + channel.IndexOf("<wpt", index_start);
                                int index_end = channel.IndexOf("</wpt", index_start);
                                if (index_end == -1)
                                    break;
                                // The offset 5 is the length of lon= plus the opening quote, and
                                // the value runs to the next quote. A field found past the closing
                                // tag stops the whole read, not just that waypoint.
                                int index_val_start_long = 5 + channel.IndexOf("lon=", index_start);
                                if (index_val_start_long >= index_end)
                                    break;
                                int index_val_end_long = channel.IndexOf("\"", index_val_start_long) - index_val_start_long;
                                char[] long_val = new char[index_val_end_long];
                                channel.CopyTo(index_val_start_long, long_val, 0, index_val_end_long);

                                int index_val_start_lat = 5 + channel.IndexOf("lat=", index_start);
                                if (index_val_start_lat >= index_end)
                                    break;
                                int index_val_end_lat = channel.IndexOf("\"", index_val_start_lat) - index_val_start_lat;
                                char[] lat_val = new char[index_val_end_lat];
                                channel.CopyTo(index_val_start_lat, lat_val, 0, index_val_end_lat);

                                // The offset 6 is the length of "<name>". The name runs to the
                                // next '<' and is capped at 16 characters before leading spaces
                                // are dropped.
                                int index_val_start_name = 6 + channel.IndexOf("<name>", index_start);
                                if (index_val_start_name >= index_end)
                                    break;
                                int index_val_end_name = channel.IndexOf("<", index_val_start_name) - index_val_start_name;
                                if (index_val_end_name > 16)
                                    index_val_end_name = 16;
                                int off = 0;
                                // Up to two leading spaces are skipped, and the copy is shortened
                                // by as many, so it stops before the '<' that follows.
                                if (channel[index_val_start_name] == ' ')
                                {
                                    off = 1;
                                    if (channel[index_val_start_name + 1] == ' ')
                                        off = 2;
                                }
                                char[] name_val = new char[index_val_end_name - off];
                                channel.CopyTo(index_val_start_name + off, name_val, 0, index_val_end_name - off);

                                Waypoint wp = new Waypoint();
                                wp.Wp_number = cnt;

                                string str = "";
                                // Only the first four characters are kept, the same limit the grid
                                // handler enforces.
                                for (int i = 0; i < name_val.Length && i < 4; i++)
                                {
                                    str = str + name_val[i];
                                }
                                wp.Wp_Name = str;
                                str = "";
                                for (int i = 0; i < lat_val.Length; i++)
                                {
                                    str = str + lat_val[i];
                                }
                                double val;
                                double.TryParse(str, out val);
                                // Decimal degrees are scaled to millionths and truncated toward
                                // zero before conversion, for example 45.1234567 becomes 45123456.
                                wp.Wp_Latitude = GPXConvertdegdecimaltolatitudeMinDecimal((int)(val * 1000000));
                                str = "";
                                for (int i = 0; i < long_val.Length; i++)
                                {
                                    str = str + long_val[i];
                                }
                                double.TryParse(str, out val);
                                wp.Wp_Longitude = GPXConvertdegdecimaltolongitudeMinDecimal((int)(val * 1000000));
                                WPBindingSource.Add(wp);
                                cnt++;
                                // Reading stops after ten waypoints; the other formats have no
                                // such stop, so their extra rows are removed by the trim below.
                                if (WPBindingSource.Count >= 10)
                                    break;
                            }
                        }
                        else if (openFileDialog1.FilterIndex == 3)
                        {
                            string channel;
                            int index_start = 0;
                            short cnt = 0;
                            channel = file.ReadToEnd();
                            // As with GPX, a file without placemarks shows the message and loads
                            // ten blank rows.
                            if (channel.IndexOf("<Placemark>", index_start) == -1)
                            {
                                if (param_user.language == "Francais")
                                    MessageBox.Show("Aucune données");		    // no data
                                else
                                    MessageBox.Show("No data");		    // no data
                            }
                            while (channel.IndexOf("<Placemark>", index_start) != -1)
                            {
                                index_start = 1 + channel.IndexOf("<Placemark>", index_start);
                                int index_end = channel.IndexOf("</Placemark>", index_start);
                                if (index_end == -1)
                                    break;

                                // The name is kept up to 16 characters here, unlike the four kept
                                // on the GPX path; its length then depends on the grid handler
                                // once the row is edited.
                                int index_val_start_name = 6 + channel.IndexOf("<name>", index_start);
                                if (index_val_start_name >= index_end)
                                    break;
                                int index_val_end_name = channel.IndexOf("<", index_val_start_name) - index_val_start_name;
                                if (index_val_end_name > 16)
                                    index_val_end_name = 16;
                                char[] name_val = new char[index_val_end_name];
                                channel.CopyTo(index_val_start_name, name_val, 0, index_val_end_name);

                                // The offset 13 skips "<coordinates>". Longitude runs to the first
                                // comma and latitude to the next comma or, without an altitude
                                // field, to the closing tag.
                                int index_val_start_long = 13 + channel.IndexOf("<coordinates>", index_start);
                                if (index_val_start_long >= index_end)
                                    break;
                                int index_val_end_long = channel.IndexOf(",", index_val_start_long) - index_val_start_long;
                                char[] long_val = new char[index_val_end_long];
                                channel.CopyTo(index_val_start_long, long_val, 0, index_val_end_long);

                                int index_val_start_lat = channel.IndexOf(",", index_val_start_long) + 1;
                                if (index_val_start_lat >= index_end)
                                    break;
                                // For example, "<coordinates>6.25,45.5,0</coordinates>" gives
                                // longitude 6.25 and latitude 45.5.
                                int index_val_end_lat = channel.IndexOfAny(new char[] { ',', '<' }, index_val_start_lat) - index_val_start_lat;
                                char[] lat_val = new char[index_val_end_lat];
                                channel.CopyTo(index_val_start_lat, lat_val, 0, index_val_end_lat);

                                Waypoint wp = new Waypoint();
                                wp.Wp_number = cnt;

                                string str = "";
                                for (int i = 0; i < name_val.Length; i++)
                                {
                                    str = str + name_val[i];
                                }
                                wp.Wp_Name = str;
                                str = "";
                                for (int i = 0; i < lat_val.Length; i++)
                                {
                                    str = str + lat_val[i];
                                }
                                double val;
                                double.TryParse(str, out val);
                                wp.Wp_Latitude = GPXConvertdegdecimaltolatitudeMinDecimal((int)(val * 1000000));
                                str = "";
                                for (int i = 0; i < long_val.Length; i++)
                                {
                                    str = str + long_val[i];
                                }
                                double.TryParse(str, out val);
                                wp.Wp_Longitude = GPXConvertdegdecimaltolongitudeMinDecimal((int)(val * 1000000));
                                WPBindingSource.Add(wp);
                                cnt++;
                            }
                        }
                        else if (openFileDialog1.FilterIndex == 4)
                        {
                            string channel;
                            short cnt = 0;
                            // The first line is a header and is not parsed; an empty file loads
                            // nothing and is padded to ten below.
                            channel = file.ReadLine();      // first line is skipped
                            while ((channel = file.ReadLine()) != null)
                            {
                                int length = 9;
                                char[] long_val = new char[length];
                                // The record is fixed-width: latitude text in columns 0 to 7 with
                                // the hemisphere in column 9, longitude (9 characters) from
                                // column 11, its hemisphere at column 21, and the name from column
                                // 23 up to column 26. A shorter line throws and the
                                // catch reports it.
                                channel.CopyTo(11, long_val, 0, length);
                                length = 8;
                                char[] lat_val = new char[length];
                                channel.CopyTo(0, lat_val, 0, length);
                                Waypoint wp = new Waypoint();
                                wp.Wp_number = cnt;
                                string str = "";

                                double val; double deg;
                                for (int i = 0; i < 8; i++)
                                {
                                    str = str + lat_val[i];
                                }
                                if (!double.TryParse(str, out val))
                                {
                                    // A parse failure shows "Error" and parsing continues with val
                                    // at 0, so the coordinate loads as zero.
                                    System.Windows.Forms.MessageBox.Show("Error");
                                }
                                // The field is read as degrees and minutes packed together:
                                // dividing by 100 splits them, and the fractional part times
                                // 100/60 turns minutes into degrees. For example, 4530.00 gives
                                // 45.30, then degrees 45 and minutes 0.30, which becomes 0.5, so
                                // 45.5.
                                val /= 100;
                                deg = Math.Truncate(val);
                                val = val - deg;
                                val = val * 100 / 60;
                                deg = deg + val;
                                // Only an 'S' in column 9 makes the latitude negative; any other
                                // character leaves it north. Likewise, only 'W' in column 21 makes
                                // the longitude negative.
                                if (channel[9] == 'S')
                                    deg = 0 - deg;
                                wp.Wp_Latitude = GPXConvertdegdecimaltolatitudeMinDecimal((int)(deg * 1000000));
                                str = "";
                                for (int i = 0; i < 9; i++)
                                {
                                    str = str + long_val[i];
                                }
                                if (!double.TryParse(str, out val))
                                {
                                    System.Windows.Forms.MessageBox.Show("Error");
                                }
                                val /= 100;
                                deg = Math.Truncate(val);
                                val = val - deg;
                                val = val * 100 / 60;
                                deg = deg + val;
                                if (channel[21] == 'W')
                                    deg = 0 - deg;
                                wp.Wp_Longitude = GPXConvertdegdecimaltolongitudeMinDecimal((int)(deg * 1000000));
                                str = "";
                                for (int i = 23; i < 27; i++)
                                {
                                    str = str + channel[i];
                                }
                                wp.Wp_Name = str;
                                WPBindingSource.Add(wp);
                                cnt++;
                            }
                        }
                        // Every successful load ends with exactly ten rows: short lists get blank
                        // waypoints numbered on from the last one, so three loaded rows are
                        // followed by numbers 3 to 9.
                        if (WPBindingSource.Count < 10)
                        {
                            do
                            {
                                Waypoint wp = new Waypoint();
                                wp.Wp_number = (short)WPBindingSource.Count;
                                WPBindingSource.Add(wp);
                            } while (WPBindingSource.Count != 10);
                        }
                        // Longer lists lose every row from index 10 on, so only the first ten
                        // entries of the file are kept.
                        if (WPBindingSource.Count > 10)
                        {
                            do
                            {
                                WPBindingSource.RemoveAt(10);
                            } while (WPBindingSource.Count != 10);
                        }
                        file.Close();
                    }
                }
                catch (Exception ex)
                {
                    // The stream is closed here only on failure; on success, closing the reader
                    // also closes the stream.
                    if (myStream != null)
                        myStream.Close();
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }

        private void WPBindingSource_CurrentItemChanged(Object sender, EventArgs e)
        {
            if (Updating_WP_List == true)		// we should not investigate while updating variable called by above event
                return;
            // The current row is normalised in place after each change: accented letters in the
            // name become plain ones, missing coordinates get zero defaults, and sign characters
            // become hemisphere letters.
            if (WPBindingSource.Current is Waypoint)
            {
                if ((WPBindingSource.Current as Waypoint).Wp_Name == null)
                    (WPBindingSource.Current as Waypoint).Wp_Name = "";
                (WPBindingSource.Current as Waypoint).Wp_Name = (WPBindingSource.Current as Waypoint).Wp_Name.Replace('é', 'e');
                (WPBindingSource.Current as Waypoint).Wp_Name = (WPBindingSource.Current as Waypoint).Wp_Name.Replace('è', 'e');
                (WPBindingSource.Current as Waypoint).Wp_Name = (WPBindingSource.Current as Waypoint).Wp_Name.Replace('ô', 'o');
                (WPBindingSource.Current as Waypoint).Wp_Name = (WPBindingSource.Current as Waypoint).Wp_Name.Replace('ù', 'u');
                (WPBindingSource.Current as Waypoint).Wp_Name = (WPBindingSource.Current as Waypoint).Wp_Name.Replace('ò', 'o');
                (WPBindingSource.Current as Waypoint).Wp_Name = (WPBindingSource.Current as Waypoint).Wp_Name.Replace('à', 'a');
                (WPBindingSource.Current as Waypoint).Wp_Name = (WPBindingSource.Current as Waypoint).Wp_Name.Replace('ê', 'e');
                (WPBindingSource.Current as Waypoint).Wp_Name = (WPBindingSource.Current as Waypoint).Wp_Name.Replace('ú', 'u');
                (WPBindingSource.Current as Waypoint).Wp_Name = (WPBindingSource.Current as Waypoint).Wp_Name.Replace('ç', 'c');

                if ((WPBindingSource.Current as Waypoint).Wp_Latitude == null)
                    (WPBindingSource.Current as Waypoint).Wp_Latitude = "N00°00.000'";
                if ((WPBindingSource.Current as Waypoint).Wp_Longitude == null)
                    (WPBindingSource.Current as Waypoint).Wp_Longitude = "E000°00.000'";

                // Accents are folded before this cut, so the four characters kept are already
                // plain.
                if ((WPBindingSource.Current as Waypoint).Wp_Name.Length.CompareTo(4) > 0)
                {
                    (WPBindingSource.Current as Waypoint).Wp_Name = (WPBindingSource.Current as Waypoint).Wp_Name.Remove(4);
                }
                (WPBindingSource.Current as Waypoint).Wp_Latitude = (WPBindingSource.Current as Waypoint).Wp_Latitude.Replace('n', 'N');
                (WPBindingSource.Current as Waypoint).Wp_Latitude = (WPBindingSource.Current as Waypoint).Wp_Latitude.Replace('+', 'N');
                (WPBindingSource.Current as Waypoint).Wp_Latitude = (WPBindingSource.Current as Waypoint).Wp_Latitude.Replace('s', 'S');
                (WPBindingSource.Current as Waypoint).Wp_Latitude = (WPBindingSource.Current as Waypoint).Wp_Latitude.Replace('-', 'S');
                (WPBindingSource.Current as Waypoint).Wp_Longitude = (WPBindingSource.Current as Waypoint).Wp_Longitude.Replace('e', 'E');
                (WPBindingSource.Current as Waypoint).Wp_Longitude = (WPBindingSource.Current as Waypoint).Wp_Longitude.Replace('+', 'E');
                (WPBindingSource.Current as Waypoint).Wp_Longitude = (WPBindingSource.Current as Waypoint).Wp_Longitude.Replace('w', 'W');
                (WPBindingSource.Current as Waypoint).Wp_Longitude = (WPBindingSource.Current as Waypoint).Wp_Longitude.Replace('o', 'O');

                if (param_user.language == "Francais")     // gui linguistic french option
                    (WPBindingSource.Current as Waypoint).Wp_Longitude = (WPBindingSource.Current as Waypoint).Wp_Longitude.Replace('-', 'O');
                else
                    (WPBindingSource.Current as Waypoint).Wp_Longitude = (WPBindingSource.Current as Waypoint).Wp_Longitude.Replace('-', 'W');

                // Latitude is capped at 10 characters and then made to end in a quote. The default
                // "N00°00.000'" has 11 characters, so it loses its quote here and gets it back
                // below.
                if ((WPBindingSource.Current as Waypoint).Wp_Latitude.Length.CompareTo(10) > 0)
                {
                    (WPBindingSource.Current as Waypoint).Wp_Latitude = (WPBindingSource.Current as Waypoint).Wp_Latitude.Remove(10);
                }

                if (!(WPBindingSource.Current as Waypoint).Wp_Latitude.EndsWith("'"))
                {
                    (WPBindingSource.Current as Waypoint).Wp_Latitude += "'";
                }

                // ilat is computed now but tested only after the longitude, so a bad longitude is
                // restored and the method returns before a bad latitude is handled.
                double? ilat = Wp_Convertlatitudetodegdecimal((WPBindingSource.Current as Waypoint).Wp_Latitude);
                // Longitude is capped at 11 characters, then gets the closing quote.
                if ((WPBindingSource.Current as Waypoint).Wp_Longitude.Length.CompareTo(11) > 0)
                {
                    (WPBindingSource.Current as Waypoint).Wp_Longitude = (WPBindingSource.Current as Waypoint).Wp_Longitude.Remove(11);
                }

                if (!(WPBindingSource.Current as Waypoint).Wp_Longitude.EndsWith("'"))
                {
                    (WPBindingSource.Current as Waypoint).Wp_Longitude += "'";
                }

                double? ilon = Wp_Convertlongitudetodegdecimal((WPBindingSource.Current as Waypoint).Wp_Longitude);
                // A coordinate that does not parse is replaced by the last value that did, which
                // may come from another row, because Previous_WP_Long and Previous_WP_Lat are
                // shared fields that are updated only when both coordinates parse.
                if (ilon == null)
                {
                    (WPBindingSource.Current as Waypoint).Wp_Longitude = Previous_WP_Long;
                    return;
                }
                if (ilat == null)
                {
                    (WPBindingSource.Current as Waypoint).Wp_Latitude = Previous_WP_Lat;
                    return;
                }
                Previous_WP_Long = (WPBindingSource.Current as Waypoint).Wp_Longitude;
                Previous_WP_Lat = (WPBindingSource.Current as Waypoint).Wp_Latitude;
            }
        }

        /// <summary>
        /// \brief Rebuilds the waypoint list from the waypoint data received from the device.
        /// </summary>
        public void Update_WP()
        {
            // Updating_WP_List stays true while the rows are built and filled, so
            // CurrentItemChanged does not normalise or restore them part-way; it is cleared before
            // the grid is redrawn.
            Updating_WP_List = true;
            WPBindingSource.Clear();
            // Ten blank rows numbered 0 to 9 are added first, then filled in place by index from
            // the received buffer.
            for (short cnt = 0; cnt < 10; cnt++)
            {
                Waypoint wp = new Waypoint();
                wp.Wp_number = cnt;
                WPBindingSource.Add(wp);
            }
            for (int cnt = 0; cnt < 10; cnt++)
            {
                // Each of the ten records is WP_RECORD_LENGTH bytes long. Latitude is at offset 0,
                // longitude at +4 and the 4-byte name at +8, so the record length must be at least
                // 12.
                double lat = buffer_WP_Data_Received_retreive_lat_long(WP_RECORD_LENGTH * cnt);
                double lon = buffer_WP_Data_Received_retreive_lat_long(WP_RECORD_LENGTH * cnt + 4);
                string name = buffer_WP_Data_Received_retreive_WPname(WP_RECORD_LENGTH * cnt + 8);
                Waypoint wp = WPBindingSource[cnt] as Waypoint;
                wp.Wp_Name = name;
                wp.Wp_Longitude = Wp_Convertfloatlongitudetostring(lon);
                wp.Wp_Latitude = Wp_Convertfloatlatitudetostring(lat);
            }
            Updating_WP_List = false;
            // The grid is redrawn once, after all ten rows are complete.
            WPdataGridView.Refresh();
        }

        /// <summary>
        /// num is a byte offset into buffer_WP_Data_Received, and the four bytes from num to num +
        /// 3 must exist.
        /// </summary>
        private double buffer_WP_Data_Received_retreive_lat_long(int num)
        {
            // Bytes are little-endian: byte 0 is least significant. The signed 32-bit value is in
            // units of 1e-7 degree, e.g. 0x1A2B3C4D (439041101) gives 43.9041101.
            double val = (buffer_WP_Data_Received[num + 3] << 24 | buffer_WP_Data_Received[num + 2] << 16 | buffer_WP_Data_Received[num + 1] << 8 | buffer_WP_Data_Received[num + 0]) / 10000000.0;
            // The top byte's high bit lands in the int's sign bit, so negative coordinates come
            // out negative; for example, bytes FF FF FF FF give -1, which is -0.0000001 degrees.
            return val;
        }

        private string buffer_WP_Data_Received_retreive_WPname(int num)
        {
            string wpname = "";
            // Bytes outside the allowed range are skipped rather than replaced, so a name can come
            // back shorter than four characters; for example, 'A' and 'B' followed by two zero
            // bytes give "AB".
            for (int i = 0; i < 4; i++)
            {
                char char_wp = (char)buffer_WP_Data_Received[num + i];
                if (char_wp < 0x20)		// first 32 characters in ASCII are considered as control characters
                    continue;
                if (char_wp > 0x7A)		// last characer should be 'z', 0x7A in ASCII
                    continue;
                wpname = wpname + char_wp;
            }
            return wpname;
        }
    }
}
