/*
 * Loads GPS track files into the shared Navigations list, writes that list back out as text, and
 * exchanges waypoints and setup values with a connected device. Loading reads the whole file into
 * memory and treats each line starting with '*' as a navigation header. The lines after it, up to
 * an empty line, are points, read from fixed columns and from labelled fields such as "Alt:" and
 * "Speed:". Saving writes header and point lines with the columns and labels the loader looks for,
 * rebuilding each point's time from the navigation start plus its sampling time. The device
 * handlers act only when both connection states are CONNECTED, stop timer 2 before using the port
 * and start it again afterwards, and bound their retries with Rx_Retry and Check_Retry_Counter.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvatra.Types;

namespace WindowsFormsApplication1
{
    // Main class
    public partial class Main : System.Windows.Forms.Form
    {
        // Button GPS Analyse : open file
        private void buttonGPSopenfile(object sender, EventArgs e)
        {
            // Stays null until the dialog's OpenFile result is assigned inside the if test below.
            Stream myStream = null;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so later relative paths are not affected by where the user browsed.
            var openFileDialog1 = new OpenFileDialog
            {
                Filter          = "NOVASAIL GPS data files (*.gps)|*.gps",
                RestoreDirectory = true
            };

            // Nothing is cleared or parsed unless the user confirms with OK; cancelling leaves the
            // text box and Navigations as they were.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxGPS.Clear();           // Clear last anaysis result
                // Reading, parsing and the display update share this try block. Any exception,
                // such as a bad number or a line shorter than the columns read from it, ends in
                // the message box. Navigations then keeps the navigations added before the
                // failure, and update_text_box_GPS is not called.
                try
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        // The whole file is buffered first because the parser looks ahead: at the
                        // next line to find a block's end, and at the first and second point lines
                        // while still on the header.
                        StreamReader SR = new StreamReader(myStream);           // Buffer used by opening routine
                        List<string> Buffer = new List<string>();
                        string Line;                                            // Buffer used by opening routine

                        // Read the Stream to display data
                        while ((Line = SR.ReadLine()) != null)
                        {
                            Buffer.Add(Line);
                        }
                        // Closing the reader also closes the stream returned by the dialog.
                        SR.Close();                                             // Close Stream

                        textBoxGPS.Clear();
                        // Navigations is form-level state, emptied here so the loaded file
                        // replaces any earlier data rather than adding to it.
                        Navigations.Clear();

                        // Index_buffer_read is the cursor into Buffer, Index is the slot in the
                        // current navigation's point array, and nav_number_member_saved_in_file
                        // numbers navigations from 1 in file order.
                        int Index_buffer_read;
                        int Index = 0;
                        int nav_number_member_saved_in_file = 1;
                        int Number_GPS_Points;
                        // The loop header has no increment; every branch below moves the cursor
                        // itself, and a branch that failed to do so would loop forever.
                        for (Index_buffer_read = 0; Index_buffer_read < Buffer.Count; )
                        {
                            // Empty lines between blocks are skipped one at a time.
                            if (Buffer[Index_buffer_read] == "")
                            {

                                Index_buffer_read = Index_buffer_read + 1;
                            }
                            else
                            {
                                // Only a line starting with '*' opens a navigation. Any other
                                // non-empty line outside a block falls to the final else and is
                                // skipped.
                                if (Buffer[Index_buffer_read][0] == '*')
                                {
                                    // Counts lines from the header down to the next empty line,
                                    // header included. A header, three point lines and an empty
                                    // line give 4. A block must be followed by an empty line, or
                                    // this loop indexes past the end of Buffer and the catch
                                    // reports the error.
                                    Number_GPS_Points = 0;
                                    while (Buffer[Index_buffer_read + Number_GPS_Points] != "") Number_GPS_Points++;        // Count number of lines to store GPS points
                                    object member = new Navigation();
                                    (member as Navigation).GPS_Points = new GPS_Point[Number_GPS_Points - 1];    // Delete 1 to 1 line to avoid time save in the array
                                    // Reset per navigation so each block fills its own array from
                                    // slot 0.
                                    Index = 0;

                                    (member as Navigation).Navigation_number = nav_number_member_saved_in_file;
                                    // The date is found from the first '/' on the header: the two
                                    // characters before it are the day. Adding 3 lands on the
                                    // second '/', whose two preceding characters are the month,
                                    // and the four characters after it are the year, so the header
                                    // must hold a DD/MM/YYYY form.
                                    int Tmp_Index = Buffer[Index_buffer_read].IndexOf("/");
                                    string day = "";
                                    day += Buffer[Index_buffer_read][Tmp_Index - 2];      // Format day/month/year
                                    day += Buffer[Index_buffer_read][Tmp_Index - 1];
                                    // Each digit is turned into a number by subtracting '0', so
                                    // "0" and "7" give 0 * 10 + 7 = 7. Non-digit characters give
                                    // wrong values, and out-of-range parts make the DateTime
                                    // constructor throw.
                                    int date_nav_day = (day[0] - '0') * 10; date_nav_day += day[1] - '0';
                                    Tmp_Index = Tmp_Index + 3;
                                    day = "";
                                    day += Buffer[Index_buffer_read][Tmp_Index - 2];
                                    day += Buffer[Index_buffer_read][Tmp_Index - 1];
                                    int date_nav_month = (day[0] - '0') * 10; date_nav_month += day[1] - '0';
                                    Tmp_Index = Tmp_Index + 1;
                                    day = "";
                                    day += Buffer[Index_buffer_read][Tmp_Index];
                                    day += Buffer[Index_buffer_read][Tmp_Index + 1];
                                    day += Buffer[Index_buffer_read][Tmp_Index + 2];
                                    day += Buffer[Index_buffer_read][Tmp_Index + 3];
                                    int date_nav_year = (day[0] - '0') * 1000; date_nav_year += (day[1] - '0') * 100; date_nav_year += (day[2] - '0') * 10; date_nav_year += day[3] - '0';
                                    // The start time comes from the first point line, whose first
                                    // eight characters are read as HH:MM:SS at positions 0-1, 3-4
                                    // and 6-7.
                                    int date_nav_hour = (Buffer[Index_buffer_read + 1][0] - '0') * 10; date_nav_hour += Buffer[Index_buffer_read + 1][1] - '0';
                                    int date_nav_min = (Buffer[Index_buffer_read + 1][3] - '0') * 10; date_nav_min += Buffer[Index_buffer_read + 1][4] - '0';
                                    int date_nav_sec = (Buffer[Index_buffer_read + 1][6] - '0') * 10; date_nav_sec += Buffer[Index_buffer_read + 1][7] - '0';
                                    (member as Navigation).Date_time = new DateTime(date_nav_year, date_nav_month, date_nav_day, date_nav_hour, date_nav_min, date_nav_sec);
                                    // Sampling time is the seconds gap between the first two point
                                    // lines. It assumes the gap is under one minute. For 10:00:58
                                    // then 10:01:02 the minutes differ, so the result is (60 - 58)
                                    // + 2 = 4. A navigation of one point keeps 0.
                                    if (Buffer[Index_buffer_read + 2] != "")
                                    {
                                        // The second point line's minutes and seconds are read
                                        // from the same fixed positions as the first line's.
                                        int start_min = (Buffer[Index_buffer_read + 2][3] - '0') * 10 + (Buffer[Index_buffer_read + 2][4] - '0');
                                        int stop_sec = (Buffer[Index_buffer_read + 2][6] - '0') * 10; stop_sec += Buffer[Index_buffer_read + 2][7] - '0';
                                        if (start_min == date_nav_min)
                                            (member as Navigation).Sampling_time = (byte)(stop_sec - date_nav_sec);
                                        else
                                            (member as Navigation).Sampling_time = (byte)((60 - date_nav_sec) + stop_sec);
                                    }
                                    // Moves the cursor from the header onto the first point line.
                                    Index_buffer_read++;

                                    // Each pass parses one point line and stores it in slot Index;
                                    // the empty line ending the block stops the loop.
                                    while (Buffer[Index_buffer_read] != "")
                                    {
                                        string temp_latitude = "";
                                        // Latitude text begins at column 11, after the
                                        // eight-character time and three spaces, and runs up to
                                        // the character with code 176.
                                        int temp_Index_prep = 11;
                                        while (Buffer[Index_buffer_read][temp_Index_prep] != 176)  // Ascii 176 = degree
                                        // Latitude data          // Checking degree symbol
                                        {
                                            temp_latitude = temp_latitude + Buffer[Index_buffer_read][temp_Index_prep];
                                            temp_Index_prep++;
                                        }
                                        // The degree text is parsed as a whole number, so a sign
                                        // written in front of it passes through.
                                        int latitude_degree = Convert.ToInt16(temp_latitude);       // % 90 no longer valid because of South ie negative sign
                                        temp_Index_prep = temp_Index_prep + 1;          // Digit for minutes
                                        temp_latitude = "";
                                        // The integer minutes run up to the first apostrophe after
                                        // the degree sign.
                                        while (Buffer[Index_buffer_read][temp_Index_prep] != '\'')      // Checking minutes symbole
                                        {
                                            temp_latitude = temp_latitude + Buffer[Index_buffer_read][temp_Index_prep];
                                            temp_Index_prep++;
                                        }
                                        int latitude_minute = Convert.ToInt16(temp_latitude);                   // % 60 no longer valid because of North ie negative sign
                                        // After that apostrophe, a second numeric field runs up to
                                        // the next apostrophe.
                                        temp_Index_prep = temp_Index_prep + 1;          // Continuing ... decimal part of minutes
                                        temp_latitude = "";
                                        while (Buffer[Index_buffer_read][temp_Index_prep] != '\'')      // Checking minutes symbole
                                        {
                                            temp_latitude = temp_latitude + Buffer[Index_buffer_read][temp_Index_prep];
                                            temp_Index_prep++;
                                        }

                                        // Convert.ToSingle follows the current culture, so the
                                        // decimal separator in this field must match the machine's
                                        // settings.
                                        float latitude_minute_decimal = Convert.ToSingle(temp_latitude);
                                        // The hemisphere is kept apart from the degrees, which may
                                        // be 0, and applied to the scaled result below.
                                        bool latitude_south = (Buffer[Index_buffer_read][temp_Index_prep + 2] == 'S');

                                        temp_latitude = "";             // erase variable for longitude data
                                        // Skips from the closing apostrophe past the hemisphere
                                        // letter and one character on each side of it to the first
                                        // longitude character.
                                        temp_Index_prep = temp_Index_prep + 4;      // Next digit
                                        while (Buffer[Index_buffer_read][temp_Index_prep] != 176)  // Ascii 176 = degree
                                        // Longitude data          // Checking degree symbol
                                        {
                                            temp_latitude = temp_latitude + Buffer[Index_buffer_read][temp_Index_prep];
                                            temp_Index_prep++;
                                        }
                                        // Longitude is read with the same degree, minutes and
                                        // second-field steps as latitude.
                                        int longitude_degree = Convert.ToInt16(temp_latitude);       // % 90 no longer valid because of West ie negative sign
                                        temp_Index_prep = temp_Index_prep + 1;          // Digit for minutes
                                        temp_latitude = "";
                                        while (Buffer[Index_buffer_read][temp_Index_prep] != '\'')      // Checking minutes symbole
                                        {
                                            temp_latitude = temp_latitude + Buffer[Index_buffer_read][temp_Index_prep];
                                            temp_Index_prep++;
                                        }
                                        int longitude_minute = Convert.ToInt16(temp_latitude);                   // % 60 no longer valid because of North ie negative sign
                                        temp_Index_prep = temp_Index_prep + 1;          // Continuing ... decimal part of minutes
                                        temp_latitude = "";
                                        while (Buffer[Index_buffer_read][temp_Index_prep] != '\'')      // Checking minutes symbole
                                        {
                                            temp_latitude = temp_latitude + Buffer[Index_buffer_read][temp_Index_prep];
                                            temp_Index_prep++;
                                        }
                                        float longitude_minute_decimal = Convert.ToSingle(temp_latitude);

                                        bool longitude_west = false;
                                        // Either 'W' or 'O' after the longitude marks west; any
                                        // other letter leaves the value positive.
                                        if (Buffer[Index_buffer_read][temp_Index_prep + 2] == 'W') longitude_west = true;
                                        if (Buffer[Index_buffer_read][temp_Index_prep + 2] == 'O') longitude_west = true;      // 'O' means 'West' in french

                                        // Result ends as degrees times 1,000,000: degrees *
                                        // 1,000,000 + minutes * 1,000,000 / 60 + second field *
                                        // 1,000,000 / 3600. For 45, 30 and 36: 36 * 10000 / 60 =
                                        // 6000, plus 300000 gives 306000, times 100 / 60 gives
                                        // 510000, plus 45,000,000 gives 45,510,000.
                                        float Result = latitude_minute_decimal * 10000 / 60;     // Transition from subtle unit to decimal unit
                                        Result = Result + latitude_minute * 10000;          // Same for integer part
                                        Result = Result * 100 / 60;                 // Same for over multiply factor for decimal accuracy in minutes
                                        // The sign is applied after the degrees are added, so a
                                        // southern value with 0 degrees still turns negative: 0,
                                        // 30, 0 south gives -500,000.
                                        if (latitude_south)
                                        {
                                            Result = Result + latitude_degree * 1000000;
                                            Result = -Result;
                                        }
                                        else Result = Result + latitude_degree * 1000000;
                                        // Longitude goes through the same scaling; a west letter
                                        // negates the total after the degrees are added.
                                        float Result1 = longitude_minute_decimal * 10000 / 60;     // Transition from subtle unit to decimal unit
                                        Result1 = Result1 + longitude_minute * 10000;          // Same for integer part
                                        Result1 = Result1 * 100 / 60;                 // Same for over multiply factor for decimal accuracy in minutes
                                        if (longitude_west)
                                        {
                                            Result1 = Result1 + longitude_degree * 1000000;
                                            Result1 = -Result1;
                                        }
                                        else Result1 = Result1 + longitude_degree * 1000000;

                                        GPS_Point member1 = new GPS_Point();
                                        // The float-to-Int32 casts drop any fraction, rounding
                                        // toward zero.
                                        member1.latitude = (Int32)Result;
                                        member1.longitude = (Int32)Result1;

                                        // Decode altitude
                                        int temp_altitude_msb = Buffer[Index_buffer_read].IndexOf("Alt:");
                                        // A line without "Alt:" stores altitude 0.
                                        if (temp_altitude_msb == -1)
                                            member1.altitude = 0;
                                        else
                                        {
                                            // The altitude number runs from after "Alt:" to the
                                            // next space. The character after that space chooses
                                            // the unit.
                                            temp_altitude_msb = temp_altitude_msb + 4;
                                            string tst_alti = "";
                                            while (Buffer[Index_buffer_read][temp_altitude_msb] != ' ')
                                            {
                                                tst_alti = tst_alti + Buffer[Index_buffer_read][temp_altitude_msb];
                                                temp_altitude_msb++;
                                            }
                                            float temp_altitude = Convert.ToSingle(tst_alti);
                                            // A unit word starting with 'F' is divided by 3.281
                                            // and anything else is taken as metres. "Alt:328 Feet"
                                            // gives 328 / 3.281 = 99.97, stored as 99 because the
                                            // cast to short truncates.
                                            if (Buffer[Index_buffer_read][temp_altitude_msb + 1] == 'F') member1.altitude = (short)(temp_altitude / 3.281);                  // Feet to meters
                                            else member1.altitude = (short)temp_altitude;
                                        }

                                        // Decode Track
                                        int temp_track_msb = Buffer[Index_buffer_read].IndexOf("Track:");
                                        // A missing "Track:" stores 0. Otherwise the text up to
                                        // the degree sign must be a whole number in ushort range,
                                        // or Convert.ToUInt16 throws.
                                        if (temp_track_msb == -1)
                                            member1.track = 0;
                                        else
                                        {
                                            temp_track_msb = temp_track_msb + 6;
                                            string tst_track = "";
                                            while (Buffer[Index_buffer_read][temp_track_msb] != 176)    // Symbol for degree
                                            {
                                                tst_track = tst_track + Buffer[Index_buffer_read][temp_track_msb];
                                                temp_track_msb++;
                                            }
                                            member1.track = Convert.ToUInt16(tst_track);
                                        }

                                        // Decode Speed
                                        int temp_speed_msb = Buffer[Index_buffer_read].IndexOf("Speed:");
                                        // Speed is stored in tenths, so "Speed:12.5 Kts" becomes
                                        // 125. When no speed label is present, instant_speed keeps
                                        // whatever value a new GPS_Point starts with.
                                        if (temp_speed_msb != -1)
                                        {
                                            temp_speed_msb = temp_speed_msb + 6;
                                            string tst_speed = "";
                                            while (Buffer[Index_buffer_read][temp_speed_msb] != ' ')
                                            {
                                                tst_speed = tst_speed + Buffer[Index_buffer_read][temp_speed_msb];
                                                temp_speed_msb++;
                                            }
                                            float temp_speed = Convert.ToSingle(tst_speed);
                                            member1.instant_speed = (ushort)(temp_speed * 10);
                                        }
                                        // "Vitesse:" is read the same way as "Speed:"; if a line
                                        // held both labels, this later one would overwrite the
                                        // first.
                                        temp_speed_msb = Buffer[Index_buffer_read].IndexOf("Vitesse:");
                                        if (temp_speed_msb != -1)
                                        {
                                            temp_speed_msb = temp_speed_msb + 8;
                                            string tst_speed = "";
                                            while (Buffer[Index_buffer_read][temp_speed_msb] != ' ')
                                            {
                                                tst_speed = tst_speed + Buffer[Index_buffer_read][temp_speed_msb];
                                                temp_speed_msb++;
                                            }
                                            float temp_speed = Convert.ToSingle(tst_speed);
                                            member1.instant_speed = (ushort)(temp_speed * 10);
                                        }

                                        // The roll angle is parsed as a float and cast to sbyte,
                                        // which drops the fraction: -12.7 becomes -12.
                                        int temp_tilt_angle_msb = Buffer[Index_buffer_read].IndexOf("Roll:");
                                        if (temp_tilt_angle_msb != -1)
                                        {
                                            temp_tilt_angle_msb = temp_tilt_angle_msb + 5;
                                            string tst_tilt_angle = "";
                                            while (Buffer[Index_buffer_read][temp_tilt_angle_msb] != 176)    // Symbol for degree
                                            {
                                                tst_tilt_angle = tst_tilt_angle + Buffer[Index_buffer_read][temp_tilt_angle_msb];
                                                temp_tilt_angle_msb++;
                                            }
                                            float temp_tilt_angle = Convert.ToSingle(tst_tilt_angle);
                                            member1.tilt_angle = (sbyte)temp_tilt_angle;
                                        }
                                        // "Gite:" is handled like "Roll:" and, when present,
                                        // overwrites it.
                                        temp_tilt_angle_msb = Buffer[Index_buffer_read].IndexOf("Gite:");
                                        if (temp_tilt_angle_msb != -1)
                                        {
                                            temp_tilt_angle_msb = temp_tilt_angle_msb + 5;
                                            string tst_tilt_angle = "";
                                            while (Buffer[Index_buffer_read][temp_tilt_angle_msb] != 176)    // Symbol for degree
                                            {
                                                tst_tilt_angle = tst_tilt_angle + Buffer[Index_buffer_read][temp_tilt_angle_msb];
                                                temp_tilt_angle_msb++;
                                            }
                                            float temp_tilt_angle = Convert.ToSingle(tst_tilt_angle);
                                            member1.tilt_angle = (sbyte)temp_tilt_angle;
                                        }

                                        (member as Navigation).GPS_Points[Index] = member1;

                                        // The navigation is added to Navigations only once its
                                        // last point is stored, which is when the next line is
                                        // empty. The file number then advances for the next block.
                                        if (Buffer[Index_buffer_read + 1] == "")
                                        {
                                            Navigations.Add(member as Navigation);
                                            nav_number_member_saved_in_file = nav_number_member_saved_in_file + 1;
                                        }
                                        // Index and the cursor advance together, one slot per
                                        // point line.
                                        Index++;
                                        Index_buffer_read++;
                                    }
                                }
                                else Index_buffer_read++;
                            }
                        }//  End of for
                    }   // End of if ((myStream = openFileDialog1.OpenFile())
                    // Refreshes the text box from the rebuilt list; this runs even if OpenFile
                    // returned null, in which case the list is unchanged.
                    update_text_box_GPS(Navigations);
                    Set_ProgressBarGPSVisible("false");
                }   // End of try
                catch (Exception ex)
                {
                    // The exception message is shown to the user; the list is not rolled back.
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }   // End of catch
            }   // End of if (openFileDialog1.ShowDialog() ...
        }   // End if buttonGPSopenfile

        // Button GPS file save : save to file
        private void buttongpssavetofile(object sender, EventArgs e)
        {
            // With nothing loaded the dialog is never shown.
            if (Navigations.Count == 0) return;     // If no data, no need to process further
            Stream myStream;
            var SaveFileDialog1 = new SaveFileDialog
            {
                Filter = "NOVASAIL GPS data files (*.gps)|*.gps"
            };
            // Only the exact value "Francais" selects French text here and in every other language
            // check below.
            if (param_user.language == "Francais") SaveFileDialog1.Title = "Sauvegarde des données GPS";
            else SaveFileDialog1.Title = "Save your gps data";
            // The dialog result is not checked; a fresh dialog left with Cancel keeps an empty
            // FileName, so the test below skips writing.
            SaveFileDialog1.ShowDialog();
            if (SaveFileDialog1.FileName != "")
            {
                // SaveFileDialog.OpenFile creates the chosen file or truncates an existing one.
                if ((myStream = SaveFileDialog1.OpenFile()) != null)
                {
                    // Disposing the writer at the end of this block also closes myStream.
                    using (StreamWriter sw = new StreamWriter(myStream))
                    {
                        // Count number of lines to store data
                        int number_line = 0;
                        // Counts 1 header line, one line per point and 3 spare lines per
                        // navigation. Two navigations of 5 points give 2 * (1 + 5 + 3) = 18. The
                        // writing loop uses only one spare line per navigation, so BufferLine
                        // always has room, and the total also scales the progress bar.
                        foreach (Navigation member in Navigations)
                        {
                            number_line += 1;               // 1 line for header per navigation
                            foreach (GPS_Point member1 in member.GPS_Points)
                            {
                                number_line += 1;    // 1 line pour 1 point GPS
                            }
                            number_line += 3;       // 3 blank lines between each navigations.
                        }

                        // BufferLine keeps a copy of each line; the file content comes from the
                        // WriteLine calls.
                        string[] BufferLine = new string[number_line];
                        int index_line = 0;
                        foreach (Navigation member in Navigations)
                        {
                            // A running timestamp for this navigation, advanced after every point
                            // by its sampling time.
                            DateTime date_time_save_buffer = member.Date_time;

                            // DayOfWeek.ToString returns English names, which the switch below
                            // replaces with French ones when needed.
                            string day_nav = member.Date_time.DayOfWeek.ToString();
                            if (param_user.language == "Francais")
                            {
                                switch (day_nav)
                                {
                                    case "Monday":
                                        day_nav = "Lundi";
                                        break;
                                    case "Tuesday":
                                        day_nav = "Mardi";
                                        break;
                                    case "Wednesday":
                                        day_nav = "Mercredi";
                                        break;
                                    case "Thursday":
                                        day_nav = "Jeudi";
                                        break;
                                    case "Friday":
                                        day_nav = "Vendredi";
                                        break;
                                    case "Saturday":
                                        day_nav = "Samedi";
                                        break;
                                    case "Sunday":
                                        day_nav = "Dimanche";
                                        break;
                                }
                            }

                            // The leading '*' is what the loader uses to spot a header.
                            // ToShortDateString follows the current culture, and the loader reads
                            // the date from digits around the first two '/' characters, so
                            // reloading depends on a DD/MM/YYYY short date format.
                            BufferLine[index_line] = "*********          Navigation  " + member.Navigation_number + "   --   " + day_nav + "  " + member.Date_time.ToShortDateString() + "          *********";
                            sw.WriteLine(BufferLine[index_line]);
                            index_line = index_line + 1;

                            int inc_member = 0;
                            double instant_distance = 0;
                            foreach (GPS_Point member1 in member.GPS_Points)
                            {
                                // TimeOfDay prints as HH:MM:SS, eight characters, and three spaces
                                // follow, so the latitude starts at column 11, where the loader
                                // begins reading it.
                                BufferLine[index_line] = date_time_save_buffer.TimeOfDay.ToString() + "   " + Convertdegdecimaltolatitude(member.GPS_Points[inc_member].latitude) + "  " + Convertdegdecimaltolongitude(member.GPS_Points[inc_member].longitude) + "   ";
                                if (param_user.language == "Francais")
                                {
                                    // The labels "Alt:", "Track:" and "Vitesse:" match the
                                    // loader's searches. The unit word does not start with 'F', so
                                    // altitude reloads as metres, and speed is divided by 10.0 to
                                    // undo the tenths.
                                    BufferLine[index_line] = BufferLine[index_line] + "Alt:" + member.GPS_Points[inc_member].altitude + " Mètres   Track:" + member.GPS_Points[inc_member].track + "°     ";
                                    BufferLine[index_line] = BufferLine[index_line] + "Vitesse:" + member.GPS_Points[inc_member].instant_speed / 10.0 + " Nds          ";
                                }
                                else
                                {
                                    // Same fields in English; "Speed:" is the label the loader
                                    // reads in this case.
                                    BufferLine[index_line] = BufferLine[index_line] + "Alt:" + member.GPS_Points[inc_member].altitude + " Meters   Track:" + member.GPS_Points[inc_member].track + "°     ";
                                    BufferLine[index_line] = BufferLine[index_line] + "Speed:" + member.GPS_Points[inc_member].instant_speed / 10.0 + " Kts          ";
                                }
                                // Distance accumulates from the first point, which shows 0. Each
                                // later point adds Compute_distance to its predecessor. The total
                                // is divided by 1852, the metres in a nautical mile, and rounded
                                // to three decimals.
                                if (inc_member > 0) instant_distance = instant_distance + Compute_distance(member.GPS_Points[inc_member], member.GPS_Points[inc_member - 1]);
                                BufferLine[index_line] = BufferLine[index_line] + "Dist:" + Math.Round((instant_distance / 1852),3) + " Nm";
                                sw.WriteLine(BufferLine[index_line]);
                                index_line = index_line + 1;
                                inc_member++;

                                // Times are rebuilt rather than stored per point. A navigation
                                // starting at 10:00:00 with a sampling time of 2 writes 10:00:00,
                                // 10:00:02, 10:00:04 and so on.
                                date_time_save_buffer = date_time_save_buffer.AddSeconds(member.Sampling_time); // Update current time relating to sampling time and time elapsed since last sample

                                // Progress is the share of counted lines written: 9 lines out of
                                // 18 give 900 / 19 = 47. The cap at 100 keeps the value inside the
                                // bar's range.
                                int prog_var = (100 * (index_line)) / (number_line + 1);               // Progess bar

                                if (prog_var <= 100) progressBarGPS.Value = prog_var;
                                else progressBarGPS.Value = 100;
                            }
                            // WriteLine after "\r\n" leaves empty lines that close the block,
                            // which the loader needs to find its end.
                            BufferLine[index_line] = "\r\n";        // 2 blank lines
                            sw.WriteLine(BufferLine[index_line]);
                            index_line = index_line + 1;
                        }
                    }
                    myStream.Close();
                }
            }
        }

        // Button to read Waypoints from device
        private void Button_ReadWPfromdevice(object sender, EventArgs e)
        {
            // Both the USB link and the device link must report CONNECTED, otherwise the click
            // does nothing.
            if (Communication_State == USB_COMMUNICATION_STATE_MACHINE.CONNECTED && NS_Device_Communication_State == LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED)
            {
                // Read pointer VS transmission length
                int Transmission_Length = 19;
                // Tx_Address and Buf are filled in below, but the request itself is made through
                // Send_Read_Memory_Adress.
                int Tx_Address = 0;
                // Timer 2 is stopped so its periodic work does not use the port during the
                // exchange; it is restarted at the end on every path inside this block.
                Stop_Timer2();                                                  // Stop SysTick timer 2
                // Prepare constructions
                byte[] Buf = new byte[Transmission_Length];
                Buf[0] = 0x26;
                Buf[1] = (byte)(Transmission_Length / 0x100);                                         // Format the control uint16
                Buf[2] = (byte)(Transmission_Length & 0xFF);
                Buf[3] = (byte)(Tx_Address / 0x100);
                Buf[4] = (byte)(Tx_Address & 0xFF);
                Buf[5] = SEND_NOW_TO_CC2500;
                Buf[6] = 0;                                             // Format the header
                Buf[7] = 11;
                Buf[8] = 0x7F;
                Buf[9] = 0x09;
                Buf[10] = CC2500_NS360RC_DEVICE_ADDRESS;                                  // Format the data payload
                Buf[11] = READ_MEMORY_ADRESS_FROM;
                int Memory_address = FLASH_DATA_WP_START_ADDR;
                Buf[12] = (byte)(Memory_address >> 16);
                Buf[13] = (byte)(Memory_address >> 8);
                Buf[14] = (byte)(Memory_address >> 0);
                int nb_bytes_to_read = 1200;
                Buf[15] = (byte)(nb_bytes_to_read / 0x100);
                Buf[16] = (byte)(nb_bytes_to_read % 0x100);
                ushort crc = 0xFFFF;

                for (byte i = 9; i <= 16; i++)
                    crc = culCalcCRC(Buf[i], crc);

                Buf[17] = (byte)(crc >> 8);
                Buf[18] = (byte)(crc & 0xFF);
                // The waypoint progress bar is shown while the device is read.
                progressBarWP.Value = 0;
                progressBarWP.Visible = true;

                // The reply flag is cleared and both port buffers are emptied so that leftover
                // bytes are not taken as this reply.
                COM_Port_Received_READ_MEMORY_ADRESS_FROM = false;
                NSCOMport_DiscardInBuffer();
                NSCOMport_DiscardOutBuffer();
                byte[] Read_buffer = new byte[4096];    // Mapped part in flash
                // Requests 120 bytes from the waypoint flash area. A nonzero Rx_Retry after the
                // call is treated as success.
                byte[] temp_Read_buffer_chunk = Send_Read_Memory_Adress(FLASH_DATA_WP_START_ADDR, 120, 500);
                if(Rx_Retry!=0)
                {
                    // Only the first 120 bytes come from the device. The following loop copies
                    // 1200 bytes, so positions 120 to 1199 of buffer_WP_Data_Received receive
                    // zeros from the fresh 4096-byte Read_buffer.
                    for (uint i = 0; i < 120; i++) Read_buffer[i] = temp_Read_buffer_chunk[i];
                    // Put received data into specific buffer for computation
                    for (int i = 0; i < nb_bytes_to_read; i++)
                        buffer_WP_Data_Received[i] = Read_buffer[i];
                    progressBarWP.Value = 100;
                    NSCOMport_DiscardInBuffer();
                    // Update_WP then works from buffer_WP_Data_Received.
                    Update_WP();
                }
                // The bar is hidden and the timer restarted whether or not data arrived; on
                // failure nothing is shown to the user.
                progressBarWP.Visible = false;
                Start_Timer2();                                            // Start SysTick timer 2
            }   //end statemachine comparaison
        }

        // Button to write Waypoints to device
        private void Button_SaveWPtodevice(object sender, EventArgs e)
        {
            // Same connection check as the read handler.
            if (Communication_State == USB_COMMUNICATION_STATE_MACHINE.CONNECTED && NS_Device_Communication_State == LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED)
            {
                // The buffer starts all zero, and only its first 120 bytes are sent.
                byte[] Buffer_data_to_send = new byte[1500];
                Stop_Timer2();                                                      // Stop SysTick timer 2
                progressBarWP.Value = 0;
                progressBarWP.Visible = true;
                // Ten waypoints are packed, each WP_RECORD_LENGTH bytes apart: latitude and
                // longitude as 32-bit little-endian ints, then the name from offset 8.
                for (int i = 0; i < 10; i++)             // Convert Data to specific buffer to send and fill buffer to send (erase before to set unused WP to 0)
                {
                    // The converted coordinate is multiplied by 10 here and by 1,000,000 when
                    // packed. A null result from the conversion is packed as 0.
                    double? lat = Wp_Convertlatitudetodegdecimal((WPBindingSource[i] as Waypoint).Wp_Latitude) * 10;
                    double? lon = Wp_Convertlongitudetodegdecimal((WPBindingSource[i] as Waypoint).Wp_Longitude) * 10;
                    if (lat == null) lat = 0;
                    if (lon == null) lon = 0;
                    // Bytes are stored low byte first. A packed value of 45,000,000, hex 02AEA540,
                    // becomes 40 A5 AE 02.
                    Buffer_data_to_send[WP_RECORD_LENGTH * i] = (byte)((int)(lat * 1000000));        // 32 bits latitude
                    Buffer_data_to_send[1 + WP_RECORD_LENGTH * i] = (byte)((int)(lat * 1000000) >> 8);
                    Buffer_data_to_send[2 + WP_RECORD_LENGTH * i] = (byte)((int)(lat * 1000000) >> 16);
                    Buffer_data_to_send[3 + WP_RECORD_LENGTH * i] = (byte)((int)(lat * 1000000) >> 24);
                    Buffer_data_to_send[4 + WP_RECORD_LENGTH * i] = (byte)((int)(lon * 1000000));        // 32 bits longitude
                    Buffer_data_to_send[5 + WP_RECORD_LENGTH * i] = (byte)((int)(lon * 1000000) >> 8);
                    Buffer_data_to_send[6 + WP_RECORD_LENGTH * i] = (byte)((int)(lon * 1000000) >> 16);
                    Buffer_data_to_send[7 + WP_RECORD_LENGTH * i] = (byte)((int)(lon * 1000000) >> 24);
                    // At most the first four characters of the name are copied. Each char keeps
                    // only its low 8 bits, and += on a zeroed byte acts as a plain store.
                    int number_of_char = (WPBindingSource[i] as Waypoint).Wp_Name.Length;
                    int k = 0;
                    while ((k < number_of_char) && (k < 4))
                    {
                        Buffer_data_to_send[8 + k + WP_RECORD_LENGTH * i] += (byte)(WPBindingSource[i] as Waypoint).Wp_Name.ToCharArray()[k];          // Changed to 8 after test cycling
                        k = k + 1;
                    }
                }

                // Three attempts are allowed. Each pass resends the record block. The loop ends
                // when Check_Retry_Counter returns true, or otherwise when the write reply arrives
                // within the 3000 passed to the wait; the wait is skipped once the counter check
                // returns true.
                Rx_Retry = 3;
                COM_Port_Received_WRITE_MEMORY_ADRESS_FROM = false;
                do
                {
                    NSCOMport_DiscardInBuffer();
                    NSCOMport_DiscardOutBuffer();
                    Send_Write_Memory_Adress(EEPROM_WRITE_WP_START_ADDR, Buffer_data_to_send, 120);
                }
                while (!Check_Retry_Counter() && !Wait_For_COM_PORT_RX_WRITE_MEMORY_ADRESS_FROM(3000));

                // No message reports whether the write was acknowledged.
                progressBarWP.Visible = false;
                NSCOMport_DiscardInBuffer();
                Start_Timer2();                             // Start SysTick timer 2
            }
        }

        // Button to erase Waypoints
        private void Button_Erase_WP(object sender, EventArgs e)
        {
            // Same connection check as the other device handlers.
            if (Communication_State == USB_COMMUNICATION_STATE_MACHINE.CONNECTED && NS_Device_Communication_State == LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED)
            {
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result;
                if (param_user.language == "Francais") result = MessageBox.Show("Etes vous sûr?", "Confirmation effacement des Waypoints", buttons);
                else result = MessageBox.Show("Are you sure?", "Waypoints data erase confirmation", buttons);
                // Answering No returns before the timer is stopped, so nothing needs restoring.
                if (result == DialogResult.No)
                    return;

                Stop_Timer2();
                progressBarWP.Value = 0;
                progressBarWP.Visible = true;
                COM_Port_Received_WRITE_MEMORY_ADRESS_FROM = false;

                // Preparation of buffer to send
                byte[] Buffer_data_to_send = new byte[120];
                // Records are WP_RECORD_LENGTH bytes here. Coordinates are zeroed and bytes 8 to 11
                // of each record, the name area, are set to '-' (0x2D).
                for (int i = 0; i < 120; i++)                    // Set buffer to 0x00, then bufferos received by CC2500 to 0xFF
                    Buffer_data_to_send[i] = 0x00;
                for (int i = 8; i < 120; i = i + WP_RECORD_LENGTH)                    // Set buffer to 0x00, then buffer os received by CC2500 to 0xFF
                    Buffer_data_to_send[i] = 0x2D;
                for (int i = 9; i < 120; i = i + WP_RECORD_LENGTH)                    // Set buffer to 0x00, then buffer os received by CC2500 to 0xFF
                    Buffer_data_to_send[i] = 0x2D;
                for (int i = 10; i < 120; i = i + WP_RECORD_LENGTH)                    // Set buffer to 0x00, then buffer os received by CC2500 to 0xFF
                    Buffer_data_to_send[i] = 0x2D;
                for (int i = 11; i < 120; i = i + WP_RECORD_LENGTH)                    // Set buffer to 0x00, then buffer os received by CC2500 to 0xFF
                    Buffer_data_to_send[i] = 0x2D;

                Rx_Retry = 3;
                COM_Port_Received_WRITE_MEMORY_ADRESS_FROM = false;
                // Each pass sends the erase block. While Check_Retry_Counter returns false, the
                // handler waits for the reply and resends with continue if none arrives. A reply
                // sets the bar to 100 and pauses 200 ms before leaving. When the counter check
                // returns true the loop ends without setting the bar to 100.
                while (true)
                {
                    NSCOMport_DiscardInBuffer();
                    NSCOMport_DiscardOutBuffer();
                    Send_Write_Memory_Adress(EEPROM_WRITE_WP_START_ADDR, Buffer_data_to_send, 120);
                    if (!Check_Retry_Counter())
                    {
                        if (!Wait_For_COM_PORT_RX_WRITE_MEMORY_ADRESS_FROM(3000))
                            continue;
                        NSCOMport_DiscardOutBuffer();
                        progressBarWP.Value = 100;
                        Wait_ms(200);
                    }
                    break;
                }

                // The bar is hidden, the input buffer emptied and timer 2 restarted on both
                // outcomes.
                progressBarWP.Visible = false;
                NSCOMport_DiscardInBuffer();
                Start_Timer2();
            }
        }

        // Show report about Waypoints and Routes
        private void Routes_Button_click(object sender, EventArgs e)
        {
            // The routes screen opens only when the binding source holds exactly 100 entries; any
            // other count shows a load prompt in the user's language.
            if (WPBindingSource.Count == 100)
            {
                // The flag is set before the screen is shown, and this handler never clears it, so
                // within this handler a second click does not open another screen.
                if (!Routes_screen_is_displayed)
                {
                    Routes_screen myNewForm = new Routes_screen(WPBindingSource, param_user.language);
                    // routeForm is the instance shown, modally, so this handler blocks until it is
                    // closed.
                    var routeForm = new Routes_screen(WPBindingSource, param_user.language);
                    Routes_screen_is_displayed = true;
                    routeForm.ShowDialog();
                }
            }
            else
            {
                if (param_user.language == "Francais")
                    MessageBox.Show("Charger les Waypoints");
                else
                    MessageBox.Show("Load Waypoints first");
                return;
            }
        }

        // Save button setup
        private void setupsavetodevice(object sender, EventArgs e)
        {
            // Same connection check as the other device handlers.
            if (Communication_State == USB_COMMUNICATION_STATE_MACHINE.CONNECTED && NS_Device_Communication_State == LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED)
            {
                Stop_Timer2();                                              // Stop SysTick timer 2
                progressBarSetup.Value = 0;
                progressBarSetup.Visible = true;
                // Six attempts are allowed here, each waiting 500 for the write reply, in the same
                // loop form as the waypoint save.
                Rx_Retry = 6;
                COM_Port_Received_WRITE_MEMORY_ADRESS_FROM = false;
                // Initialize buffer containing data to send for setup
                byte[] Buffer_data_to_send = new byte[SETUP_DATA_LENGTH];

                // Selected indexes are stored as they are. A combo box with no selection has index
                // -1, which makes Convert.ToByte throw.
                Buffer_data_to_send[2] = Convert.ToByte(comboBoxWPheading.SelectedIndex);
                Buffer_data_to_send[3] = Convert.ToByte(comboBoxWPspeed.SelectedIndex);
                Buffer_data_to_send[4] = Convert.ToByte(comboBoxWPdistance.SelectedIndex);

                Buffer_data_to_send[6] = Convert.ToByte(comboBoxWPDiffheading.SelectedIndex);

                // The logger value is stored as index + 1, so index 0 is sent as 1; the load
                // handler subtracts 1 again.
                Buffer_data_to_send[7] = Convert.ToByte(comboBoxLoggerGPS.SelectedIndex + 1);
                Buffer_data_to_send[8] = Convert.ToByte(comboBoxLoggerGPScondition.SelectedIndex);

                // Indexes 0 to 6 map to values 3 to 9, and any other index, including 7, maps to
                // 10. Loading maps 3 to 9 back to 0 to 6 and anything else to 7.
                if (comboBoxSpeedAverageTime.SelectedIndex == 0) Buffer_data_to_send[9] = 3;
                else if (comboBoxSpeedAverageTime.SelectedIndex == 1) Buffer_data_to_send[9] = 4;
                else if (comboBoxSpeedAverageTime.SelectedIndex == 2) Buffer_data_to_send[9] = 5;
                else if (comboBoxSpeedAverageTime.SelectedIndex == 3) Buffer_data_to_send[9] = 6;
                else if (comboBoxSpeedAverageTime.SelectedIndex == 4) Buffer_data_to_send[9] = 7;
                else if (comboBoxSpeedAverageTime.SelectedIndex == 5) Buffer_data_to_send[9] = 8;
                else if (comboBoxSpeedAverageTime.SelectedIndex == 6) Buffer_data_to_send[9] = 9;
                else Buffer_data_to_send[9] = 10;

                Buffer_data_to_send[10] = Convert.ToByte(comboBoxSpeedSensitivity.SelectedIndex);

                Buffer_data_to_send[11] = Convert.ToByte(comboBoxCOG_Sensitivity.SelectedIndex);    // COG filter choice - Added 15/11/2017
                // The offset index is split low byte first over positions 13 and 14: index 150
                // gives 150 and 0. Loading joins them back with ReadUInt16Little.
                Buffer_data_to_send[13] = (byte)((comboBoxSLDOffset.SelectedIndex) & 0xff);      // Offset for SOG and COG computation to be equal when stop (for GPS 0.2 has seems ok) // Added 10/01/2018
                Buffer_data_to_send[14] = (byte)((comboBoxSLDOffset.SelectedIndex) / 256);

                do
                {
                    NSCOMport_DiscardInBuffer();
                    NSCOMport_DiscardOutBuffer();
                    // The write targets 0x80000 + base_offset, while the load handler reads from
                    // base_offset.
                    Send_Write_Memory_Adress(0x80000 + base_offset, Buffer_data_to_send, SETUP_DATA_LENGTH);
                }
                while (!Check_Retry_Counter() && !Wait_For_COM_PORT_RX_WRITE_MEMORY_ADRESS_FROM(500));
                
                NSCOMport_DiscardInBuffer();
                Start_Timer2();                                             // Start sys tick timer 2
                // The bar is set to 100 and hidden whatever the outcome of the retry loop.
                progressBarSetup.Value = 100;
                progressBarSetup.Visible = false;
            }
        }

        /// <summary>
        /// Combines two bytes, low byte first: 0x34 at index and 0x12 at index + 1 give 0x1234,
        /// which is 4660. index + 1 must be inside the array.
        /// </summary>
        private int ReadUInt16Little(byte[] temp, int index)
        {
            return (((temp[index + 1] << 8) | temp[index]));
        }

        // Load button setup
        private void setuploadfromdevice(object sender, EventArgs e)
        {
            // Same connection check as the other device handlers.
            if (Communication_State == USB_COMMUNICATION_STATE_MACHINE.CONNECTED && NS_Device_Communication_State == LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED)
            {
                int temp;
                // Initialize reception buffers
                byte[] tempBuffer;   // Send read memory address including : CRC
                // Timer 2 is stopped and both port buffers emptied before the request, so stale
                // bytes are not taken as the reply.
                Stop_Timer2();                                  // Stop SysTick timer 2
                NSCOMport_DiscardInBuffer();
                NSCOMport_DiscardOutBuffer();
                progressBarSetup.Value = 0;
                progressBarSetup.Visible = true;

                // Process
                tempBuffer = Send_Read_Memory_Adress(base_offset, SETUP_DATA_LENGTH, 200);
                // A nonzero Rx_Retry after the read is taken as success. On failure the combo
                // boxes keep their current selections.
                if (Rx_Retry != 0)
                {
                    progressBarSetup.Value = 100;

                    // Assign received value as per combobox selected index value. In case of 0xFF, chose default index
                    int temp4_uint = tempBuffer[9];
                    // Values 3 to 9 select indexes 0 to 6; anything else, such as an erased 0xFF
                    // byte, selects index 7.
                    if (temp4_uint == 3) comboBoxSpeedAverageTime.SelectedIndex = 0;
                    else if (temp4_uint == 4) comboBoxSpeedAverageTime.SelectedIndex = 1;
                    else if (temp4_uint == 5) comboBoxSpeedAverageTime.SelectedIndex = 2;
                    else if (temp4_uint == 6) comboBoxSpeedAverageTime.SelectedIndex = 3;
                    else if (temp4_uint == 7) comboBoxSpeedAverageTime.SelectedIndex = 4;
                    else if (temp4_uint == 8) comboBoxSpeedAverageTime.SelectedIndex = 5;
                    else if (temp4_uint == 9) comboBoxSpeedAverageTime.SelectedIndex = 6;
                    else comboBoxSpeedAverageTime.SelectedIndex = 7;

                    // Positions 13 and 14 form the offset; values 0 to 200 are used as the index
                    // and anything larger falls back to 0.
                    temp = ReadUInt16Little(tempBuffer, 13);
                    if (temp >= 0 && temp <= 200) comboBoxSLDOffset.SelectedIndex = (int)temp;
                    else comboBoxSLDOffset.SelectedIndex = 0;

                    // A byte is never below 0, so only the upper bound of 10 matters. Out-of-range
                    // values select index 4.
                    temp4_uint = tempBuffer[2];
                    if (temp4_uint >= 0 && temp4_uint <= 10) comboBoxWPheading.SelectedIndex = (int)temp4_uint;
                    else comboBoxWPheading.SelectedIndex = 4;

                    temp4_uint = tempBuffer[3];
                    if (temp4_uint >= 0 && temp4_uint <= 10) comboBoxWPspeed.SelectedIndex = (int)temp4_uint;
                    else comboBoxWPspeed.SelectedIndex = 4;

                    temp4_uint = tempBuffer[4];
                    if (temp4_uint >= 0 && temp4_uint <= 10) comboBoxWPdistance.SelectedIndex = (int)temp4_uint;
                    else comboBoxWPdistance.SelectedIndex = 4;

                    temp4_uint = tempBuffer[6];
                    if (temp4_uint >= 0 && temp4_uint <= 10) comboBoxWPDiffheading.SelectedIndex = (int)temp4_uint;
                    else comboBoxWPDiffheading.SelectedIndex = 4;

                    // Sensitivity values above 2 fall back to index 1.
                    temp4_uint = tempBuffer[10];
                    if (temp4_uint >= 0 && temp4_uint <= 2) comboBoxSpeedSensitivity.SelectedIndex = (int)temp4_uint;
                    else comboBoxSpeedSensitivity.SelectedIndex = 1;

                    temp4_uint = tempBuffer[11];
                    if (temp4_uint >= 0 && temp4_uint <= 2) comboBoxCOG_Sensitivity.SelectedIndex = (int)temp4_uint;
                    else comboBoxCOG_Sensitivity.SelectedIndex = 1;

                    // Positions 7 and 8 are read as one value: the low byte holds the logger value
                    // and the high byte the logger condition. With 5 and 1, temp is 0x0105, the
                    // masked low part 5 selects index 4, and the high part 1 selects condition 1.
                    // Masked values outside 1 to 30 select index 2.
                    temp = ReadUInt16Little(tempBuffer, 7);
                    if ((temp & 0x7F) >= 1 && (temp & 0x7F) <= 30) comboBoxLoggerGPS.SelectedIndex = (int)((temp & 0x7F) - 1);
                    else comboBoxLoggerGPS.SelectedIndex = 2;

                    // Only a high byte of 1 or 2 selects that condition index; any other value
                    // selects 0.
                    if ((uint)(temp >> 8) == 2) comboBoxLoggerGPScondition.SelectedIndex = 2;
                    else if ((uint)(temp >> 8) == 1) comboBoxLoggerGPScondition.SelectedIndex = 1;   
                    else comboBoxLoggerGPScondition.SelectedIndex = 0;
                }
                // The bar is hidden and timer 2 restarted whether or not the read succeeded.
                progressBarSetup.Visible = false;
                Start_Timer2();    // Start SysTick timer 2
            }
        }
    }   // End class main
}   // End namespace
