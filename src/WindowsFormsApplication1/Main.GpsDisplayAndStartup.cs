/*
 * Part of the main form that turns the downloaded GPS navigations into readable text and sets the
 * form up at startup. update_text_box_GPS walks the shared Navigations list and writes one header
 * per navigation and one line per point. Each point line gives the time, the position in degrees,
 * minutes and seconds, the altitude, track, speed and running distance, using the unit and
 * language strings held in param_user. The constructor fixes the culture, and Startup creates the
 * serial port, adds Mono polling and binding workarounds, starts a 500 ms timer, reloads settings
 * and seeds ten waypoints. The unit and time-zone combo handlers update param_user and rebuild the
 * text, with timer3_active cleared while they do.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;  //needded to allow the use of serial ports
using System.IO;        //Needed for files operations
using System.Resources;

//box3D
using System.Drawing.Imaging;


// TEST MENU START
using System.Threading;
using System.Timers;       // Timer class is inside System.Timers namespace
// TEST MENU END

//Hyperlink start
//Hyperlink end

namespace WindowsFormsApplication1
{
    public partial class Main : Form
    {

        /***************************************************************************************
         ***************************************************************************************
         * P U B L I C   C L A S S
         ***************************************************************************************
         ***************************************************************************************/
        #region "Public class"
        # region "windows main GUI"

     

        //event that need to be associated to the dongle & sailing computer
        private void update_text_box_GPS(List<Navigation> nav_list)
        {
            //declaration of local variable
            int nmea_sentence_count = 0, line_count = 0;
            // Sized by the counting pass, which allows three extra lines per navigation while the
            // fill pass writes only one separator, so two trailing entries per navigation stay
            // null; one navigation of 2 points gives 6 slots of which 4 are filled.
            string[] textbox_line;

            // The bar is shown here as the text is rebuilt; the combo handlers hide it again once
            // this method returns.
            progressBarGPS.Value = 0;
            Set_ProgressBarGPSVisible("true");


            textBoxGPS.Clear();

            //compute the number of lines to be written into the GPS text box
            foreach (Navigation nav in nav_list)
            {
                // Per navigation the count is 1 header, plus one per point, plus 3, so navigations
                // of 2 and 5 points need 3+8 and 6+8 = 25 slots.
                nmea_sentence_count += 1;       //one navigation header
                foreach (GPS_Point Point in nav.GPS_Points)
                {
                    nmea_sentence_count += 1;   //one lne for the GPS data for each points
                }
                nmea_sentence_count += 3;       //space between two navigations + header
            }
            textbox_line = new string[nmea_sentence_count];
            line_count = 0;

            {//fill the header of each navigation
                // line_count runs across all navigations, so each header and its points follow the
                // previous navigation's separator in the same array.
                foreach (Navigation nav in nav_list)
                {
                    string text;
                    DateTime time_val;
                    // Indexes nav.GPS_Points in step with the foreach, so the point list must
                    // support indexing by position.
                    int point_counter; //the navigation start at 0 
                    double distance;

                    // Enum names are not localized, so the English day name is always produced
                    // first and then mapped when the language is French.
                    text = nav.Date_time.DayOfWeek.ToString();
                    //translate into the choose language
                    if (param_user.language == "Francais")
                        switch (text)
                        {
                            case "Monday":
                                text = "Lundi";
                                break;
                            case "Tuesday":
                                text = "Mardi";
                                break;
                            case "Wednesday":
                                text = "Mercredi";
                                break;
                            case "Thursday":
                                text = "Jeudi";
                                break;
                            case "Friday":
                                text = "Vendredi";
                                break;
                            case "Saturday":
                                text = "Samedi";
                                break;
                            // Sunday is the only day left, so it is caught by default.
                            default:
                                text = "Dimanche";
                                break;
                        }

                    textbox_line[line_count] = "*********          Navigation  " + nav.Navigation_number + "   --   " + text + "  " + nav.Date_time.ToShortDateString() + "          *********";
                    line_count += 1;
                    point_counter = 0;
                    distance = 0;
                    // Point times are not stored per point: they are derived from the navigation
                    // start plus Sampling_time seconds per point, so with a 5 s sampling time a
                    // 10:00:00 start gives 10:00:00, 10:00:05, 10:00:10.
                    time_val = nav.Date_time;

                    foreach (GPS_Point Point in nav.GPS_Points)
                    {
                        // A null entry ends this navigation's listing; any later points are
                        // skipped, and their slots in textbox_line stay null.
                        if (nav.GPS_Points[point_counter] == null)
                        {
                            break;
                        }

                        // The coordinate converters return null for out-of-range values, which
                        // concatenation turns into an empty string.
                        textbox_line[line_count] = (Convert.ToString((time_val).TimeOfDay) + "   "
                            + this.Convertdegdecimaltolatitude(nav.GPS_Points[point_counter].latitude)
                            + "  " + this.Convertdegdecimaltolongitude(nav.GPS_Points[point_counter].longitude) + "   ");

                        // Both the English and the French altitude strings are matched, so the
                        // choice survives a change of language. "OFF" falls to default and only
                        // the track is shown. Feet are derived as meters × 3.281, so 100 m prints
                        // as 328.1.
                        switch (param_user.altitude)
                        {
                            case "Meters":
                            case "Mètres":
                                textbox_line[line_count] += ("Alt:" + System.Convert.ToString(nav.GPS_Points[point_counter].altitude)
                                  + " " + param_user.altitude + "   Track:" + nav.GPS_Points[point_counter].track + "°     ");
                                break;
                            case "Feet":
                            case "Pieds":
                                textbox_line[line_count] += ("Alt:" + System.Convert.ToString(nav.GPS_Points[point_counter].altitude * 3.281f)
                                  + " " + param_user.altitude + "   Track:" + nav.GPS_Points[point_counter].track + "°     ");
                                break;
                            default:
                                textbox_line[line_count] += ("Track:" + nav.GPS_Points[point_counter].track + "°     ");
                                break;
                        }

                        // instant_speed is held in tenths of a knot, so a stored 123 prints as
                        // 12.3.
                        if (param_user.language == "Francais")
                            textbox_line[line_count] += "Vitesse:" + Convert.ToString(((float)(nav.GPS_Points[point_counter].instant_speed) / 10)) + " Nds          ";
                        else
                            textbox_line[line_count] += "Speed:" + Convert.ToString((float)(nav.GPS_Points[point_counter].instant_speed) / 10) + " Kts          ";

                        // The first point has no predecessor, so its distance stays 0; each later
                        // point adds the step from the previous point, giving a running total.
                        if (point_counter > 0)
                        {
                            distance = distance + Compute_distance(nav.GPS_Points[point_counter], nav.GPS_Points[point_counter - 1]);
                        }
                        // "OFF" has no case, so no distance is appended. 2500 m prints as 2.5 Km
                        // in meters mode and as 1.35 Nm (2500 / 1852 rounded to 3 places) in
                        // nautical mode.
                        switch (param_user.distance)
                        {
                            case "Meters":
                            case "Mètres":
                                textbox_line[line_count] += "Dist:" + Math.Round(distance / 1000, 3) + " Km";
                                break;
                            case "Miles Nautiques":
                            case "Nautical Miles":
                                textbox_line[line_count] += "Dist:" + Math.Round(distance / 1852, 3) + " Nm";
                                break;
                        }
                        point_counter += 1;
                        line_count += 1;
                        // Advances the derived timestamp for the next point only after this line
                        // has been written.
                        time_val = time_val.AddSeconds(nav.Sampling_time);

                    }
                    // Joining this entry with NewLine produces a blank gap before the next
                    // navigation's header.
                    textbox_line[line_count] = "\r\n";
                    line_count += 1;
                }
            }
            // Joined here rather than given to Lines, which under Mono fails on the null tail
            // entries.
            textBoxGPS.Text = String.Join(Environment.NewLine, textbox_line);
        }


        //convert a value given in millionths of degree (e.g. 45099991) into a degree/minute string
        private String Convertdegdecimaltolongitude(int value)
        {
            // Works in integer steps so no floating-point rounding creeps into the digits.
            // 45099991 gives 45° and remainder 99991; ×0.6 gives 59994 ten-thousandths of a
            // minute, so 5'; the 9994 left ×0.6 gives 5996 hundredths of a second, so 59 and 96,
            // giving 45°5'59.96''E.
            int value_tmp, remainder;
            String result;
            // Exactly ±180000000 is still accepted; only values beyond it return null.
            if (Math.Abs(value) > 180000000)
            {
                return null;
            }
            remainder = Math.Abs(value);
            value_tmp = remainder / 1000000;
            result = value_tmp + "°";
            remainder = remainder - value_tmp * 1000000;
            // The multiply is done in long because 999999 × 600000 is far beyond the int range.
            // Each step truncates rather than rounds.
            remainder = (int)(remainder * 600000L / 1000000L);
            value_tmp = remainder / 10000;
            result += value_tmp + "'";
            remainder = remainder - value_tmp * 10000;
            remainder = (int)(remainder * 6000L / 10000L);
            value_tmp = remainder / 100;
            result += value_tmp + ".";
            remainder = remainder - value_tmp * 100;
            // The hundredths are zero-padded to two digits, so 5 hundredths print as ".05''".
            result += remainder.ToString("00") + "''";
            // Zero counts as east. West is written "O" when the language is French and "W"
            // otherwise.
            if (value < 0)
            {
                if (param_user.language == "Francais")
                    result += "O";
                else
                    result += "W";
            }
            else
                result += "E";

            return result;
        }


        //convert a value given in millionths of degree (e.g. 45099991) into a degree/minute string
        private String Convertdegdecimaltolatitude(int value)
        {
            // Same integer steps as the longitude converter, but only ±90000000 is accepted and
            // the suffix is N or S, with no language switch. Minutes and whole seconds are not
            // zero-padded, so 5 minutes prints as 5'.
            int value_tmp, remainder;
            String result;
            if (Math.Abs(value) > 90000000)
            {
                return null;
            }
            remainder = Math.Abs(value);
            value_tmp = remainder / 1000000;
            result = value_tmp + "°";
            remainder = remainder - value_tmp * 1000000;
            remainder = (int)(remainder * 600000L / 1000000L);
            value_tmp = remainder / 10000;
            result += value_tmp + "'";
            remainder = remainder - value_tmp * 10000;
            remainder = (int)(remainder * 6000L / 10000L);
            value_tmp = remainder / 100;
            result += value_tmp + ".";
            remainder = remainder - value_tmp * 100;
            result += remainder.ToString("00") + "''";
            if (value < 0)
            {
                result += "S";
            }
            else
                result += "N";
            return result;
        }

        /// <summary>
        /// Flat-earth approximation between two points given in millionths of a degree: the
        /// longitude difference is scaled by the cosine of Point1's latitude and combined with the
        /// latitude difference by Pythagoras.
        /// </summary>
        private double Compute_distance(GPS_Point Point1, GPS_Point Point2)
        {
            double cos_result;
            double distance, delta_latitude;

            //compute the cos
            cos_result = Math.Abs(Math.PI * Point1.latitude / (2 * 90 * 1000000));
            // PI × latitude / 180000000 converts millionths of a degree to radians; the Abs has no
            // effect since cosine is even.
            cos_result = Math.Cos(cos_result);
            delta_latitude = Math.Abs(Point2.latitude - Point1.latitude);
            distance = Math.Pow(Math.Abs(Point2.longitude - Point1.longitude) * cos_result, 2) + Math.Pow(delta_latitude, 2);
            // Millionths of a degree ×60 gives nautical miles and ×1852 gives meters, so a pure
            // latitude step of 1000 (0.001°) gives 1000 × 60 × 1852 / 1000000 = 111.12 m.
            distance = Math.Sqrt(distance) * 60 * 1852 / 1000000; //result in meters
            // Steps of 1 m or less count as zero, so a stationary point adds nothing to the
            // running total.
            if (distance <= 1) distance = 0;
            return distance;

        }

        #endregion




        /***************************************************************************************
         ***************************************************************************************
         * S E N D I N G   C O M M A N D S   P A N E L
         ***************************************************************************************
         ***************************************************************************************/
        #region "commands"
        #endregion


        #region TEST

      
         
          
            #endregion


        #endregion

        /***************************************************************************************
         ***************************************************************************************
         * G P S   P A N E L
         ***************************************************************************************
         ***************************************************************************************/
        #region "GPS"

        #endregion





        /***************************************************************************************
         ***************************************************************************************
         * W A Y P O I N T S   P A N E L
         ***************************************************************************************
         ***************************************************************************************/
        #region "Waypoints"



        //serialize and save the waypoints in the file pointed by the NomDuFichier string
        private void SauverFichier(string NomDuFichier)
        {
            BindingSource waypoints = new BindingSource();
            waypoints.DataSource = WPBindingSource.DataSource;

            // Opened with append set to false, so an existing file is overwritten. When the data
            // source is not a Waypoints object, the file is still created, but left empty.
            using (StreamWriter flux3 = new StreamWriter(NomDuFichier, false))
            {
                if ((WPBindingSource.DataSource as Lorvatra.Types.Waypoints) != null)
                {
                    // The whole waypoint list is written as the single string its Xml property
                    // returns.
                    flux3.Write((WPBindingSource.DataSource as Lorvatra.Types.Waypoints).Xml);
                }

            }
        }

        private string nomFichier = string.Empty;

        private void WPBindingSource_DataError(object sender, BindingManagerDataErrorEventArgs e)
        {

        }


        #endregion



        /***************************************************************************************
         ***************************************************************************************
         * J O U R N A L I N G    P A N E L
         ***************************************************************************************
         ***************************************************************************************/
        #region "Datalogging NS-LOG400"

        #endregion


        /***************************************************************************************
         ***************************************************************************************
         * J O U R N A L I N G    P A N E L
         ***************************************************************************************
         ***************************************************************************************/
        #region "NS-START"




        #endregion



        /***************************************************************************************
         ***************************************************************************************
         * M I S C
         ***************************************************************************************
         ***************************************************************************************/
        #region "Miscelleanous"



        #endregion



        /***************************************************************************************
         ***************************************************************************************
         * O T H E R    S E T T I N G
         ***************************************************************************************
         ***************************************************************************************/
        #region "Other Settings"


        #endregion


        /***************************************************************************************
         ***************************************************************************************
         * P R O G R A M S    P A N E L
         ***************************************************************************************
         ***************************************************************************************/
        #region "Programs"




        #endregion


        /***************************************************************************************
         ***************************************************************************************
         * S T A R T U P  E V E N T S
         ***************************************************************************************
         ***************************************************************************************/
        #region "StartUp evenets"

        public Main()
        {
            // Set before the controls are built, so everything formatted or parsed on this thread
            // uses en-GB rules: ToShortDateString gives day/month/year, and the time-zone
            // handler's Convert.ToSingle expects '.' as the decimal separator.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");

            this.InitializeComponent();
        }



        //this function is called at program startup to initialize all model element of the windows manager
        private void Startup(object sender, EventArgs e)
        {

            //initialize the waypoints database with 10 lines in it 
            this.WPBindingSource.DataSource = new Lorvatra.Types.Waypoints();

            // The serial port and the Mono polling timer are created with this container, so
            // disposing it disposes them.
            this.components = new System.ComponentModel.Container();
            NSCOMport = new SerialPort(this.components);
            //RS232
            NSCOMport.PortName = "Lorvatra";
            // Both handlers run on the port's own event thread under .NET.
            NSCOMport.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(NScomport_ErrorReceived);
            NSCOMport.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(NScomport_DataReceived);
            // Mono's SerialPort never raises DataReceived: there a timer of the UI loop hands the
            // waiting bytes to the same handler, also inside the waits' DoEvents loops.
            // Mono's BindingSource neither makes the row that AddNew adds current nor raises
            // CurrentItemChanged when the current row is edited: its ListChanged does both there,
            // and like .NET's it ignores the changes that the handler itself makes.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // A Windows Forms timer ticks on the UI thread, so in this mode the data handler
                // runs there every 5 ms. It is passed null event arguments, so
                // NScomport_DataReceived must not rely on them.
                System.Windows.Forms.Timer COMport_poll = new System.Windows.Forms.Timer(this.components);
                COMport_poll.Interval = 5;
                COMport_poll.Tick += delegate
                {
                    try
                    {
                        if (NSCOMport.IsOpen && NSCOMport.BytesToRead > 0)
                            NScomport_DataReceived(NSCOMport, null);
                    }
                    catch (Exception ex)
                    {
                        // Failures are only reported by exception type on the console, and polling
                        // carries on at the next tick.
                        Console.WriteLine(ex.GetType().Name);
                    }
                };
                COMport_poll.Start();

                // Both flags are captured by the lambdas below. adding_new links an AddingNew to
                // the ItemAdded that follows it, and changing stops the handler's own edits from
                // re-entering it.
                bool adding_new = false, changing = false;
                this.WPBindingSource.AddingNew += delegate { adding_new = true; };
                this.WPBindingSource.ListChanged += delegate(object list, ListChangedEventArgs change)
                {
                    if (change.ListChangedType == ListChangedType.ItemAdded && adding_new)
                    {
                        adding_new = false;
                        // Making the new row current lets the add-button handler number and name
                        // the row through Current.
                        this.WPBindingSource.Position = change.NewIndex;
                    }
                    // Only an edit of the current row is forwarded; while the handler runs,
                    // changing is true, so the ListChanged events its own edits raise are ignored.
                    if (change.ListChangedType == ListChangedType.ItemChanged && change.NewIndex == this.WPBindingSource.Position && !changing)
                    {
                        changing = true;
                        try
                        {
                            WPBindingSource_CurrentItemChanged(list, change);
                        }
                        finally
                        {
                            // Reset in finally so that an exception in the handler does not leave
                            // further edits ignored.
                            changing = false;
                        }
                    }
                };
            }
            

            StateObjClass stateObjcls = new StateObjClass();
            stateObjcls.TimerCanceled = false;
            stateObjcls.TimerEnabled = false;
            stateObjcls.SomeValue = 1;

            // Fires timer3_evt every 500 ms after a 500 ms delay on a thread-pool thread, not on
            // the UI thread. The state object is given the timer reference so the callback can
            // reach its own timer.
            System.Threading.Timer stateTimer = new System.Threading.Timer(this.timer3_evt, stateObjcls, 500, 500);
            stateObjcls.TimerReference = stateTimer;

            // Saved settings must be loaded before the language switch and the unit handlers read
            // param_user.
            param_user.Reload();

            this.Switch_to_Language(param_user.language);
            // Setting SelectedIndex raises each combo's change event. Index 4 requires those lists
            // to hold at least five items.
            this.comboBoxSpeedAverageTime.SelectedIndex = 0;
            this.comboBoxSLDOffset.SelectedIndex = 0;
            this.comboBoxCOG_Sensitivity.SelectedIndex = 0;
            this.comboBoxWPheading.SelectedIndex = 4;
            this.comboBoxWPspeed.SelectedIndex = 4;
            this.comboBoxWPdistance.SelectedIndex = 4;
            this.comboBoxWPDiffheading.SelectedIndex = 4;
            this.comboBoxSpeedSensitivity.SelectedIndex = 0;

            this.comboBoxLoggerGPS.SelectedIndex = 2;
            this.comboBoxLoggerGPScondition.SelectedIndex = 0;


            // Removes any rows left over before seeding waypoints numbered 0 to 9, so Wp_number
            // matches each row's position.
            this.WPBindingSource.Clear();

            for (short i = 0; i < 10; i++)
            {
                Lorvatra.Types.Waypoint new_wp = new Lorvatra.Types.Waypoint();
                new_wp.Wp_number = i;
                this.WPBindingSource.Add(new_wp);
            }

            


        }



        //this function is called when the software is closed
        private void Close_application(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Settings are saved first because Environment.Exit ends the process at once and
            // nothing after it runs, including the rest of the form closing.
            param_user.Save();
            // Raised so that code watching exit_GUI can stop during the 100 ms wait before the
            // process exits.
            this.exit_GUI = true;
            Stop_Timer2();
            Wait_ms(100);
            Environment.Exit(0);
        }


        #endregion


        /***************************************************************************************
         ***************************************************************************************
         * E V E N T S
         ***************************************************************************************
         ***************************************************************************************/
        #region "events"

        //a click on the 'delete button' event
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            

            // Returns when no row is current, as with an empty list. Otherwise the remaining rows
            // are renumbered from 0, so deleting number 2 from 0–4 leaves 0, 1, 2, 3.
            if ((WPBindingSource.Current == null)) { return  ; }
            int i = WPBindingSource.Count;
            for (int j = 0; j < i; j++)
            {
               ( WPBindingSource[j] as Lorvatra.Types.Waypoint).Wp_number =(short)( j );
            }
            // Keeps the new current row's coordinates in Previous_WP_Long and Previous_WP_Lat.
            Previous_WP_Long  = ( WPBindingSource.Current as Lorvatra.Types.Waypoint).Wp_Longitude;
            Previous_WP_Lat = ( WPBindingSource.Current as Lorvatra.Types.Waypoint).Wp_Latitude;
        }


        //a click on the 'add button' event
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            int wp_count = WPBindingSource.Count;
            // The navigator has already added the new row at this point. When the count goes above
            // the NS360RC_CRC_CHECK_RQ limit, that row is removed again and nothing else is set.
            if (wp_count > NS360RC_CRC_CHECK_RQ)
            {
                WPBindingSource.RemoveCurrent();
                return;
            }
            (WPBindingSource.Current as Lorvatra.Types.Waypoint).Wp_number = (short)(wp_count - 1);
            Previous_WP_Long = (WPBindingSource.Current as Lorvatra.Types.Waypoint).Wp_Longitude;
            Previous_WP_Lat = (WPBindingSource.Current as Lorvatra.Types.Waypoint).Wp_Latitude;
            // Both default names are four characters long.
            if (param_user.language == "Francais")
                (WPBindingSource.Current as Lorvatra.Types.Waypoint).Wp_Name = "Nom ";
            else
                (WPBindingSource.Current as Lorvatra.Types.Waypoint).Wp_Name = "Name";
        }


        //------------------------------------------------------------------


        //language of the software modification event 
        private void languagecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }


        //------------------------------------------------------------------



        //timezonecomboBox event-
        private void timezonecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //disable the timer because it mixed up text box
            timer3_active = false;


            // The previous zone comes from settings, before they are overwritten by the new
            // selection.
            String selected_string = param_user.timezone;
            param_user.timezone = timezonecomboBox.SelectedItem as String;

            // Zone strings are turned into hours: "5h30" becomes "5.30" and then "5.50", so 5.5.
            // Going from "1h00" to "5h30" gives an offset of 4.5 hours.
            selected_string = selected_string.Replace('h', '.');
            selected_string = selected_string.Replace(".3", ".5");

            float tz_offset = System.Convert.ToSingle(param_user.timezone.Replace('h', '.').Replace(".3", ".5")) -
                System.Convert.ToSingle(selected_string);

            // Shifts the stored start time of every navigation in place; point times follow
            // because they are derived from it.
            foreach (Navigation nav in this.Navigations)
            {
                nav.Date_time = nav.Date_time.AddHours(tz_offset);
            }
            

            // The list is rebuilt only when navigations exist, and the progress bar that
            // update_text_box_GPS shows is hidden again afterwards.
            if (Navigations.Count > 0)
            {
                update_text_box_GPS(Navigations);
                progressBarGPS.Visible = false;
            }

            // Set back to true only after the text box has been fully rebuilt.
            timer3_active = true;
        }
        //------------------------------------------------------------------

        //Altitudecombobox event 
        private void AltitudecomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //disable the timer because it mixed up text box
            timer3_active = false;

            // The stored string is matched as is by update_text_box_GPS's altitude switch, so it
            // must be one of the item_altitude entries.
            param_user.altitude = altitudecomboBox.SelectedItem as string ;



            if (Navigations.Count > 0)
            {
                update_text_box_GPS(Navigations);
                progressBarGPS.Visible = false;
            }

            timer3_active = true;
        }

        //------------------------------------------------------------------

        //event structure when the distance unit is modified
        private void DistancecomboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            //disable the timer because it mixed up text box
            timer3_active = false;

            // Matched as is by the distance switch in update_text_box_GPS; "OFF" leaves distance
            // out of each line.
            param_user.distance = distancecomboBox.SelectedItem as string;


            if (Navigations.Count > 0)
            {
                update_text_box_GPS(Navigations);
                progressBarGPS.Visible = false;
            }

            timer3_active = true;
        }





        #endregion


        /***************************************************************************************
         ***************************************************************************************
         * H E L P  E V E N T S
         ***************************************************************************************
         ***************************************************************************************/
        #region "help"



        #endregion





        /***************************************************************************************
         ***************************************************************************************
         * V A R I A B L E S
         ***************************************************************************************
         ***************************************************************************************/
        #region "Variables"

        // private variable definition
        private Int32 previous_num_data_message = 1;        //default value is 1
        private Int32 previous_num_data_COMport = 0;
        private int previous_header_received = 0;
        /// <summary>
        /// Set when the form closes, just before the process exits.
        /// </summary>
        private bool exit_GUI = false;

        //Serial port, dongle and device state
        public static SerialPort NSCOMport;
        /// <summary>
        /// volatile so that a write on one thread is seen by reads on others, such as the serial
        /// handler and the timer callbacks. static makes it shared by every Main instance.
        /// </summary>
        public static volatile LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE NS_Device_Communication_State = LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED;
        private string NS_Device_ID = "";
        private string NS_Device_Boot_Loader_ID = "";
        private string NS_Device_Serial_Number = "";
        private int RSSI_Level = 0;
        private bool SEND_ID = false;
        private bool PAIRING_REQUEST_REPLIED = false;
        private int PAIRING_REQUEST_Retry = 0;
        private int BlueTooth_Retrial_CNT = 0;
        private int COM_available_array_size = 0;
        private int index_COM_available_array_size = 0;
        private bool PORT_ALREADY_OPEN = false;
        private string Dongle_Firmware_version = "";
        private string Dongle_BL_version = "";
        private uint CRC_Received_dongle = 0;
        private uint CRC_Received_NS_Device = 0;
        /// <summary>
        /// Volatile flags shared, like the state above, between the port event thread and the other
        /// threads.
        /// </summary>
        public static volatile Boolean COM_Port_Received_Dongle_CRC_RQ = false;
        public static volatile Boolean COM_Port_Received_NS_Device_CRC_RQ = false;
        public static volatile Boolean COM_Port_Received_NS360RC_PAGE_ERASE_RQ = false;
        private bool Updating_WP_List = false;
        //WP Buffer
        private byte[] data_to_dongle = new byte[14336];		//TO DONGLE
    

        //CC2500 configuration
        private byte[] CC2500_Init_Table_MSK_250 = new byte[]{0x40, 0x2E, 0x2E,              // IOCFG1 (0x00) to IOCFG0 (0x02) Cfg 2500 for the corresponding reg 

                                                        0x01, 0x07, 0xA2,              // SYNC1 (0x03) to 
                                        0x7C,                          // PKTCTRL0
                                        0xFF, 0x05, 0x45,              // ADDR, CHANNR, FSCTRL1
                                                        0xAA, 0xFF, 0x0A,              // FSCTRL0, FREQ2, FREQ1
                                                        0x00, 0x5C, 0x58,              // FREQ0, MDMCFG4, MDMCFG3 
                                                        0x9D, 0x2D, 0x3B, 0x73,        // MDMCFG2, MDMCFG1, MDMCFG0
                                                        0x22, 0xF8, 0x76, 0x07,        // DEVIATN, TIMCTRL1, TIMCTRL0, FREND1
                                                        0x0F, 0x18, 0x1D, 0x1C,        // FREND0, FSCAL3, FSCAL2, FSCAL1 
                                                        0xC7, 0x00, 0xB0, 0x87,        // FSCAL0, TDEST3, TEST2 
                                                        0x6B, 0xF8, 0xB6,        // TEST1, TEST0, PATABLE
                                                        0x10, 0xEA, 0x0A,        // FIFO register (0xZZ)
                                                                         0x00, 0x11,        // IOCFG2 (0x0B) a IOCFG0 (0x0K)
                                                        0x41, 0x00, 0x59,        // SYNC1 (0x0L) a SYNC0 (0x0N)
                                                        0x7F, 0x3F, 0x88, 0x31,    // PKTLEN (0x0O) 
                                        0x0B };         //(0x0U)
        private byte[] CC2500_Init_Table_MSK_100 = new byte[]{
                                                        0x40, 0x2E, 0x2E, 0x01,
                                                        0x07, 0xA2, 0x7C, 0xFF, 0x05, 0x45, 0xAA, 0x80, 
                                                        0x0A, 0x00, 0x5C, 0x93, 0xB1, 0x5B, 
                                                        0xF8, 0x73, 0x23, 0x7A, 0x07, 0x07, 
                                                        0x0F, 0x18, 0x1D, 0x1C, 0xC7, 0x00, 
                                                        0xB0, 0x87, 0x6B, 0xF8, 0xB6, 0x10, 
                                                        0xEA, 0x0A, 0x00, 0x11, 0x41, 0x00, 
                                                        0x59, 0x7F, 0x3F, 0x88, 0x31, 0x0B
                                                        };
        private byte[] CC2500_Init_Table_MSK_150 = new byte[]{
                                                            0x40, 0x2E, 0x2E, // 0 and 1
                 
                                                            0x01, 0x07, 0xA2, 0x7C, 0xFF, 0x05, 0x45, 0xAA, 0xBF, 0x0A, 0x00, 0x5C, 0x58, 0x9D, 0x5C,
                                                            0x7A, 0x73, 0x23, 0xF8, 0x07, 0x07, 0x0F, 0x18, 0x1D, 0x1C, 0xC7, 0x00, 0xB0, 0x87, 0x6B, 0xF8, 
                                             0xB6, 0x10, 0xEA, 0x0A, 0x00, 0x11, 0x41, 0x00, 0x59, 0x7F, 0x3F, 0x88, 0x31, 
                                             0x0B
                                                            };
        private byte[] CC2500_Init_Table_2FSK_150 = new byte[]{
                                                            0x40, 0x2E, 0x2E, // 0 and 1

                                                            0x01, 0x07, 0xA2, 0x7C, 0xFF, 0x05, 0x45, 0xAA, 0x80, 0x0A, 0x00, 0x5C, 0x58, 0x9D, 0x4C,
                                                            0x7A, 0x03, 0x23, 0xF8, 0x47, 0x07, 0x0F, 0x18, 0x1D, 0x1C, 0xC7, 0x00, 0xB0, 0x87, 0x6B, 
                                                            0xF8, 0xB6, 0x10, 0xEA, 0x0A, 0x00, 0x11, 0x41, 0x00, 0x59, 0x7F, 0x3F, 0x88, 0x31, 
                                                            0x0B
                                                            };
        private byte[] CC2500_Init_Table_MSK_120 = new byte[]{
                                                            0x40, 0x2E, 0x2E, // 0 and 1

                                                            0x01, 0x07, 0xA2, 0x7C, 0xFF, 0x05, 0x45, 0xAA, 0xFF, 0x0A, 0x00, 0x5C, 0x58, 0x9D, 0x6C,
                                                            0x2E, 0x73, 0x23, 0xF8, 0x01, 0x07, 0x30, 0x18, 0x1D, 0x1C, 0xC7, 0x00, 0xB0, 0x87, 0x6B, 
                                                            0xF8, 0xB6, 0x10, 0xEA, 0x0A, 0x00, 0x11, 0x41, 0x00, 0x59, 0x7F, 0x3F, 0x88, 0x31, 
                                                            0x0B
                                                            };

        //CC2500 tools
        private ulong[] CRC32_table = new ulong[32];



        //TEST MENU START
        private byte[] tp = {
0xFF, 0xFF, 0xFF, 0x7F, 0xFF, 0xFF, 0xFF, 0x7F, 0xFF, 0xFF, 0xFF, 0x7F, 0x57, 0x09, 0x16, 0x00,
0x08, 0x10, 0x06, 0x00, 0x9B, 0x05, 0x54, 0x01, 0x97, 0x71, 0xCD, 0x06, 0x5F, 0x00, 0x9B, 0x00,
0xFE, 0xFF, 0xFF, 0x7F, 0xFE, 0xFF, 0xFF, 0x7F, 0xFE, 0xFF, 0xFF, 0x7F, 0xFF, 0xFF, 0xFF, 0x7F,
0xFF, 0xFF, 0xFF, 0x7F, 0xFF, 0xFF, 0xFF, 0x7F, 0x12, 0x10, 0x16, 0x00, 0x08, 0x10, 0x06, 0x00,
0xAD, 0x05, 0x54, 0x01, 0xAB, 0x71, 0xCD, 0x06, 0x62, 0x00, 0x1D, 0x00, 0xFE, 0xFF, 0xFF, 0x7F,
0xFE, 0xFF, 0xFF, 0x7F, 0xFE, 0xFF, 0xFF, 0x7F, 0xFF, 0xFF, 0xFF, 0x7F, 0xFF, 0xFF, 0xFF, 0x7F,
0xFF, 0xFF, 0xFF, 0x7F, 0x43, 0x10, 0x16, 0x00, 0x08, 0x10, 0x06, 0x00, 0x2F, 0x06, 0x54, 0x01,
0xE8, 0x71, 0xCD, 0x06, 0x62, 0x00, 0x9B, 0x00, 0xFE, 0xFF, 0xFF, 0x7F, 0xFE, 0xFF, 0xFF, 0x7F,
0xFE, 0xFF, 0xFF, 0x7F
};
            //TEST MENU END

        private byte[] buffer_GPS_Data_Received = new byte[2*1024*1024];

        /// <summary>
        /// Holds a KML document one line per entry, with an empty coordinates element.
        /// </summary>
        private string[] GPS_KML_template = new string[]{"<kml xmlns=\"http://earth.google.com/kml/2.0\">", 
                                                        "<Folder>", 
                                                        "<name>2008-4-26:11:1:8</name>", 
                                                        "<open>1</open>", 
                                                        "<Placemark>", 
                                                        "<styleUrl>root://styleMaps#default+nicon=0x467+hicon=0x477</styleUrl>", 
                                                        "<Style>", 
                                                        "<LineStyle id=\"khLineStyle989\">", 
                                                        "<color>f0c0c0ff</color>", 
                                                        "<width>4</width>", 
                                                        "</LineStyle>", 
                                                        "</Style>", 
                                                        "<LineString>" ,
"<tessellate>1</tessellate>",
"<altitudeMode>clampToGround</altitudeMode>",
"<coordinates>",
"</coordinates>",
"</LineString>",
"</Placemark>",
"</Folder>",
"</kml>"};

        /// <summary>
        /// Holds only the opening and closing of a GPX root element, with nothing between them.
        /// </summary>
        private string[] GPS_GPX_template = new string[]{"<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" ,
"<gpx version=\"1.1\" creator=\"Lorvatra Wireless Manager - http://www.vendor.example\"",
" xmlns=\"http://www.topografix.com/GPX/1/1\"",
" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"",
" xsi:schemaLocation=\"http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd\">",
"</gpx>"};

        private System.Drawing.Printing.PrintDocument gpsprint = new System.Drawing.Printing.PrintDocument();

        /// <summary>
        /// Read by every rebuild of the GPS text. The time-zone handler changes its navigations'
        /// Date_time in place.
        /// </summary>
        public List<Navigation> Navigations = new List<Navigation>();

        /// <summary>
        /// These entries are the strings that update_text_box_GPS's unit switches compare against.
        /// "OFF" matches no case there, so altitude or distance is left out.
        /// </summary>
        private string[] item_altitude_french = new string[] { "OFF", "Mètres", "Pieds" };
        private string[] item_altitude_english = new string[] { "OFF", "Meters", "Feet" };
        private string[] item_distance_french = new string[] { "OFF", "Mètres", "Miles Nautiques" };
        private string[] item_distance_english = new string[] { "OFF", "Meters", "Nautical Miles" };
        private uint last_filter_index = 1;
        /// <summary>
        /// A KML document holding one placemark with a single point at 0,0,0.
        /// </summary>
        private string[] KML_template = new string[]{   "<?xml version=\"1.0\" encoding=\"UTF-8\"?>",
                                                                "<kml xmlns=\"http://earth.google.com/kml/2.2\">",
                                                                "<Placemark>",
                                                                    "<name>name</name>",
                                                                    "<styleUrl>#msn_ylw-pushpin</styleUrl>",
                                                                        "<Point>",
                                                                            "<coordinates>0,0,0</coordinates>",
                                                                        "</Point>",
                                                                "</Placemark>",
                                                                "</kml>"};

        /// <summary>
        /// Like KML_template, but the placemark sits inside a Folder element.
        /// </summary>
        private string[] KML_template_2 = new string[]{   "<?xml version=\"1.0\" encoding=\"UTF-8\"?>",
                                                                "<kml xmlns=\"http://earth.google.com/kml/2.2\">",
                                                                "<Folder>",
                                                                    "<Placemark>",
                                                                    "<name>name</name>",
                                                                        "<Point>",
                                                                        "<coordinates>0.100000,0.000000,0</coordinates>",
                                                                        "</Point>",
                                                                    "</Placemark>",
                                                                "</Folder>",
                                                                "</kml>"
                                                          };

        /// <summary>
        /// Same GPX root as GPS_GPX_template, with nothing inside it.
        /// </summary>
        private string[] GPX_template = new string[]{"<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>",
                                                                "<gpx version=\"1.1\" creator=\"Lorvatra Wireless Manager - http://www.vendor.example\"",
                                                                "xmlns=\"http://www.topografix.com/GPX/1/1\"",
                                                                "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"",
                                                                "xsi:schemaLocation=\"http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd\">",
                                                                "</gpx>"          
                                                          };

        //GPS printer START
        private System.Drawing.Printing.PrintDocument wpprint = new System.Drawing.Printing.PrintDocument();

        #endregion
    }
}
