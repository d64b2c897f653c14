/*
 * Checks the main window's start-up state, language switching, the tab lock during progress, the
 * RF_Tune window, and that settings survive a restart. The start-up and settings checks run fresh
 * child processes of this same assembly under mono, each with its own HOME folder, because closing
 * the window ends the process. Child.Main prints what it sees, one line per group, and the parent
 * compares that output. The settings check runs the child twice in the same HOME: once to choose,
 * once to show.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using NUnit.Framework;
using WindowsFormsApplication1;

namespace ManagerTests
{
    [TestFixture]
    public class StartupTests
    {
        [Test]
        public void Start_shows_tabs_rows_lists_and_scans_ports()
        {
            // The child prints fields joined by '|', one line per group, so splitting on '\n'
            // gives those groups in order.
            string[] shown = RunChild(NewHome(), "start").Split('\n');
            Assert.AreEqual("Waypoints|GPS Data|NS-START.Pro Setup|Device upgrade|About & registration", shown[0]);
            // The second field joins the first cells of row 9 and row 0, that is 9 then 0, so it
            // reads 90.
            Assert.AreEqual("10 rows|90|N00°00.000'|E000°00.000'", shown[1]);
            // Startup's choices: average 3 s, offset 0, COG Lo, the four waypoint times 4 s, speed Lo, logger 3 s, no record
            Assert.AreEqual("0|0|0|4|4|4|4|0|2|0", shown[2]);
            // These are the item counts of the lists, in the order of the child's sizes array.
            Assert.AreEqual("8|201|3|3|11|30|3|49", shown[3]);
            Assert.AreEqual("Disconnected|Color [Red]", shown[4]);
            // Only when the machine has a serial port does the program's scan have a port to take
            // within the child's 3 seconds.
            if (SerialPort.GetPortNames().Length > 0)
                Assert.AreEqual("scanning", shown[5]);
        }

        [Test]
        public void Language_flags_switch_captions_and_keep_selections()
        {
            // Uses the same in-process window as the GPS tests. The selected index must survive
            // both language switches, while its text follows the language.
            ComboBox logger = App.Get<ComboBox>("comboBoxLoggerGPScondition");
            logger.SelectedIndex = 1;
            App.Call("pictureBoxfrench_Click", null, EventArgs.Empty);
            Assert.AreEqual("Données GPS", App.Get<TabControl>("tabControl").TabPages[1].Text);
            Assert.AreEqual("Enregistrement trace GPS toujours active", logger.Text);
            Assert.AreEqual("Ouvrir un fichier", App.Get<Button>("GPS_openfile_button").Text);
            Assert.AreEqual("Enregistrement & A propos", App.Get<TabControl>("tabControl").TabPages[4].Text);
            App.Call("pictureBoxenglish_Click", null, EventArgs.Empty);
            Assert.AreEqual("GPS trace record always ON", logger.Text);
            Assert.AreEqual("Open file", App.Get<Button>("GPS_openfile_button").Text);
        }

        [Test]
        public void Tab_lock_keeps_the_tab_of_a_visible_progress_bar()
        {
            TabControl tabs = App.Get<TabControl>("tabControl");
            ProgressBar gps = App.Get<ProgressBar>("progressBarGPS");
            // While a progress bar is visible its tab is held, so the change to tab 2 is undone
            // once events are pumped. The flash bar holds tab 3 the same way; with both bars
            // hidden, a change sticks at once.
            tabs.SelectedIndex = 1;
            gps.Visible = true;
            tabs.SelectedIndex = 2;
            App.Pump(50);
            Assert.AreEqual(1, tabs.SelectedIndex);
            gps.Visible = false;
            ProgressBar flash = App.Get<ProgressBar>("progressBarFlash");
            tabs.SelectedIndex = 3;
            flash.Visible = true;
            tabs.SelectedIndex = 0;
            App.Pump(50);
            Assert.AreEqual(3, tabs.SelectedIndex);
            flash.Visible = false;
            tabs.SelectedIndex = 0;
            Assert.AreEqual(0, tabs.SelectedIndex);
        }

        [Test]
        public void RF_Tune_opens_in_both_languages_with_its_icon()
        {
            // Each window takes its language as a constructor argument. The using block disposes
            // it, including the one that was shown.
            using (RF_Tune french = new RF_Tune("Francais"))
            {
                Assert.AreEqual("Commencer", french.button_RF_Start.Text);
                Assert.IsNotNull(french.Icon);
                french.Show();
            }
            using (RF_Tune english = new RF_Tune("English"))
                Assert.AreEqual("Start", english.button_RF_Start.Text);
        }

        [Test]
        public void Settings_chosen_in_the_window_are_back_at_the_next_start()
        {
            string home = NewHome();
            // The choose run prints nothing, because Close ends the process before 'not closed' is
            // written; the chosen French items are saved under this HOME. The show run then finds
            // them at the next start.
            Assert.AreEqual("", RunChild(home, "choose"));
            Assert.AreEqual("Francais\n|+2h00|Pieds|Miles Nautiques", RunChild(home, "show"));
        }

        static string NewHome()
        {
            // A new empty folder for each run, so the child starts with no saved settings.
            string home = Path.Combine(Path.GetTempPath(), "home-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            return home;
        }

        // Close_application ends the process with Environment.Exit, where Mono's finalizers
        // may still fail: only what the child printed counts.
        static string RunChild(string home, string mode)
        {
            // Runs this test assembly under mono with the mode as its argument, which Child.Main
            // reads.
            ProcessStartInfo start = new ProcessStartInfo("mono", "--debug \"" + typeof(Child).Assembly.Location + "\" " + mode);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            // HOME points at the given folder and the XDG variables are removed, so the program's
            // per-user files are looked up under that folder.
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            using (Process child = Process.Start(start))
            {
                // Standard error is read asynchronously and dropped, so a child writing much to it
                // cannot block while standard output is read to its end.
                child.ErrorDataReceived += (sender, e) => { };
                child.BeginErrorReadLine();
                string output = child.StandardOutput.ReadToEnd().Trim();
                // Trim drops the final newline. A child still running after 30 seconds fails the
                // test.
                Assert.IsTrue(child.WaitForExit(30000));
                return output;
            }
        }
    }

    /// <summary>
    /// The settings test's own process: Close_application ends it with Environment.Exit.
    /// </summary>
    public static class Child
    {
        public static void Main(string[] args)
        {
            // Reading App.Main creates and shows the window and starts the dialog timer, as in the
            // in-process tests.
            Main window = App.Main;
            if (args[0] == "start")
            {
                TabControl tabs = App.Get<TabControl>("tabControl");
                Console.WriteLine(string.Join("|", tabs.TabPages[0].Text, tabs.TabPages[1].Text, tabs.TabPages[2].Text, tabs.TabPages[3].Text, tabs.TabPages[4].Text));
                DataGridView grid = App.Get<DataGridView>("WPdataGridView");
                Console.WriteLine(grid.Rows.Count + " rows|" + grid.Rows[9].Cells[0].Value + grid.Rows[0].Cells[0].Value + "|" + grid.Rows[9].Cells[2].Value + "|" + grid.Rows[9].Cells[3].Value);
                string[] lists = { "comboBoxSpeedAverageTime", "comboBoxSLDOffset", "comboBoxCOG_Sensitivity", "comboBoxWPheading", "comboBoxWPspeed", "comboBoxWPdistance", "comboBoxWPDiffheading", "comboBoxSpeedSensitivity", "comboBoxLoggerGPS", "comboBoxLoggerGPScondition" };
                Console.WriteLine(string.Join("|", Array.ConvertAll(lists, n => App.Get<ComboBox>(n).SelectedIndex.ToString())));
                string[] sizes = { "comboBoxSpeedAverageTime", "comboBoxSLDOffset", "comboBoxCOG_Sensitivity", "comboBoxSpeedSensitivity", "comboBoxWPheading", "comboBoxLoggerGPS", "comboBoxLoggerGPScondition", "timezonecomboBox" };
                Console.WriteLine(string.Join("|", Array.ConvertAll(sizes, n => App.Get<ComboBox>(n).Items.Count.ToString())));
                Label usb = App.Get<Label>("labelUSB_connectivity");
                Console.WriteLine(usb.Text + "|" + usb.ForeColor);
                // True once the program's port name is one of the machine's ports, checked
                // repeatedly for up to 3 seconds.
                bool scanning = App.WaitFor(() => Array.IndexOf(SerialPort.GetPortNames(), WindowsFormsApplication1.Main.NSCOMport.PortName) >= 0, 3000);
                Console.WriteLine(scanning ? "scanning" : "idle");
            }
            else if (args[0] == "choose")
            {
                App.Call("pictureBoxfrench_Click", null, EventArgs.Empty);
                App.Get<ComboBox>("timezonecomboBox").SelectedItem = "+2h00";
                App.Get<ComboBox>("altitudecomboBox").SelectedItem = "Pieds";
                App.Get<ComboBox>("distancecomboBox").SelectedItem = "Miles Nautiques";
                // Closing the window ends the process, so 'not closed' is printed only if Close
                // returns.
                window.Close();
                Console.WriteLine("not closed");
            }
            else
            {
                // The language is told from the GPS tab caption.
                Console.WriteLine(App.Get<TabControl>("tabControl").TabPages[1].Text == "Données GPS" ? "Francais" : "English");
                Console.WriteLine("|" + App.Get<ComboBox>("timezonecomboBox").Text + "|" + App.Get<ComboBox>("altitudecomboBox").Text + "|" + App.Get<ComboBox>("distancecomboBox").Text);
            }
            // Ends the process with the window still open, once all output is written.
            Environment.Exit(0);
        }
    }
}
