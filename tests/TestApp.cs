/*
 * Gives the tests one shared main window, created on first use and reached through reflection by
 * field, property and method names. Buttons are clicked on their own tab, and events are pumped by
 * hand. Modal dialogs opened meanwhile are answered by a timer on the UI thread: each new dialog
 * goes to the next queued answer, or, with none queued, message boxes get OK and other dialogs
 * Cancel. StandIn launches a device script on a fixed port path and waits on the program's
 * connection states.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication1;

namespace ManagerTests
{
    /// <summary>
    /// The program's main window, started once for the whole run as Program.Main starts it, and
    /// reached through reflection; modal dialogs are answered from a timer of the UI loop.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Finds members of any visibility, whether instance or static.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static Main main;
        /// <summary>
        /// Texts of the message boxes answered by the timer, in the order seen; tests clear it
        /// themselves.
        /// </summary>
        public static List<string> Messages = new List<string>();
        public static int DialogsSeen;
        /// <summary>
        /// Answers are used in order, one per modal dialog, and must be queued before the click
        /// that opens the dialog.
        /// </summary>
        static Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
        /// <summary>
        /// Dialogs already answered, so later ticks while one is still closing neither answer it
        /// twice nor count it again.
        /// </summary>
        static HashSet<Form> handled = new HashSet<Form>();
        static System.Windows.Forms.Timer dialog_timer;

        public static Main Main
        {
            get
            {
                if (main == null)
                {
                    main = new Main();
                    main.Show();
                    // A Windows Forms timer ticks on the UI thread, also inside the modal loop of
                    // ShowDialog. That is how dialogs get answered while a click is still running.
                    dialog_timer = new System.Windows.Forms.Timer();
                    dialog_timer.Interval = 50;
                    dialog_timer.Tick += AnswerDialogs;
                    dialog_timer.Start();
                    // Lets the window finish showing and loading before it is used.
                    Pump(300);
                }
                // the culture the program's constructor sets; NUnit restores its own after each test
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                return main;
            }
        }

        public static T Get<T>(string name)
        {
            // Fields are tried first, and static ones are read without an instance.
            FieldInfo f = typeof(Main).GetField(name, Any);
            if (f != null)
                return (T)f.GetValue(f.IsStatic ? null : Main);
            PropertyInfo p = typeof(Main).GetProperty(name, Any);
            return (T)p.GetValue(Main, null);
        }

        public static void Set(string name, object value)
        {
            FieldInfo f = typeof(Main).GetField(name, Any);
            f.SetValue(f.IsStatic ? null : Main, value);
        }

        public static object Call(string name, params object[] args)
        {
            return typeof(Main).GetMethod(name, Any).Invoke(Main, args);
        }

        /// <summary>Shows the button's tab, then clicks it.</summary>
        public static void Click(string button)
        {
            Control control = Get<Button>(button);
            // Walks up the parents to the tab page that holds the button.
            while (!(control is TabPage))
                control = control.Parent;
            // PerformClick does nothing on a button that cannot be selected, such as one on a
            // hidden tab page, so its page is shown first.
            Get<TabControl>("tabControl").SelectedTab = (TabPage)control;
            Get<Button>(button).PerformClick();
            Pump(50);
        }

        public static void Pump(int ms)
        {
            // Runs events at least once, even for zero milliseconds.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        public static bool WaitFor(Func<bool> condition, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // Returns true at once if the condition already holds. Otherwise it checks again after
            // each 20 ms of pumping until the time is up.
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Pump(20);
            }
            return true;
        }

        /// <summary>Queues the answer for the next dialog that opens.</summary>
        public static void Answer(Func<Form, bool> answer)
        {
            answers.Enqueue(answer);
        }

        public static void AnswerFile(string path)
        {
            Answer(form =>
            {
                // The visible form belongs to a FileDialog held in its private owner field. The
                // path is typed into that dialog's file name box, and its open/save button is
                // clicked.
                FileDialog dialog = (FileDialog)Field(form, "owner");
                ((ComboBox)Field(dialog, "fileNameComboBox")).Text = path;
                ((Button)Field(dialog, "openSaveButton")).PerformClick();
                return true;
            });
        }

        public static void AnswerFolder(string path)
        {
            Answer(form =>
            {
                object dialog = Field(form, "owner");
                // Sets the folder in the dialog's private field; an empty path means Cancel.
                dialog.GetType().GetField("selectedPath", Any).SetValue(dialog, path);
                form.DialogResult = path == "" ? DialogResult.Cancel : DialogResult.OK;
                return true;
            });
        }

        public static void AnswerMessage(DialogResult result)
        {
            Answer(form =>
            {
                // Keeps the message box text as the timer does for an unrequested box, but returns
                // the given result.
                Messages.Add((string)Field(form, "msgbox_text"));
                form.DialogResult = result;
                return true;
            });
        }

        public static void Cancel()
        {
            Answer(form => { form.DialogResult = DialogResult.Cancel; return true; });
        }

        public static object Field(object target, string name)
        {
            // Walks the base types too, so a field declared on a base class is found. It gives
            // null when no type has the field, which AnswerDialogs uses to tell message boxes from
            // other dialogs.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                    return f.GetValue(target);
            }
            return null;
        }

        // A message box nobody asked for is closed with OK and its text kept in Messages.
        static void AnswerDialogs(object sender, EventArgs e)
        {
            // Copied first, because answering a dialog can close it and change OpenForms during
            // the loop.
            foreach (Form form in new List<Form>(ToForms(Application.OpenForms)))
            {
                // Only visible modal forms other than the main window are handled, each one once.
                if (form == main || !form.Visible || handled.Contains(form) || form.Modal == false)
                    continue;
                handled.Add(form);
                DialogsSeen++;
                // A queued answer takes the dialog whatever its kind, since the queue is not
                // matched to dialog types.
                if (answers.Count > 0)
                    answers.Dequeue()(form);
                else if (Field(form, "msgbox_text") != null)
                {
                    Messages.Add((string)Field(form, "msgbox_text"));
                    form.DialogResult = DialogResult.OK;
                }
                else
                    form.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// FormCollection is not generic, so this gives it as IEnumerable&lt;Form&gt; for the List
        /// constructor.
        /// </summary>
        static IEnumerable<Form> ToForms(FormCollection forms)
        {
            foreach (Form f in forms)
                yield return f;
        }
    }

    /// <summary>
    /// The device stand-in of stubs/, run through stubs/device.sh on its own port name.
    /// </summary>
    public static class StandIn
    {
        public const string Port = "/dev/ttyUSB7";
        /// <summary>
        /// A log path unique to the run. The mute file sits next to it, and its path is handed to
        /// the script.
        /// </summary>
        public static string LogFile = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N") + ".log");
        public static string MuteFile = LogFile + ".mute";
        static Process device;

        public static void Start(params string[] options)
        {
            // Only one device process runs at a time.
            Stop();
            string script = Path.Combine(Path.GetDirectoryName(typeof(StandIn).Assembly.Location), "../../stubs/device.sh");
            // exec replaces the shell with the script's bash, so the process kept here is the
            // script itself and kill reaches it. The script's standard error is appended to
            // LogFile.
            ProcessStartInfo start = new ProcessStartInfo("bash", "-c \"exec bash '" + script + "' " + Port + " --mute-file " + MuteFile + " " + string.Join(" ", options) + " 2>>" + LogFile + "\"");
            start.UseShellExecute = false;
            device = Process.Start(start);
            // Waits up to 20 s for the port path to appear.
            App.WaitFor(() => File.Exists(Port), 20000);
        }

        public static void Stop()
        {
            if (device == null)
                return;
            // Ends the process with the kill command, then waits for it to exit and for the port
            // path to go.
            Process.Start("kill", device.Id.ToString()).WaitForExit();
            device.WaitForExit();
            device = null;
            App.WaitFor(() => !File.Exists(Port), 5000);
            // The program drops the link before anything else is sent to the new stand-in
            App.WaitFor(() => WindowsFormsApplication1.Main.Communication_State != WindowsFormsApplication1.Main.USB_COMMUNICATION_STATE_MACHINE.CONNECTED, 10000);
        }

        public static string Log
        {
            // Empty until the script has written anything.
            get { return File.Exists(LogFile) ? File.ReadAllText(LogFile) : ""; }
        }

        /// <summary>Waits until the program has paired with the stand-in.</summary>
        public static bool Connected(int ms)
        {
            // Both state machines must be CONNECTED, SEND_ID must be set, and the program must
            // hold the device's serial number.
            return App.WaitFor(() => WindowsFormsApplication1.Main.Communication_State == WindowsFormsApplication1.Main.USB_COMMUNICATION_STATE_MACHINE.CONNECTED
                && WindowsFormsApplication1.Main.NS_Device_Communication_State == WindowsFormsApplication1.Main.LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE.CONNECTED
                && App.Get<bool>("SEND_ID") && App.Get<string>("NS_Device_Serial_Number") != "", ms);
        }
    }
}
