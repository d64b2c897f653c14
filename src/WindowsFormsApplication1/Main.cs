/*
 * Writes each recorded navigation in Navigations to its own file in a folder the user picks. The
 * format is KML, a ".tc" track, a ".nmea" sentence list or GPX, chosen through a modal
 * Export_GPS_Data_Screen. All four branches build the file name the same way, from the navigation
 * number, the weekday and the start time. Each walks nav.GPS_Points in order until the first null
 * slot and divides latitude and longitude by one million on output. The ".tc", ".nmea" and GPX
 * branches shift the start time by the offset in param_user.timezone, then step it by
 * nav.Sampling_time seconds per point.
 */
using System;
using System.Windows.Forms;

using Lorvatra.Types;

using WindowsFormsApplication.Properties;

using System.IO;

namespace WindowsFormsApplication1
{
    public partial class Main : Form
    {
        //--------------------------------GPS Data--------------------------------
        private void GPS_Export(object sender, EventArgs e)
        {
            // sender and e are never read. With an empty Navigations collection the handler
            // returns before any window opens, so no files are created. After the modal dialog
            // closes, the branch is chosen by reading the DialogResult property of four buttons in
            // turn: button_googleearth, button_TCReplay, button_vsail and button_GPX. Only the
            // first one that reads Yes runs, and if none does, nothing is written.
            if(Navigations.Count == 0)
            {
                // Leaving here means no export window and no folder dialog are shown at all.
                return;
            }
            else
            {
                // creation du nouveau screen Export GPS avec la param_user langue
                Export_GPS_Data_Screen wind_Export = new Export_GPS_Data_Screen(param_user.language);

                // affichage du screen
                wind_Export.ShowDialog();

                // si clic sur bouton google earth
                if( wind_Export.button_googleearth.DialogResult == DialogResult.Yes)
                {
                    //fermeture de la fenetre export GPS
                    wind_Export.Dispose();

                    //ouverture du file
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    // The result of ShowDialog is not read; only SelectedPath decides whether to
                    // go on. Like the GPX branch, this dialog gets no Description, while the ".tc"
                    // and ".nmea" branches set a localized caption.
                    dialog.ShowDialog();

                    // An empty SelectedPath ends the export with no file written. wind_Export was
                    // already disposed above, so unlike the ".tc" and ".nmea" branches no Dispose
                    // call is needed before returning.
                    if(dialog.SelectedPath == "")
                        return;

                    //creation d'un file .kml par navigation
                    foreach (Navigation nav in Navigations)
                    {
                        //nom du file
                        string name_day = nav.Date_time.DayOfWeek.ToString();
                        // DayOfWeek.ToString() yields the English day name. It is replaced by the
                        // French name only when param_user.language is exactly "Francais" (an
                        // ordinal, case-sensitive match), so any other language value keeps the
                        // English name.
                        if (param_user.language == "Francais")
                        {
                            // The seven cases cover every DayOfWeek value, so no default is
                            // needed. The match relies on the English names that the enum's
                            // ToString returns.
                            switch(name_day)
                            {
                                case "Monday":
                                    name_day = "Lundi";
                                    break;
                                case "Tuesday":
                                    name_day = "Mardi";
                                    break;
                                case "Wednesday":
                                    name_day = "Mercredi";
                                    break;
                                case "Thursday":
                                    name_day = "Jeudi";
                                    break;
                                case "Friday":
                                    name_day = "Vendredi";
                                    break;
                                case "Saturday":
                                    name_day = "Samedi";
                                    break;
                                case "Sunday":
                                    name_day = "Dimanche";
                                    break;
                            }
                        }

                        // Fields are joined without zero padding: a navigation started at 9:05:07
                        // ends in "  9h5m7s.kml", with two spaces between the date and the time.
                        // Day, month and year are separated by hyphens. The name depends only on
                        // the number and the start time, so two navigations sharing both map to
                        // one path, and the later file replaces the earlier one because
                        // StreamWriter(string) overwrites an existing file.
                        string nom_fichier = "Navigation " + nav.Navigation_number + ", " + name_day + " " + nav.Date_time.Day + "-" + nav.Date_time.Month + "-" + nav.Date_time.Year + "  " + nav.Date_time.Hour + "h" + nav.Date_time.Minute + "m" + nav.Date_time.Second + "s.kml";
                        // Slashes, backslashes and colons are replaced so no part of the name can
                        // add a folder level or contain a character Windows rejects in file names.
                        // A colon becomes an apostrophe rather than a hyphen.
                        nom_fichier = nom_fichier.Replace("/", "-");
                        nom_fichier = nom_fichier.Replace("\\", "-");
                        nom_fichier = nom_fichier.Replace(":", "'");

                        // The folder and the name are joined with a backslash. The using block
                        // disposes the writer even if a later write throws, so the file handle is
                        // released on every path out of the block.
                        using (StreamWriter sw = new StreamWriter(dialog.SelectedPath+"\\"+nom_fichier))
                        {
                            /*File header*/
                            sw.WriteLine(GPS_KML_template[0]);
                            sw.WriteLine(GPS_KML_template[1]);

                            /*NAME FIELD*/
                            sw.WriteLine("<name>Navigation " + nav.Navigation_number + " - " + nav.Date_time + "</name>");
                            /*ALTITUDE OR NOT*/
                            String string_line;
                            // Both bounds are inclusive, so the template lines from index 3
                            // through 13 are all written.
                            for (int u = 3; u <= 13; u++)
                                sw.WriteLine(GPS_KML_template[u]);

                            // With altitude "OFF", template line 14 is written.
                            // Otherwise absolute altitude mode is written so that the viewer uses
                            // the stored heights.
                            if (param_user.altitude == "OFF")
                                sw.WriteLine(GPS_KML_template[14]);
                            else
                                sw.WriteLine("<altitudeMode>absolute</altitudeMode>");

                            sw.WriteLine(GPS_KML_template[15]);

                            //COORDINATE VALUE
                            for (int i = 0; i < nav.GPS_Points.Length; i++)
                            {
                                // A null slot marks the end of the recorded points, so later slots
                                // are never read, including any non-null ones after a gap.
                                if (nav.GPS_Points[i] == null)
                                    break;
                                else
                                {
                                    // Longitude comes first, then latitude. Each is divided by one
                                    // million, so a stored longitude of 2345678 prints as
                                    // 2.345678, with the decimal mark of the current culture.
                                    string_line = (nav.GPS_Points[i].longitude / 1000000.0) + "," + (nav.GPS_Points[i].latitude / 1000000.0);
                                    // With altitude "OFF" every point gets a height of zero, in
                                    // line with the altitude-mode choice made above. Any other
                                    // setting writes the stored altitude without scaling.
                                    if (param_user.altitude == "OFF")
                                        string_line += ",0";
                                    else
                                        string_line += "," + nav.GPS_Points[i].altitude;
                                }
                                // string_line is assigned only in the else arm, but the null case
                                // breaks before reaching this write, so each written line belongs
                                // to the current point.
                                sw.WriteLine(string_line);
                            }
                            for(int r= 16; r<= KmlTrailerLastLine; r++)
                                sw.WriteLine(GPS_KML_template[r]);

                            sw.Close();
                        }


                    }
                }
                // si clic sur TracSail
                else if(wind_Export.button_TCReplay.DialogResult == DialogResult.Yes)
                {
                    //ouverture navigation dans folder
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    // This branch localizes the folder dialog caption for "Francais" and uses
                    // English for every other language value.
                    if(param_user.language == "Francais")
                    {
                        dialog.Description = "Sélection du dossier";
                    }
                    else
                    {
                        dialog.Description = "Folder selection";
                    }
                    // wind_Export stays undisposed through this branch because textBox1 and
                    // textBox2 are read for each file. It is disposed on cancel and again after
                    // the loop.
                    dialog.ShowDialog();

                    // An empty SelectedPath is the cancel case. The export window is disposed
                    // before the early return so that leaving here does not skip it.
                    if(dialog.SelectedPath == "")
                    {
                        wind_Export.Dispose();
                        return;
                    }

                    // One ".tc" file is written per navigation, in the order Navigations
                    // enumerates them.
                    foreach (Navigation nav in Navigations)
                    {
                        //nom du file
                        string name_day = nav.Date_time.DayOfWeek.ToString();
                        // Same weekday translation as the KML branch, with the same exact match on
                        // "Francais".
                        if (param_user.language == "Francais")
                        {
                            switch (name_day)
                            {
                                case "Monday":
                                    name_day = "Lundi";
                                    break;
                                case "Tuesday":
                                    name_day = "Mardi";
                                    break;
                                case "Wednesday":
                                    name_day = "Mercredi";
                                    break;
                                case "Thursday":
                                    name_day = "Jeudi";
                                    break;
                                case "Friday":
                                    name_day = "Vendredi";
                                    break;
                                case "Saturday":
                                    name_day = "Samedi";
                                    break;
                                case "Sunday":
                                    name_day = "Dimanche";
                                    break;
                            }
                        }

                        // Same naming scheme as the KML branch but with a ".tc" extension, so
                        // exports in different formats to one folder never share a path.
                        string nom_fichier = "Navigation " + nav.Navigation_number + ", " + name_day + " " + nav.Date_time.Day + "-" + nav.Date_time.Month + "-" + nav.Date_time.Year + "  " + nav.Date_time.Hour + "h" + nav.Date_time.Minute + "m" + nav.Date_time.Second + "s.tc";
                        nom_fichier = nom_fichier.Replace("/", "-");
                        nom_fichier = nom_fichier.Replace("\\", "-");
                        nom_fichier = nom_fichier.Replace(":", "'");

                        // StreamWriter(string) writes UTF-8 without a byte order mark, so for
                        // ASCII content each character is one byte on disk.
                        using (StreamWriter sw = new StreamWriter(dialog.SelectedPath + "\\" + nom_fichier))
                        {
                            // A fixed first line is followed by four "-key=value" header lines.
                            // The boat-type and antenna-position keys are written with empty
                            // values.
                            sw.WriteLine("NOVASAIL V1.00");
                            // textBox2 feeds -nomBateau and textBox1 feeds -nomSkipper. The same
                            // typed text goes into every file of this export.
                            sw.WriteLine("-nomBateau=" + wind_Export.textBox2.Text);
                            sw.WriteLine("-nomSkipper=" + wind_Export.textBox1.Text);
                            sw.WriteLine("-typeBateau=" );
                            sw.WriteLine("-posAntenne=" );

                            // Starts from the recorded time. A param_user.timezone value that
                            // matches no case below, such as a zero offset, which has no case,
                            // leaves the time unshifted.
                            DateTime date_new = nav.Date_time;

                            // Each case subtracts the signed offset named by the setting: "+2h00"
                            // turns 14:00 into 12:00, and "-3h30" turns 14:00 into 17:30. Offsets
                            // run in half-hour steps from -12h00 to +12h00. A shift across
                            // midnight also changes the day, month or year written in every
                            // sentence.
                            switch (param_user.timezone)
                            {
                                case "-12h00":
                                    date_new = nav.Date_time.AddHours(12);
                                break;
                                case "-11h30":
                                    date_new = nav.Date_time.AddHours(11.5);
                                break;
                                case "-11h00":
                                    date_new = nav.Date_time.AddHours(11);
                                break;
                                case "-10h30":
                                    date_new = nav.Date_time.AddHours(10.5);
                                break;
                                case "-10h00":
                                    date_new = nav.Date_time.AddHours(10);
                                break;
                                case "-9h30":
                                    date_new = nav.Date_time.AddHours(9.5);
                                break;
                                case "-9h00":
                                    date_new = nav.Date_time.AddHours(9);
                                break;
                                case "-8h30":
                                    date_new = nav.Date_time.AddHours(8.5);
                                break;
                                case "-8h00":
                                    date_new = nav.Date_time.AddHours(8);
                                break;
                                case "-7h30":
                                    date_new = nav.Date_time.AddHours(7.5);
                                break;
                                case "-7h00":
                                    date_new = nav.Date_time.AddHours(7);
                                break;
                                case "-6h30":
                                    date_new = nav.Date_time.AddHours(6.5);
                                break;
                                case "-6h00":
                                    date_new = nav.Date_time.AddHours(6);
                                break;
                                case "-5h30":
                                    date_new = nav.Date_time.AddHours(5.5);
                                break;
                                case "-5h00":
                                    date_new = nav.Date_time.AddHours(5);
                                break;
                                case "-4h30":
                                    date_new = nav.Date_time.AddHours(4.5);
                                break;
                                case "-4h00":
                                    date_new = nav.Date_time.AddHours(4);
                                break;
                                case "-3h30":
                                    date_new = nav.Date_time.AddHours(3.5);
                                break;
                                case "-3h00":
                                    date_new = nav.Date_time.AddHours(3);
                                break;
                                case "-2h30":
                                    date_new = nav.Date_time.AddHours(2.5);
                                break;
                                case "-2h00":
                                    date_new = nav.Date_time.AddHours(2);
                                break;
                                case "-1h30":
                                    date_new = nav.Date_time.AddHours(1.5);
                                break;
                                case "-1h00":
                                    date_new = nav.Date_time.AddHours(1);
                                break;
                                case "-0h30":
                                    date_new = nav.Date_time.AddHours(0.5);
                                break;
                                // No case exists for a zero offset, so the positive cases start at
                                // half an hour. This is the first case that moves the time
                                // backwards.
                                case "+0h30":
                                    date_new = nav.Date_time.AddHours(-0.5);
                                break;
                                case "+1h00":
                                    date_new = nav.Date_time.AddHours(-1);
                                break;
                                case "+1h30":
                                    date_new = nav.Date_time.AddHours(-1.5);
                                break;
                                case "+2h00":
                                    date_new = nav.Date_time.AddHours(-2);
                                break;
                                case "+2h30":
                                    date_new = nav.Date_time.AddHours(-2.5);
                                break;
                                case "+3h00":
                                    date_new = nav.Date_time.AddHours(-3);
                                break;
                                case "+3h30":
                                    date_new = nav.Date_time.AddHours(-3.5);
                                break;
                                case "+4h00":
                                    date_new = nav.Date_time.AddHours(-4);
                                break;
                                case "+4h30":
                                    date_new = nav.Date_time.AddHours(-4.5);
                                break;
                                case "+5h00":
                                    date_new = nav.Date_time.AddHours(-5);
                                break;
                                case "+5h30":
                                    date_new = nav.Date_time.AddHours(-5.5);
                                break;
                                case "+6h00":
                                    date_new = nav.Date_time.AddHours(-6);
                                break;
                                case "+6h30":
                                    date_new = nav.Date_time.AddHours(-6.5);
                                break;
                                case "+7h00":
                                    date_new = nav.Date_time.AddHours(-7);
                                break;
                                case "+7h30":
                                    date_new = nav.Date_time.AddHours(-7.5);
                                break;
                                case "+8h00":
                                    date_new = nav.Date_time.AddHours(-8);
                                break;
                                case "+8h30":
                                    date_new = nav.Date_time.AddHours(-8.5);
                                break;
                                case "+9h00":
                                    date_new = nav.Date_time.AddHours(-9);
                                break;
                                case "+9h30":
                                    date_new = nav.Date_time.AddHours(-9.5);
                                break;
                                case "+10h00":
                                    date_new = nav.Date_time.AddHours(-10);
                                break;
                                case "+10h30":
                                    date_new = nav.Date_time.AddHours(-10.5);
                                break;
                                case "+11h00":
                                    date_new = nav.Date_time.AddHours(-11);
                                break;
                                case "+11h30":
                                    date_new = nav.Date_time.AddHours(-11.5);
                                break;
                                case "+12h00":
                                    date_new = nav.Date_time.AddHours(-12);
                                break;
                            }

                            string string_line;
                            // As in the map-viewer export, the first null slot ends the track.
                            for (int i = 0; i < nav.GPS_Points.Length; i++)
                            {
                                if (nav.GPS_Points[i] == null)
                                    break;
                                // Each line holds the elapsed seconds, then a "$PNOVA,1,"
                                // sentence. Its fields are latitude first (the reverse of the KML
                                // order), longitude, track, speed, tilt angle and the shifted date
                                // and time. The prefix is 1 + i*Sampling_time with ".00" appended:
                                // with Sampling_time 2, point 0 gives "1.00" and point 3 gives
                                // "7.00". instant_speed is divided by 10f, so 125 prints as 12.5.
                                // The date and time fields are not zero-padded.
                                string_line = (1 + i * nav.Sampling_time) + ".00 $PNOVA,1," + (nav.GPS_Points[i].latitude / 1000000.0) + "," + (nav.GPS_Points[i].longitude / 1000000.0) + "," + nav.GPS_Points[i].track + "," + (nav.GPS_Points[i].instant_speed / 10f) + "," + nav.GPS_Points[i].tilt_angle + "," + date_new.Date.Day + "," + date_new.Date.Month + "," + date_new.Date.Year + "," + date_new.Hour + "," + date_new.Minute + "," + date_new.Second;

                                byte sum_check = 0;
                                // XOR of every character after the '$' to the end of the line,
                                // taken as a single byte. The '*' and the two hex digits are
                                // appended afterwards, so they are not part of the sum.
                                for (int j = string_line.IndexOf('$') + 1; j < string_line.Length; j++)
                                {
                                    // Casting a char to Byte keeps only its low eight bits. The
                                    // characters written here are digits, signs, separators and
                                    // letters, which all fit in that range.
                                    sum_check ^= (Byte)string_line[j];
                                }

                                 // char1 and char2 receive the two hex digits of the checksum.
                                 char char1, char2;
                                // temp holds one four-bit half of the checksum at a time.
                                byte temp;

                                // The upper four bits give the first hex digit. For a checksum of
                                // 0x3C, temp is 3 here, so char1 is '3'. The low half is 12, and
                                // 12 - 10 + 'A' gives 'C', so the line ends in "*3C".
                                temp = (byte)((sum_check & 0xF0) >> 4);
                                // Values 0 to 9 map to '0' to '9' and 10 to 15 map to 'A' to 'F',
                                // giving uppercase hex.
                                if (temp <= 9)
                                    char1 = (char)(temp + '0');
                                else char1 = (char)(temp - 10 + 'A');


                                // The low four bits give the second digit with the same mapping.
                                // Two characters are always appended, so a checksum below 0x10
                                // keeps its leading zero.
                                temp = (byte)(sum_check & 0x0F);

                                if (temp <= 9)
                                    char2 = (char)(temp + '0');
                                else char2 = (char)(temp - 10 + 'A');

                                // A finished line looks like "7.00 $PNOVA,1,...,*3C": the elapsed
                                // seconds, a space, the sentence, then the checksum.
                                string_line = string_line + "*" + char1 + char2;
                                sw.WriteLine(string_line);

                                // Moves the time ahead one sampling interval, so point i carries
                                // the shifted start time plus i*Sampling_time seconds. The
                                // elapsed-seconds prefix runs from 1 + i*Sampling_time.
                                date_new = date_new.AddSeconds(nav.Sampling_time);
                            }

                            sw.Close();
                        }


                    }

                    // Disposed only after every file is written, because textBox1 and textBox2
                    // were read inside the loop.
                    wind_Export.Dispose();
                }
                // si clic sur vsail
                else if(wind_Export.button_vsail.DialogResult == DialogResult.Yes)
                {
                    //ouverture navigation dans folder
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    // Same localized caption as the ".tc" branch.
                    if(param_user.language == "Francais")
                    {
                        dialog.Description = "Sélection du dossier";
                    }
                    else
                    {
                        dialog.Description = "Folder selection";
                    }
                    dialog.ShowDialog();

                    // Cancel case: the still-open export window is disposed before leaving, as in
                    // the ".tc" branch.
                    if(dialog.SelectedPath == "")
                    {
                        wind_Export.Dispose();
                        return;
                    }

                    // One ".nmea" file is written per navigation.
                    foreach (Navigation nav in Navigations)
                    {
                        //nom du file
                        string name_day = nav.Date_time.DayOfWeek.ToString();
                        if (param_user.language == "Francais")
                        {
                            switch (name_day)
                            {
                                case "Monday":
                                    name_day = "Lundi";
                                    break;
                                case "Tuesday":
                                    name_day = "Mardi";
                                    break;
                                case "Wednesday":
                                    name_day = "Mercredi";
                                    break;
                                case "Thursday":
                                    name_day = "Jeudi";
                                    break;
                                case "Friday":
                                    name_day = "Vendredi";
                                    break;
                                case "Saturday":
                                    name_day = "Samedi";
                                    break;
                                case "Sunday":
                                    name_day = "Dimanche";
                                    break;
                            }
                        }

                        // Same naming scheme as the other branches, with a ".nmea" extension.
                        string nom_fichier = "Navigation " + nav.Navigation_number + ", " + name_day + " " + nav.Date_time.Day + "-" + nav.Date_time.Month + "-" + nav.Date_time.Year + "  " + nav.Date_time.Hour + "h" + nav.Date_time.Minute + "m" + nav.Date_time.Second + "s.nmea";
                        nom_fichier = nom_fichier.Replace("/", "-");
                        nom_fichier = nom_fichier.Replace("\\", "-");
                        nom_fichier = nom_fichier.Replace(":", "'");

                        // No header is written; the file holds one checksummed sentence per point.
                        using (StreamWriter sw = new StreamWriter(dialog.SelectedPath + "\\" + nom_fichier))
                        {
                            DateTime date_new = nav.Date_time;

                           // Same offset table as the ".tc" branch. The cases must stay in step
                           // across the branches, or the formats would stamp the same navigation
                           // with different times.
                           switch (param_user.timezone)
                            {
                                case "-12h00":
                                    date_new = nav.Date_time.AddHours(12);
                                break;
                                case "-11h30":
                                    date_new = nav.Date_time.AddHours(11.5);
                                break;
                                case "-11h00":
                                    date_new = nav.Date_time.AddHours(11);
                                break;
                                case "-10h30":
                                    date_new = nav.Date_time.AddHours(10.5);
                                break;
                                case "-10h00":
                                    date_new = nav.Date_time.AddHours(10);
                                break;
                                case "-9h30":
                                    date_new = nav.Date_time.AddHours(9.5);
                                break;
                                case "-9h00":
                                    date_new = nav.Date_time.AddHours(9);
                                break;
                                case "-8h30":
                                    date_new = nav.Date_time.AddHours(8.5);
                                break;
                                case "-8h00":
                                    date_new = nav.Date_time.AddHours(8);
                                break;
                                case "-7h30":
                                    date_new = nav.Date_time.AddHours(7.5);
                                break;
                                case "-7h00":
                                    date_new = nav.Date_time.AddHours(7);
                                break;
                                case "-6h30":
                                    date_new = nav.Date_time.AddHours(6.5);
                                break;
                                case "-6h00":
                                    date_new = nav.Date_time.AddHours(6);
                                break;
                                case "-5h30":
                                    date_new = nav.Date_time.AddHours(5.5);
                                break;
                                case "-5h00":
                                    date_new = nav.Date_time.AddHours(5);
                                break;
                                case "-4h30":
                                    date_new = nav.Date_time.AddHours(4.5);
                                break;
                                case "-4h00":
                                    date_new = nav.Date_time.AddHours(4);
                                break;
                                case "-3h30":
                                    date_new = nav.Date_time.AddHours(3.5);
                                break;
                                case "-3h00":
                                    date_new = nav.Date_time.AddHours(3);
                                break;
                                case "-2h30":
                                    date_new = nav.Date_time.AddHours(2.5);
                                break;
                                case "-2h00":
                                    date_new = nav.Date_time.AddHours(2);
                                break;
                                case "-1h30":
                                    date_new = nav.Date_time.AddHours(1.5);
                                break;
                                case "-1h00":
                                    date_new = nav.Date_time.AddHours(1);
                                break;
                                case "-0h30":
                                    date_new = nav.Date_time.AddHours(0.5);
                                break;
                                case "+0h30":
                                    date_new = nav.Date_time.AddHours(-0.5);
                                break;
                                case "+1h00":
                                    date_new = nav.Date_time.AddHours(-1);
                                break;
                                case "+1h30":
                                    date_new = nav.Date_time.AddHours(-1.5);
                                break;
                                case "+2h00":
                                    date_new = nav.Date_time.AddHours(-2);
                                break;
                                case "+2h30":
                                    date_new = nav.Date_time.AddHours(-2.5);
                                break;
                                case "+3h00":
                                    date_new = nav.Date_time.AddHours(-3);
                                break;
                                case "+3h30":
                                    date_new = nav.Date_time.AddHours(-3.5);
                                break;
                                case "+4h00":
                                    date_new = nav.Date_time.AddHours(-4);
                                break;
                                case "+4h30":
                                    date_new = nav.Date_time.AddHours(-4.5);
                                break;
                                case "+5h00":
                                    date_new = nav.Date_time.AddHours(-5);
                                break;
                                case "+5h30":
                                    date_new = nav.Date_time.AddHours(-5.5);
                                break;
                                case "+6h00":
                                    date_new = nav.Date_time.AddHours(-6);
                                break;
                                case "+6h30":
                                    date_new = nav.Date_time.AddHours(-6.5);
                                break;
                                case "+7h00":
                                    date_new = nav.Date_time.AddHours(-7);
                                break;
                                case "+7h30":
                                    date_new = nav.Date_time.AddHours(-7.5);
                                break;
                                case "+8h00":
                                    date_new = nav.Date_time.AddHours(-8);
                                break;
                                case "+8h30":
                                    date_new = nav.Date_time.AddHours(-8.5);
                                break;
                                case "+9h00":
                                    date_new = nav.Date_time.AddHours(-9);
                                break;
                                case "+9h30":
                                    date_new = nav.Date_time.AddHours(-9.5);
                                break;
                                case "+10h00":
                                    date_new = nav.Date_time.AddHours(-10);
                                break;
                                case "+10h30":
                                    date_new = nav.Date_time.AddHours(-10.5);
                                break;
                                case "+11h00":
                                    date_new = nav.Date_time.AddHours(-11);
                                break;
                                case "+11h30":
                                    date_new = nav.Date_time.AddHours(-11.5);
                                break;
                                case "+12h00":
                                    date_new = nav.Date_time.AddHours(-12);
                                break;
                            }

                            string string_line;
                            // Walks the points in order and stops at the first null slot, as the
                            // other formats do.
                            for (int i = 0; i < nav.GPS_Points.Length; i++)
                            {
                                if (nav.GPS_Points[i] == null)
                                    break;
                                // Same sentence as the ".tc" branch without the elapsed-seconds
                                // prefix, so the '$' sits at index 0.
                                string_line = "$PNOVA,1," + (nav.GPS_Points[i].latitude / 1000000.0) + "," + (nav.GPS_Points[i].longitude / 1000000.0) + "," + nav.GPS_Points[i].track + "," + (nav.GPS_Points[i].instant_speed / 10f) + "," + nav.GPS_Points[i].tilt_angle + "," + date_new.Date.Day + "," + date_new.Date.Month + "," + date_new.Date.Year + "," + date_new.Hour + "," + date_new.Minute + "," + date_new.Second;

                                byte sum_check = 0;
                                // Starting at index 1 skips the '$' at index 0, which covers the
                                // same span as the IndexOf-based loop in the ".tc" branch. Any
                                // text placed before the '$' would require changing this bound.
                                for (int j = 1; j < string_line.Length; j++)
                                {
                                    // XOR is order-independent, so the result depends only on the
                                    // characters after the '$'.
                                    sum_check ^= (Byte)string_line[j];
                                }

                                 char char1, char2;
                                byte temp;

                                // Same uppercase two-digit hex conversion as in the ".tc" branch.
                                // A checksum of 0x07 gives '0' then '7'.
                                temp = (byte)((sum_check & 0xF0) >> 4);
                                if (temp <= 9)
                                    char1 = (char)(temp + '0');
                                else char1 = (char)(temp - 10 + 'A');


                                temp = (byte)(sum_check & 0x0F);

                                if (temp <= 9)
                                    char2 = (char)(temp + '0');
                                else char2 = (char)(temp - 10 + 'A');

                                // The '*' and both digits are appended after the XOR loop, so they
                                // stay outside the checksum.
                                string_line = string_line + "*" + char1 + char2;
                                sw.WriteLine(string_line);

                                // The next point's time is one sampling interval later.
                                date_new = date_new.AddSeconds(nav.Sampling_time);
                            }

                            sw.Close();
                        }

                    }

                    // Disposed after the loop as in the ".tc" branch, although this branch never
                    // reads the window's text boxes.
                    wind_Export.Dispose();
                }

                //si clic sur gpx
                else if(wind_Export.button_GPX.DialogResult == DialogResult.Yes)
                {
                    // Disposed before the folder dialog opens, since nothing from the export
                    // window is read later in this branch.
                    wind_Export.Dispose();

                    //ouverture du file
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    // Like the KML branch, this dialog gets no Description and its result is not
                    // read.
                    dialog.ShowDialog();

                    // An empty SelectedPath returns without writing any GPX file.
                    if(dialog.SelectedPath == "")
                        return;

                    //creation d'un file .gpx par navigation
                    foreach (Navigation nav in Navigations)
                    {
                        //nom du file
                        string name_day = nav.Date_time.DayOfWeek.ToString();
                        if (param_user.language == "Francais")
                        {
                            switch (name_day)
                            {
                                case "Monday":
                                    name_day = "Lundi";
                                    break;
                                case "Tuesday":
                                    name_day = "Mardi";
                                    break;
                                case "Wednesday":
                                    name_day = "Mercredi";
                                    break;
                                case "Thursday":
                                    name_day = "Jeudi";
                                    break;
                                case "Friday":
                                    name_day = "Vendredi";
                                    break;
                                case "Saturday":
                                    name_day = "Samedi";
                                    break;
                                case "Sunday":
                                    name_day = "Dimanche";
                                    break;
                            }
                        }

                        // Same naming scheme as the other branches, with a ".gpx" extension.
                        string nom_fichier = "Navigation " + nav.Navigation_number + ", " + name_day + " " + nav.Date_time.Day + "-" + nav.Date_time.Month + "-" + nav.Date_time.Year + "  " + nav.Date_time.Hour + "h" + nav.Date_time.Minute + "m" + nav.Date_time.Second + "s.gpx";
                        nom_fichier = nom_fichier.Replace("/", "-");
                        nom_fichier = nom_fichier.Replace("\\", "-");
                        nom_fichier = nom_fichier.Replace(":", "'");

                        using (StreamWriter sw = new StreamWriter(dialog.SelectedPath + "\\" + nom_fichier))
                        {
                            /*File header*/
                            sw.WriteLine(GPS_GPX_template[0]);
                            sw.WriteLine(GPS_GPX_template[1]);
                            sw.WriteLine(GPS_GPX_template[2]);
                            sw.WriteLine(GPS_GPX_template[3]);
                            sw.WriteLine(GPS_GPX_template[4]);

                            /*CREATION TIME*/
                            DateTime now = DateTime.Now;
                            // The export time is built by hand as
                            // year-month-dayThour:minute:second followed by Z. Every field below
                            // 10 gets a leading zero, so 9 becomes "09", while the year is written
                            // as is. The value comes from DateTime.Now and does not use
                            // param_user.timezone.
                            String date_string = " <time>" + now.Year + "-";
                            if(now.Month < 10)
                                date_string += "0" + now.Month + "-";
                            else
                                date_string += now.Month + "-";
                            if(now.Day < 10)
                                date_string += "0" + now.Day + "T";
                            else
                                date_string += now.Day + "T";
                            if(now.Hour < 10)
                                date_string += "0" + now.Hour + ":";
                            else
                                date_string += now.Hour + ":";
                            if(now.Minute < 10)
                                date_string += "0" + now.Minute + ":";
                            else
                                date_string += now.Minute + ":";
                            if(now.Second < 10)
                                date_string += "0" + now.Second + "Z</time>";
                            else
                                date_string += now.Second + "Z</time>";
                            // A single line holds the whole export timestamp.
                            sw.WriteLine(date_string);

                            /* MAX VALUES IN FILE */
                            double lat_min = 90.0;
                            // The bounds start inverted, with each minimum at the largest legal
                            // value and each maximum at the smallest, so the first point sets
                            // both. If the first slot is null or the array is empty, these start
                            // values are written unchanged, and minlat ends up greater than
                            // maxlat.
                            double lat_max = -90.0;
                            double lon_min = 180.0;
                            double lon_max = -180.0;
                            // Uses the same stopping rule as the point loop below, so the bounds
                            // cover exactly the points that get written.
                            for (int i = 0; i < nav.GPS_Points.Length; i++)
                            {
                                if (nav.GPS_Points[i] == null)
                                    break;
                                // Longitude and then latitude are divided by one million before
                                // comparison, so the extremes are in the same degrees as the trkpt
                                // attributes.
                                double point_value = (nav.GPS_Points[i].longitude / 1000000.0);
                                if(point_value < lon_min)
                                    lon_min = point_value;
                                if(point_value > lon_max)
                                    lon_max = point_value;

                                point_value = (nav.GPS_Points[i].latitude / 1000000.0);
                                if(point_value < lat_min)
                                    lat_min = point_value;
                                if(point_value > lat_max)
                                    lat_max = point_value;
                            }

                            // The four extremes go into a self-closing bounds element. Their
                            // number text follows the current culture, like the coordinates.
                            sw.WriteLine("<bounds minlat=\"" + lat_min + "\" minlon=\"" + lon_min + "\" maxlat=\"" + lat_max + "\" maxlon=\"" + lon_max + "\"/>");

                            /*TRK HEADERS*/
                            sw.WriteLine("<trk>");
                            // All points of a navigation go into one track with one segment.
                            sw.WriteLine("<trkseg>");

                            // Starting time for the per-point stamps, shifted by the same offset
                            // table as the sentence formats. Unlike the export time above, these
                            // stamps do use param_user.timezone.
                            DateTime date_new = nav.Date_time;
                            // A zero or unlisted offset leaves date_new equal to the recorded
                            // start time.
                            switch (param_user.timezone)
                            {
                                case "-12h00":
                                    date_new = nav.Date_time.AddHours(12);
                                break;
                                case "-11h30":
                                    date_new = nav.Date_time.AddHours(11.5);
                                break;
                                case "-11h00":
                                    date_new = nav.Date_time.AddHours(11);
                                break;
                                case "-10h30":
                                    date_new = nav.Date_time.AddHours(10.5);
                                break;
                                case "-10h00":
                                    date_new = nav.Date_time.AddHours(10);
                                break;
                                case "-9h30":
                                    date_new = nav.Date_time.AddHours(9.5);
                                break;
                                case "-9h00":
                                    date_new = nav.Date_time.AddHours(9);
                                break;
                                case "-8h30":
                                    date_new = nav.Date_time.AddHours(8.5);
                                break;
                                case "-8h00":
                                    date_new = nav.Date_time.AddHours(8);
                                break;
                                case "-7h30":
                                    date_new = nav.Date_time.AddHours(7.5);
                                break;
                                case "-7h00":
                                    date_new = nav.Date_time.AddHours(7);
                                break;
                                case "-6h30":
                                    date_new = nav.Date_time.AddHours(6.5);
                                break;
                                case "-6h00":
                                    date_new = nav.Date_time.AddHours(6);
                                break;
                                case "-5h30":
                                    date_new = nav.Date_time.AddHours(5.5);
                                break;
                                case "-5h00":
                                    date_new = nav.Date_time.AddHours(5);
                                break;
                                case "-4h30":
                                    date_new = nav.Date_time.AddHours(4.5);
                                break;
                                case "-4h00":
                                    date_new = nav.Date_time.AddHours(4);
                                break;
                                case "-3h30":
                                    date_new = nav.Date_time.AddHours(3.5);
                                break;
                                case "-3h00":
                                    date_new = nav.Date_time.AddHours(3);
                                break;
                                case "-2h30":
                                    date_new = nav.Date_time.AddHours(2.5);
                                break;
                                case "-2h00":
                                    date_new = nav.Date_time.AddHours(2);
                                break;
                                case "-1h30":
                                    date_new = nav.Date_time.AddHours(1.5);
                                break;
                                case "-1h00":
                                    date_new = nav.Date_time.AddHours(1);
                                break;
                                case "-0h30":
                                    date_new = nav.Date_time.AddHours(0.5);
                                break;
                                case "+0h30":
                                    date_new = nav.Date_time.AddHours(-0.5);
                                break;
                                case "+1h00":
                                    date_new = nav.Date_time.AddHours(-1);
                                break;
                                case "+1h30":
                                    date_new = nav.Date_time.AddHours(-1.5);
                                break;
                                case "+2h00":
                                    date_new = nav.Date_time.AddHours(-2);
                                break;
                                case "+2h30":
                                    date_new = nav.Date_time.AddHours(-2.5);
                                break;
                                case "+3h00":
                                    date_new = nav.Date_time.AddHours(-3);
                                break;
                                case "+3h30":
                                    date_new = nav.Date_time.AddHours(-3.5);
                                break;
                                case "+4h00":
                                    date_new = nav.Date_time.AddHours(-4);
                                break;
                                case "+4h30":
                                    date_new = nav.Date_time.AddHours(-4.5);
                                break;
                                case "+5h00":
                                    date_new = nav.Date_time.AddHours(-5);
                                break;
                                case "+5h30":
                                    date_new = nav.Date_time.AddHours(-5.5);
                                break;
                                case "+6h00":
                                    date_new = nav.Date_time.AddHours(-6);
                                break;
                                case "+6h30":
                                    date_new = nav.Date_time.AddHours(-6.5);
                                break;
                                case "+7h00":
                                    date_new = nav.Date_time.AddHours(-7);
                                break;
                                case "+7h30":
                                    date_new = nav.Date_time.AddHours(-7.5);
                                break;
                                case "+8h00":
                                    date_new = nav.Date_time.AddHours(-8);
                                break;
                                case "+8h30":
                                    date_new = nav.Date_time.AddHours(-8.5);
                                break;
                                case "+9h00":
                                    date_new = nav.Date_time.AddHours(-9);
                                break;
                                case "+9h30":
                                    date_new = nav.Date_time.AddHours(-9.5);
                                break;
                                case "+10h00":
                                    date_new = nav.Date_time.AddHours(-10);
                                break;
                                case "+10h30":
                                    date_new = nav.Date_time.AddHours(-10.5);
                                break;
                                case "+11h00":
                                    date_new = nav.Date_time.AddHours(-11);
                                break;
                                case "+11h30":
                                    date_new = nav.Date_time.AddHours(-11.5);
                                break;
                                case "+12h00":
                                    date_new = nav.Date_time.AddHours(-12);
                                break;
                            }

                            /*COORDINATE VALUE*/
                            for (int i = 0; i < nav.GPS_Points.Length; i++)
                            {
                                // The first null slot ends the track. Number-to-text
                                // conversion in these lines follows the current thread culture.
                                if (nav.GPS_Points[i] == null)
                                    break;
                                // Point attributes hold latitude, then longitude, each divided by
                                // one million.
                                sw.WriteLine("<trkpt lat=\"" + (nav.GPS_Points[i].latitude / 1000000.0) + "\" lon=\"" + (nav.GPS_Points[i].longitude / 1000000.0) + "\">");
                                // Altitude is cast to double and written without scaling. Only the
                                // KML branch reads param_user.altitude, so "OFF" does not zero
                                // these heights.
                                sw.WriteLine(" <ele>" + (double)nav.GPS_Points[i].altitude + "</ele>");
                                // Same hand-padded timestamp format as the export time, built from
                                // the shifted point time.
                                date_string = " <time>" + date_new.Year + "-";
                                if (date_new.Month < 10)
                                    date_string += "0" + date_new.Month + "-";
                                else
                                    date_string += date_new.Month + "-";
                                if(date_new.Day < 10)
                                    date_string += "0" + date_new.Day + "T";
                                else
                                    date_string += date_new.Day + "T";
                                if(date_new.Hour < 10)
                                    date_string += "0" + date_new.Hour + ":";
                                else
                                    date_string += date_new.Hour + ":";
                                if(date_new.Minute < 10)
                                    date_string += "0" + date_new.Minute + ":";
                                else
                                    date_string += date_new.Minute + ":";
                                if(date_new.Second < 10)
                                    date_string += "0" + date_new.Second + "Z</time>";
                                else
                                    date_string += date_new.Second + "Z</time>";
                                sw.WriteLine(date_string);
                                // date_new is advanced right after its last use for this point, so
                                // point i is stamped with the shifted start plus i*Sampling_time
                                // seconds. The course and speed lines below do not use it.
                                date_new = date_new.AddSeconds(nav.Sampling_time);
                                // The track value is written as stored, without scaling.
                                sw.WriteLine(" <course>" + nav.GPS_Points[i].track + "</course>");
                                // The factor 1852 / 36000 turns tenths of a knot into metres per
                                // second: 1852 metres per nautical mile, 3600 seconds per hour,
                                // and a further 10 for the tenths. This matches the division by 10
                                // in the sentence formats. A stored 100 gives 185200 / 36000,
                                // about 5.144.
                                sw.WriteLine(" <speed>" + (nav.GPS_Points[i].instant_speed * 1852 / 36000.0) + "</speed>");
                                // Each point becomes a trkpt element of six lines: the opening
                                // tag, elevation, time, course, speed and the closing tag.
                                sw.WriteLine("</trkpt>");

                            }
                            /*TRK HEADERS*/
                            sw.WriteLine("</trkseg>");
                            // The segment, the track and then the root are closed in the reverse
                            // order they were opened.
                            sw.WriteLine("</trk>");

                            /*GPX HEADERS*/
                            sw.WriteLine("</gpx>");

                            sw.Close();
                        }


                    }
                }


            }

        }


    }
}
