/*
 * Drives the program's GPS Data tab through the App helper. Before every test a fresh temporary
 * folder is made, and the two-outing text is written there and opened through the open-file
 * button, so each test starts with two navigations loaded. Tests read the program's live
 * navigation list and the display text box, change the time-zone and unit lists, and save or
 * export through dialogs. The answers to those dialogs are always queued before the click that
 * opens them. Export answers the export screen first and the folder dialog second, then checks the
 * files written for each outing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using WindowsFormsApplication1;

namespace ManagerTests
{
    /// <summary>
    /// The GPS Data tab: .gps files, their display and their exports.
    /// </summary>
    [TestFixture]
    public class GpsTests
    {
        // Two outings: the first crosses the equator and Greenwich, the second is far south-east
        const string Outings =
            "*********          Navigation  1   --   Sunday  12/05/2019          *********\n" +
            "10:00:00   0°7'39.92''S  0°7'39.92''W   Alt:12 Meters   Track:45°     Speed:6.3 Kts          Dist:0 Nm\n" +
            "10:00:02   0°0'30.00''N  0°0'20.00''E   Alt:15 Meters   Track:90°     Speed:7.5 Kts          Dist:0 Nm\n" +
            "10:00:04   0°1'0.04''N  0°1'0.00''E   Alt:20 Meters   Track:180°     Speed:12 Kts          Dist:0 Nm\n" +
            "10:00:06   0°25'0.00''N  0°25'0.00''E   Alt:20 Meters   Track:45°     Speed:12 Kts          Dist:0 Nm\n" +
            "10:00:08   0°25'0.00''N  0°25'0.00''E   Alt:20 Meters   Track:45°     Speed:0 Kts          Dist:0 Nm\n" +
            "10:00:10   0°25'0.00''N  0°25'0.00''E   Alt:20 Meters   Track:45°     Speed:0 Kts          Dist:0 Nm\n" +
            "10:00:12   0°25'0.00''N  0°25'0.00''E   Alt:20 Meters   Track:45°     Speed:0 Kts          Dist:0 Nm\n" +
            "\n\n" +
            "*********          Navigation  2   --   Monday  13/05/2019          *********\n" +
            "23:59:58   33°51'35.90''S  151°12'40.00''E   Alt:3 Meters   Track:270°     Speed:4 Kts          Dist:0 Nm\n" +
            "23:59:59   33°51'36.90''S  151°12'41.00''E   Alt:4 Meters   Track:271°     Speed:4.1 Kts          Dist:0 Nm\n" +
            "\n\n";

        /// <summary>
        /// Temporary folder made by Load for this test alone, so the file listings in Export see
        /// only this test's files.
        /// </summary>
        string folder;

        [SetUp]
        public void Load()
        {
            // The list items picked below are matched by their English texts, so the language is
            // switched first. The 0h00 time zone keeps shown times equal to the recorded ones.
            App.Call("Switch_to_Language", "English");
            App.Get<ComboBox>("timezonecomboBox").SelectedItem = "0h00";
            App.Get<ComboBox>("altitudecomboBox").SelectedItem = "Meters";
            App.Get<ComboBox>("distancecomboBox").SelectedItem = "Nautical Miles";
            folder = Path.Combine(Path.GetTempPath(), "gps-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Cleared before the opening below, so Messages[0] in a test is the first message box
            // of that test.
            App.Messages.Clear();
            Open(Write("outings.gps", Outings));
        }

        string Write(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The file answer has to be queued before the click, because the click does not return
        /// until the dialog timer has closed the open dialog it shows.
        /// </summary>
        static void Open(string path)
        {
            App.AnswerFile(path);
            App.Click("GPS_openfile_button");
        }

        /// <summary>
        /// The program's own list, not a copy of it: clearing it here empties what the Save and
        /// Export buttons see.
        /// </summary>
        static List<Navigation> Navigations
        {
            get { return App.Get<List<Navigation>>("Navigations"); }
        }

        /// <summary>
        /// Read again on each use, so after a list change it gives the redisplayed text.
        /// </summary>
        static string[] Shown
        {
            get { return App.Get<TextBox>("textBoxGPS").Lines; }
        }

        [Test]
        public void Open_shows_each_outing_with_its_points_and_accumulated_distance()
        {
            Assert.AreEqual(2, Navigations.Count);
            string[] shown = Shown;
            Assert.AreEqual("*********          Navigation  1   --   Sunday  12/05/2019          *********", shown[0]);
            // The file says 39.92 seconds and the display gives 39.91, so these assertions fix the
            // text as it comes out after reading and showing, not the file's digits.
            StringAssert.StartsWith("10:00:00   0°7'39.91''S  0°7'39.91''W   Alt:12 Meters   Track:45°     Speed:6.3 Kts          Dist:0 Nm", shown[1]);
            StringAssert.StartsWith("10:00:02   0°0'29.99''N  0°0'19.99''E   Alt:15 Meters   Track:90°     Speed:7.5 Kts          Dist:", shown[2]);
            StringAssert.StartsWith("10:00:04   0°1'0.03''N  0°0'59.99''E", shown[3]);
            // The file stores Dist:0 for every point, so the distances read here come from the
            // program's own accumulation. The second point must be more than 0.1 Nm from the
            // first, and the third must add to it.
            double second = double.Parse(shown[2].Substring(shown[2].IndexOf("Dist:") + 5).Replace(" Nm", ""));
            double third = double.Parse(shown[3].Substring(shown[3].IndexOf("Dist:") + 5).Replace(" Nm", ""));
            Assert.Greater(second, 0.1);
            Assert.Greater(third, second);
            Assert.Contains("*********          Navigation  2   --   Monday  13/05/2019          *********", shown);
            // Only the leading digits of the seconds are compared, since the shown value may
            // differ from the file in the last hundredth.
            Assert.IsTrue(Array.Exists(shown, l => l.StartsWith("23:59:59   33°51'36.") && l.Contains("S  151°12'4")));
        }

        [Test]
        public void A_malformed_file_shows_the_read_error_and_the_program_goes_on()
        {
            // The 'x' in the degrees makes the point unreadable. The error reaches Messages
            // because the dialog timer closes unrequested message boxes with OK and keeps their
            // text.
            Open(Write("bad.gps", "*********          Navigation  1   --   Sunday  12/05/2019          *********\n10:00:00   4x°7'39.92''S\n\n"));
            StringAssert.StartsWith("Error: Could not read file from disk.", App.Messages[0]);
            // Opening a good file afterwards must load both outings again, so the failed read
            // leaves the tab usable.
            Open(Write("again.gps", Outings));
            Assert.AreEqual(2, Navigations.Count);
        }

        [Test]
        public void An_outing_of_one_point_opens_with_the_others()
        {
            // An outing of a single point, followed by the usual two outings, must load as three
            // outings without any message box.
            Open(Write("one.gps", "*********          Navigation  1   --   Sunday  12/05/2019          *********\n" +
                "10:00:00   0°7'39.92''S  0°7'39.92''W   Alt:12 Meters   Track:45°     Speed:6.3 Kts          Dist:0 Nm\n\n\n" + Outings));
            Assert.AreEqual(0, App.Messages.Count);
            Assert.AreEqual(3, Navigations.Count);
            Assert.AreEqual(1, Navigations[0].GPS_Points.Length);
        }

        [Test]
        public void Saved_file_opens_again_to_the_same_points()
        {
            // Copied before saving, since opening the saved file replaces the program's list.
            List<Navigation> opened = new List<Navigation>(Navigations);
            string shown_distance = Shown[7].Substring(Shown[7].IndexOf("Dist:"));
            string saved = Path.Combine(folder, "saved.gps");
            // The save dialog's answer is queued first. The saved text is then compared with the
            // display line for line at the same index.
            App.AnswerFile(saved);
            App.Click("GPS_savetofile_button");
            // past 40 km, shown and saved distances still agree
            StringAssert.EndsWith(shown_distance, File.ReadAllLines(saved)[7]);
            Open(saved);
            Assert.AreEqual(opened.Count, Navigations.Count);
            for (int n = 0; n < opened.Count; n++)
            {
                Assert.AreEqual(opened[n].Date_time, Navigations[n].Date_time);
                Assert.AreEqual(opened[n].GPS_Points.Length, Navigations[n].GPS_Points.Length);
                for (int i = 0; i < opened[n].GPS_Points.Length; i++)
                {
                    GPS_Point before = opened[n].GPS_Points[i], after = Navigations[n].GPS_Points[i];
                    // within the text's hundredth of a second (0.3 m) and float rounding
                    Assert.AreEqual(before.latitude, after.latitude, 20, "latitude " + n + "/" + i);
                    Assert.AreEqual(before.longitude, after.longitude, 20, "longitude " + n + "/" + i);
                    // Unlike the coordinates, altitude, track and speed must come back exactly
                    // equal.
                    Assert.AreEqual(before.altitude, after.altitude);
                    Assert.AreEqual(before.track, after.track);
                    Assert.AreEqual(before.instant_speed, after.instant_speed);
                }
            }
        }

        [Test]
        public void Save_with_nothing_loaded_does_nothing()
        {
            // Empties the live list so the button has no outing to save.
            Navigations.Clear();
            // DialogsSeen only grows when the timer finds a modal form, so an unchanged count
            // after 300 ms of pumping means no save dialog was opened.
            int seen = App.DialogsSeen;
            App.Click("GPS_savetofile_button");
            App.Pump(300);
            Assert.AreEqual(seen, App.DialogsSeen);
        }

        [Test]
        public void Time_zone_and_units_change_what_is_shown_in_both_languages()
        {
            // The display follows the list's selection at once: 10:00:00 shows as 12:00:00 with
            // +2h00 and as 09:30:00 with -0h30.
            App.Get<ComboBox>("timezonecomboBox").SelectedItem = "+2h00";
            StringAssert.StartsWith("12:00:00   ", Shown[1]);
            App.Get<ComboBox>("timezonecomboBox").SelectedItem = "-0h30";
            StringAssert.StartsWith("09:30:00   ", Shown[1]);

            App.Get<ComboBox>("altitudecomboBox").SelectedItem = "Feet";
            // 12 meters is shown as 12 × 3.281 = 39.372 feet.
            StringAssert.Contains("Alt:39.372 Feet   Track:45°", Shown[1]);
            App.Get<ComboBox>("altitudecomboBox").SelectedItem = "OFF";
            StringAssert.DoesNotContain("Alt:", Shown[1]);
            // With Meters the distance suffix becomes Km. OFF drops the field, as it drops Alt:
            // above.
            App.Get<ComboBox>("distancecomboBox").SelectedItem = "Meters";
            StringAssert.EndsWith(" Km", Shown[2]);
            App.Get<ComboBox>("distancecomboBox").SelectedItem = "OFF";
            StringAssert.DoesNotContain("Dist:", Shown[2]);

            // After the French flag the list items have French texts, so Mètres and Miles
            // Nautiques are selected by those texts. The day name in the date header turns French
            // too.
            App.Call("pictureBoxfrench_Click", null, EventArgs.Empty);
            App.Get<ComboBox>("altitudecomboBox").SelectedItem = "Mètres";
            App.Get<ComboBox>("distancecomboBox").SelectedItem = "Miles Nautiques";
            StringAssert.Contains("Alt:12 Mètres   Track:45°     Vitesse:6.3 Nds", Shown[1]);
            StringAssert.EndsWith(" Nm", Shown[2]);
            StringAssert.Contains("Dimanche", Shown[0]);
        }

        /// <summary>
        /// NMEA-style checksum: the XOR of every character after the '$', written as two upper-case
        /// hex digits. The rows passed here carry no '*', so the whole rest of the sentence is
        /// summed.
        /// </summary>
        static string Checksum(string sentence)
        {
            byte sum = 0;
            foreach (char c in sentence.Substring(sentence.IndexOf('$') + 1))
                sum ^= (byte)c;
            return sum.ToString("X2");
        }

        /// <summary>
        /// Runs one export. The first queued answer fills the export screen with a skipper and a
        /// boat name and clicks the chosen format; the second picks a folder named after the
        /// extension. Exactly two files must appear, one per outing, named by number, day, unpadded
        /// date and time, with the extension after the final dot. The lines of the first file are
        /// returned.
        /// </summary>
        string[] Export(Func<Export_GPS_Data_Screen, Button> format, string extension, string first = "Navigation 1, Sunday 12-5-2019  10h0m0s.", string second = "Navigation 2, Monday 13-5-2019  23h59m58s.")
        {
            string target = Path.Combine(folder, extension);
            Directory.CreateDirectory(target);
            App.Answer(form =>
            {
                Export_GPS_Data_Screen screen = (Export_GPS_Data_Screen)form;
                screen.textBox1.Text = "Skipper";
                screen.textBox2.Text = "Boat";
                format(screen).PerformClick();
                return true;
            });
            App.AnswerFolder(target);
            App.Click("GPS_exportgoogle_button");
            // Sorted so the first outing's file comes first, whatever order the directory listing
            // gives.
            string[] written = Array.ConvertAll(Directory.GetFiles(target), Path.GetFileName);
            Array.Sort(written);
            Assert.AreEqual(new[] { first + extension, second + extension }, written);
            return File.ReadAllLines(Path.Combine(target, first + extension));
        }

        [Test]
        public void Export_to_TCReplay_writes_one_dated_file_per_outing()
        {
            // +1h00 moves the second outing's 23:59:58 past midnight, so its file name carries
            // Tuesday 14-5-2019 and 0h59m58s.
            App.Get<ComboBox>("timezonecomboBox").SelectedItem = "+1h00";
            // file names follow the shown times
            string[] lines = Export(screen => screen.button_TCReplay, "tc", "Navigation 1, Sunday 12-5-2019  11h0m0s.", "Navigation 2, Tuesday 14-5-2019  0h59m58s.");
            // The header takes the boat name from textBox2 and the skipper from textBox1, as
            // Export fills them.
            Assert.AreEqual(new[] { "NOVASAIL V1.00", "-nomBateau=Boat", "-nomSkipper=Skipper", "-typeBateau=", "-posAntenne=" }, new[] { lines[0], lines[1], lines[2], lines[3], lines[4] });
            // the shown 11:00:00 goes back to the recorded 10:00:00
            string row = "1.00 $PNOVA,1,-0.127755,-0.127755,45,6.3,0,12,5,2019,10,0,0";
            // Coordinates are degrees with six decimals, negative for south and west: 0°7'39.92''
            // is 7/60 + 39.92/3600 = 0.127755.
            Assert.AreEqual(row + "*" + Checksum(row), lines[5]);
            // The leading field grows with time: 1.00 for the first point, 5.00 for the point four
            // seconds later. 1'0.04'' gives 60.04/3600 = 0.0166778, written 0.016677, so the sixth
            // decimal is cut, not rounded.
            StringAssert.StartsWith("5.00 $PNOVA,1,0.016677,0.016666,180,12,0,12,5,2019,10,0,4*", lines[7]);
        }

        [Test]
        public void Export_to_Visual_Sail_writes_one_dated_file_per_outing()
        {
            string[] lines = Export(screen => screen.button_vsail, "nmea");
            string row = "$PNOVA,1,-0.127755,-0.127755,45,6.3,0,12,5,2019,10,0,0";
            Assert.AreEqual(row + "*" + Checksum(row), lines[0]);
            // 30'' is 0.0083333 and 20'' is 0.0055556, written 0.008333 and 0.005555 by the same
            // cut. This format has no leading time field.
            StringAssert.StartsWith("$PNOVA,1,0.008333,0.005555,90,7.5,0,12,5,2019,10,0,2*", lines[1]);
        }

        [Test]
        public void Export_to_Google_Earth_writes_one_file_per_outing()
        {
            string[] lines = Export(screen => screen.button_googleearth, "kml");
            Assert.AreEqual("<kml xmlns=\"http://earth.google.com/kml/2.0\">", lines[0]);
            // The name uses the padded date and the full time, unlike the file name.
            Assert.AreEqual("<name>Navigation 1 - 12/05/2019 10:00:00</name>", lines[2]);
            Assert.AreEqual("<altitudeMode>absolute</altitudeMode>", lines[14]);
            // The first coordinate line is the first point followed by its altitude of 12 meters.
            Assert.AreEqual(new[] { "<coordinates>", "-0.127755,-0.127755,12" }, new[] { lines[15], lines[16] });
            Assert.AreEqual("</kml>", lines[lines.Length - 1]);
        }

        [Test]
        public void Export_to_GPX_writes_one_file_per_outing()
        {
            string[] lines = Export(screen => screen.button_GPX, "gpx");
            // The bounds cover only the first outing. They run from the start at -0.127755 to the
            // points 25' north and east, 25/60 = 0.416666 after the cut.
            Assert.AreEqual("<bounds minlat=\"-0.127755\" minlon=\"-0.127755\" maxlat=\"0.416666\" maxlon=\"0.416666\"/>", lines[6]);
            // The recorded 10:00:00 is written with a Z suffix, and Load has set the zone to 0h00.
            Assert.AreEqual(new[] { "<trkpt lat=\"-0.127755\" lon=\"-0.127755\">", " <ele>12</ele>", " <time>2019-05-12T10:00:00Z</time>" }, new[] { lines[9], lines[10], lines[11] });
            Assert.AreEqual("</gpx>", lines[lines.Length - 1]);
        }

        [Test]
        public void Export_writes_nothing_when_cancelled_and_does_not_open_without_outings()
        {
            // An empty folder answer sets Cancel on the folder dialog, so the format is chosen but
            // no .gpx file may appear anywhere under the test folder.
            App.Answer(form => { ((Export_GPS_Data_Screen)form).button_GPX.PerformClick(); return true; });
            App.AnswerFolder("");
            App.Click("GPS_exportgoogle_button");
            Assert.AreEqual(0, Directory.GetFiles(folder, "*.gpx", SearchOption.AllDirectories).Length);

            // With no outings the button must not even show the export screen, so the dialog count
            // stays the same.
            Navigations.Clear();
            int seen = App.DialogsSeen;
            App.Click("GPS_exportgoogle_button");
            App.Pump(300);
            Assert.AreEqual(seen, App.DialogsSeen);
        }
    }
}
