/*
 * Tests drive the Waypoints tab through the App helper, which reads and sets the form's fields,
 * answers its dialogs and clicks its buttons. Before each test the language is set to English, a
 * fresh scratch folder is made, messages are cleared and the bound list holds ten numbered,
 * otherwise empty rows. A file is opened by setting last_filter_index to choose its format (1 way,
 * 2 gpx, 3 kml, 4 wp), queuing the dialog's answer and then clicking. Rows() and Parsed() turn the
 * whole list into text, so one assertion checks every row.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Lorvatra.Types;
using NUnit.Framework;
using WindowsFormsApplication1;

namespace ManagerTests
{
    /// <summary>
    /// The Waypoints tab: editing, the navigator, files, printing and the Routes report.
    /// </summary>
    [TestFixture]
    public class WaypointTests
    {
        /// <summary>
        /// Scratch directory, given a new GUID name each time Ten_rows runs, so files from
        /// different tests never share a path.
        /// </summary>
        string folder;

        /// <summary>
        /// Runs before every test, and is also called inside the save test to wipe the list between
        /// saving and reopening.
        /// </summary>
        [SetUp]
        public void Ten_rows()
        {
            // The edit test switches to French, which changes the west letter to O, so English is
            // forced here to keep later expectations of W from depending on test order.
            App.Call("Switch_to_Language", "English");
            folder = Path.Combine(Path.GetTempPath(), "wp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            App.Messages.Clear();
            Source.Clear();
            // The numbers 0 to 9 match the 0-based numbering that the navigator keeps after adds
            // and deletes.
            for (short i = 0; i < 10; i++)
                Source.Add(new Waypoint { Wp_number = i });
            Source.Position = 0;
        }

        static BindingSource Source
        {
            // Looked up by field name on every access, so tests always see the form's current
            // binding source.
            get { return App.Get<BindingSource>("WPBindingSource"); }
        }

        static Waypoint Row(int i)
        {
            return (Waypoint)Source[i];
        }

        string Write(string name, string text)
        {
            // Returns the full path so it can be passed straight to Open.
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        static void Open(string path, uint filter)
        {
            // The filter and the answered path must be in place before the click, because the
            // click shows the file dialog that consumes them.
            App.Set("last_filter_index", filter);
            App.AnswerFile(path);
            App.Click("WP_openfile_button");
        }

        [Test]
        public void Edits_are_normalised_and_invalid_coordinates_put_back()
        {
            Source.Position = 2;
            // Accents are stripped and the name is cut to four characters: "séèôùz" becomes
            // "seeouz" and then "seeo".
            Row(2).Wp_Name = "séèôùz";
            Assert.AreEqual("seeo", Row(2).Wp_Name);
            // Lower-case hemisphere letters are upper-cased and a minute mark is added.
            Row(2).Wp_Latitude = "n45°30.5";
            Assert.AreEqual("N45°30.5'", Row(2).Wp_Latitude);
            Row(2).Wp_Longitude = "-1°15.25";
            Assert.AreEqual("W1°15.25'", Row(2).Wp_Longitude);
            // Out-of-range degrees (95) or minutes (60) are rejected and the previous value stays,
            // as the next asserts show.
            Row(2).Wp_Latitude = "N95°00.000'";
            Assert.AreEqual("N45°30.5'", Row(2).Wp_Latitude);
            Row(2).Wp_Longitude = "E12°60.000'";
            Assert.AreEqual("W1°15.25'", Row(2).Wp_Longitude);
            App.Call("pictureBoxfrench_Click", null, EventArgs.Empty);
            Row(2).Wp_Longitude = "-2°00.5";
            Assert.AreEqual("O2°00.5'", Row(2).Wp_Longitude);
        }

        [Test]
        public void Navigator_adds_and_deletes_with_0_based_numbers_up_to_100_rows()
        {
            ToolStripItem add = App.Get<ToolStripItem>("bindingNavigatorAddNewItem");
            ToolStripItem delete = App.Get<ToolStripItem>("bindingNavigatorDeleteItem");
            // Selects the Waypoints tab before clicking the navigator buttons.
            App.Get<TabControl>("tabControl").SelectedIndex = 0;
            add.PerformClick();
            Assert.AreEqual(11, Source.Count);
            // The added row takes the count before the add (10) as its number, and "Name" as its
            // name.
            Assert.AreEqual(10, Row(10).Wp_number);
            Assert.AreEqual("Name", Row(10).Wp_Name);
            Source.Position = 3;
            // After row 3 is deleted, the later rows are renumbered so the numbers again run 0 to
            // 9 with no gap.
            delete.PerformClick();
            Assert.AreEqual(10, Source.Count);
            for (int i = 0; i < 10; i++)
                Assert.AreEqual(i, Row(i).Wp_number);
            while (Source.Count < 100)
                add.PerformClick();
            // One click past 100 rows leaves the count at 100.
            add.PerformClick();
            Assert.AreEqual(100, Source.Count);
            Assert.AreEqual(99, Row(99).Wp_number);
        }

        static string Rows()
        {
            string text = "";
            for (int i = 0; i < Source.Count; i++)
                text += Row(i).Wp_number + " " + Row(i).Wp_Name + " " + Row(i).Wp_Latitude + " " + Row(i).Wp_Longitude + "\n";
            return text;
        }

        [Test]
        public void Way_file_opens_into_ten_rows_and_a_malformed_line_is_reported()
        {
            // The digits after the decimal point are read as minutes: 45.305 gives 45°30.5' and
            // 151.12345 gives 151°12.345'. A negative value gives S or W.
            Open(Write("three.way", "0 AB 45.305 -1.1525\n1 CD -33.05 151.12345\n2 EF 0 0.05\n"), 1);
            Assert.AreEqual(10, Source.Count);
            // Unused rows are padded with an empty name and zero coordinates, so the list always
            // holds ten rows, numbered up to 9.
            StringAssert.StartsWith("0 AB N45°30.5' W1°15.25'\n1 CD S33°5.000' E151°12.345'\n2 EF N0°0.000' E0°5.000'\n3  N00°00.000' E000°00.000'\n", Rows());
            Assert.AreEqual(9, Row(9).Wp_number);

            // A line with no coordinates fails to read and reports the disk error.
            Open(Write("bad.way", "0 AB\n"), 1);
            StringAssert.StartsWith("Error: Could not read file from disk.", App.Messages[0]);
        }

        [Test]
        public void Gpx_file_opens_into_ten_rows_with_rounded_minutes()
        {
            string gpx = "<gpx>\n";
            for (int i = 0; i < 12; i++)
                gpx += "<wpt lat=\"-33.55\" lon=\"-0.0833333\"><name> A" + i + "</name></wpt>\n";
            Open(Write("twelve.gpx", gpx + "</gpx>\n"), 2);
            Assert.AreEqual(10, Source.Count);
            Assert.AreEqual("0 A0 S33°33.000' W0°5.000'\n", Rows().Substring(0, Rows().IndexOf('\n') + 1));

            // A file with no waypoints shows "No data" and leaves the ten rows as they were.
            Open(Write("empty.gpx", "<gpx>\n</gpx>\n"), 2);
            Assert.AreEqual("No data", App.Messages[0]);
            Assert.AreEqual(10, Source.Count);
        }

        [Test]
        public void Kml_file_opens_into_ten_rows_with_or_without_altitudes()
        {
            string kml = "<kml><Folder>\n";
            for (int i = 0; i < 12; i++)
                kml += "<Placemark>\n<name>K" + i + "</name>\n<Point>\n<coordinates>2.5,-45.5" + (i == 9 ? "" : ",0") + "</coordinates>\n</Point>\n</Placemark>\n";
            Open(Write("twelve.kml", kml + "</Folder></kml>\n"), 3);
            Assert.AreEqual(10, Source.Count);
            // Searching back from before the final newline finds the start of the last line, which
            // is row 9.
            Assert.AreEqual("9 K9 S45°30.000' E2°30.000'\n", Rows().Substring(Rows().LastIndexOf('\n', Rows().Length - 2) + 1));
        }

        [Test]
        public void Adrena_file_opens_into_ten_rows_even_when_empty()
        {
            // The header line is skipped; 4530.000 is read as 45 degrees and 30.000 minutes.
            Open(Write("two.wp", "header\n4530.000 N 00115.250 W ABCD\n0012.500 S 17959.999 E EFGH\n"), 4);
            Assert.AreEqual(10, Source.Count);
            StringAssert.StartsWith("0 ABCD N45°30.000' W1°15.250'\n1 EFGH S0°12.500' E179°59.999'\n2  N00°00.000' E000°00.000'\n", Rows());

            Open(Write("empty.wp", ""), 4);
            Assert.AreEqual(10, Source.Count);
            // An empty file still leaves ten rows and keeps the chosen filter.
            Assert.AreEqual(4u, App.Get<uint>("last_filter_index"));
        }

        /// <summary>
        /// Ten rows that cover both hemispheres, zeros and the minute edges 59.999 and 00.001.
        /// </summary>
        static readonly string[,] Saved = {
            { "SOUT", "S12°05.250'", "W000°05.000'" }, { "WHOL", "N45°00.000'", "E003°00.000'" }, { "MIN9", "N09°09.125'", "W009°09.875'" },
            { "A", "S33°33.000'", "E018°25.500'" }, { "B", "N01°01.001'", "W001°01.001'" }, { "C", "N00°00.000'", "E000°00.000'" },
            { "D", "S60°59.999'", "W070°00.001'" }, { "E", "N43°17.550'", "E005°22.125'" }, { "F", "S08°08.808'", "W080°08.080'" }, { "G", "N10°10.100'", "E010°10.100'" } };

        static string Parsed()
        {
            string text = "";
            for (int i = 0; i < Source.Count; i++)
                text += Row(i).Wp_Name + " " + Main.Wp_Convertlatitudetodegdecimal(Row(i).Wp_Latitude) + " " + Main.Wp_Convertlongitudetodegdecimal(Row(i).Wp_Longitude) + "\n";
            return text;
        }

        [Test]
        public void Saved_way_gpx_and_kml_files_open_again_to_the_same_waypoints()
        {
            for (int i = 0; i < 10; i++)
            {
                Row(i).Wp_Name = Saved[i, 0];
                Row(i).Wp_Latitude = Saved[i, 1];
                Row(i).Wp_Longitude = Saved[i, 2];
            }
            string expected = Parsed();
            for (uint filter = 1; filter <= 3; filter++)
            {
                // The array is indexed by filter; entry 0 is never used because filter starts at
                // 1.
                string path = Path.Combine(folder, "saved" + filter + new[] { "", ".way", ".gpx", ".kml" }[filter]);
                App.Set("last_filter_index", filter);
                App.AnswerFile(path);
                App.Click("WP_savetofile_button");
                Assert.IsTrue(File.Exists(path), path);
                // Resets the rows and the folder; path still points to the file just saved in the
                // previous folder.
                Ten_rows();
                Open(path, filter);
                Assert.AreEqual(expected, Parsed(), path);
                Assert.AreEqual(0, App.Messages.Count);
            }
        }

        [Test]
        public void Print_sends_the_list_to_the_print_queue()
        {
            // PRINT_OUTPUT names the folder where printed PDFs appear, with a default used when it
            // is unset.
            string output = Environment.GetEnvironmentVariable("PRINT_OUTPUT") ?? "/var/spool/cups-pdf/tests";
            Row(0).Wp_Name = "PRNT";
            Row(0).Wp_Latitude = "N47°12.345'";
            DateTime start = DateTime.Now;
            // When the dialog opens, the accept button is clicked through the form's owner field.
            App.Answer(form => { ((Button)App.Field(App.Field(form, "owner"), "accept_button")).PerformClick(); return true; });
            App.Click("WP_print_button");
            string pdf = null;
            // Polls for up to 30 seconds until a PDF written since start appears.
            Assert.IsTrue(App.WaitFor(() => (pdf = Newest(output, start)) != null, 30000), "no page printed in " + output);
            App.Pump(1000);
            // pdftotext with "-" writes the page text to standard output.
            Process text = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string page = text.StandardOutput.ReadToEnd();
            StringAssert.Contains("PRNT", page);
            // The default longitude is printed just before the latitude set above.
            StringAssert.Contains("E000°00.000' N47°12.345'", page);
        }

        /// <summary>
        /// Returns the first PDF in the folder tree whose write time is no earlier than one second
        /// before since, or null.
        /// </summary>
        static string Newest(string folder, DateTime since)
        {
            if (!Directory.Exists(folder))
                return null;
            foreach (string pdf in Directory.GetFiles(folder, "*.pdf", SearchOption.AllDirectories))
                if (File.GetLastWriteTime(pdf) >= since.AddSeconds(-1))
                    return pdf;
            return null;
        }

        [Test]
        public void Routes_need_100_waypoints_and_open_again_after_closing()
        {
            App.Click("Routes_button");
            // With only ten rows, Routes refuses to open.
            Assert.AreEqual("Load Waypoints first", App.Messages[0]);
            for (short i = 10; i < 100; i++)
                Source.Add(new Waypoint { Wp_number = i, Wp_Name = "R" + i });
            // Runs twice to show that Routes opens again after its form is closed.
            for (int time = 0; time < 2; time++)
            {
                int grids = 0, rows = 0;
                string last = null;
                App.Answer(form =>
                {
                    grids = RouteGridHolder.grids.Length;
                    foreach (DataGridView grid in RouteGridHolder.grids)
                        rows += grid.Rows.Count;
                    // Ten grids of ten rows each: grid 9, row 9 shows waypoint 99's name in column
                    // 1.
                    last = (string)RouteGridHolder.grids[9].Rows[9].Cells[1].Value;
                    form.Close();
                    return true;
                });
                App.Click("Routes_button");
                // Comparing one array makes a single assertion check grid count, row count, last
                // name and that the screen flag is cleared after closing.
                Assert.AreEqual(new object[] { 10, 100, "R99", false }, new object[] { grids, rows, last, Main.Routes_screen_is_displayed });
            }
        }
    }
}
