using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Monitor_AP_PV_Inverter;
using Xunit;

// One serial port, one simulator, one History folder: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HyBridRDTool.Tests
{
    static class Reflect
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object o, string field)
        {
            Type type = o.GetType();
            while (type.GetField(field, Any) == null)
                type = type.BaseType;
            return (T)type.GetField(field, Any).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            Type type = o as Type ?? o.GetType();
            MethodInfo m = type.GetMethods(Any).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(o is Type ? null : o, args);
        }
    }

    /// <summary>
    /// The UI thread of the run, with its message loop; forms are made and touched there.
    /// </summary>
    static class Ui
    {
        static Control marshal;

        static Ui()
        {
            var ready = new ManualResetEvent(false);
            Control control = null;
            var t = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            ready.WaitOne();
            marshal = control;
        }

        public static T Run<T>(Func<T> f)
        {
            return (T)marshal.Invoke(f);
        }

        public static void Run(Action a)
        {
            marshal.Invoke(a);
        }

        /// <summary>Does not wait: a handler may show a message box that the test answers.</summary>
        public static void Post(Action a)
        {
            marshal.BeginInvoke(a);
        }

        public static void Until(Func<bool> condition, string what, int seconds = 90)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    throw new TimeoutException("waited " + seconds + " s for " + what);
                Thread.Sleep(100);
            }
        }
    }

    /// <summary>
    /// Answers the program's dialogs as a user would, whatever thread shows them.
    /// </summary>
    static class Dialogs
    {
        public static T Wait<T>(int seconds = 90) where T : Form
        {
            return (T)Wait(f => f is T, typeof(T).Name, seconds);
        }

        static readonly System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();

        public static Form Wait(Func<Form, bool> match, string what, int seconds = 90)
        {
            Form found = null;
            Ui.Until(() =>
            {
                try
                {
                    found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !answered.Contains(f) && match(f) && (bool)f.Invoke((Func<bool>)(() => f.Visible)));
                }
                catch (InvalidOperationException)
                {
                }
                return found != null;
            }, what, seconds);
            return found;
        }

        /// <summary>The text of the next message box, which is then answered with OK.</summary>
        public static string Message(int seconds = 90)
        {
            Form box = Wait(f => f.GetType().Name == "MessageBoxForm", "a message box", seconds);
            string text = Reflect.Get<string>(box, "msgbox_text");
            Click(box, Reflect.Get<Button[]>(box, "buttons")[0]);
            return text;
        }

        /// <summary>Types the path into the next file dialog and presses Open.</summary>
        public static void OpenFile(string path)
        {
            Form form = Wait(f => f.GetType().Name == "DialogForm", "a file dialog");
            object dialog = Reflect.Get<CommonDialog>(form, "owner");
            form.Invoke((Action)(() => Reflect.Get<ComboBox>(dialog, "fileNameComboBox").Text = path));
            Click(form, Reflect.Get<Button>(dialog, "openSaveButton"));
        }

        /// <summary>Picks entry index of the device picker and presses its OK button.</summary>
        public static void PickDevice(int index, int seconds = 120)
        {
            var picker = Wait<SelectDeviceForm>(seconds);
            picker.Invoke((Action)(() => Reflect.Get<ComboBox>(picker, "comboBoxInverterNameAddress").SelectedIndex = index));
            Click(picker, Reflect.Get<Button>(picker, "buttonOK"));
        }

        /// <summary>Clicks without waiting: the click may open another dialog.</summary>
        public static void Click(Form form, Button button)
        {
            answered.Add(form);
            form.BeginInvoke((Action)(() => button.PerformClick()));
        }
    }

    /// <summary>
    /// The simulated inverter of stubs/, started on the given link and driven through its stdin.
    /// </summary>
    sealed class Sim : IDisposable
    {
        readonly Process process;
        public readonly string Link;

        public Sim(string link, int count = 1)
        {
            Link = link;
            var info = new ProcessStartInfo("python3", "\"" + Path.Combine(Application.StartupPath, "inverter_sim.py") + "\" " + link + " " + count);
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            process.StandardOutput.ReadLine();
        }

        public ushort[] Get(int device, int address, int count)
        {
            return Ask("get " + device + " " + address + " " + count).Split(' ').Select(ushort.Parse).ToArray();
        }

        public void Set(int device, int address, params int[] values)
        {
            Ask("set " + device + " " + address + " " + string.Join(" ", values));
        }

        public void Mute(bool mute)
        {
            Ask("mute " + (mute ? 1 : 0));
        }

        string Ask(string command)
        {
            process.StandardInput.WriteLine(command);
            process.StandardInput.Flush();
            return process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            process.StandardInput.WriteLine("quit");
            process.StandardInput.Flush();
            process.WaitForExit(5000);
        }
    }

    /// <summary>
    /// A MainForm as Program makes it for a login level, shown on the UI thread. Disposing it
    /// runs the program's exit handler and puts Setting.ini back as it was.
    /// </summary>
    sealed class App : IDisposable
    {
        public static readonly string SettingPath = Path.Combine(Application.StartupPath, "Setting.ini");
        /// <summary>The Port of Setting.ini, where the tests link the simulated inverter.</summary>
        public static readonly string Port = File.ReadAllLines(SettingPath).First(l => l.StartsWith("Port=")).Substring(5);
        readonly string settings = File.ReadAllText(SettingPath);
        public readonly MainForm Form;

        /// <param name="settings">Key=Value lines put into Setting.ini before the program reads it.</param>
        public App(uint level, params string[] settings)
        {
            var lines = File.ReadAllLines(SettingPath).ToList();
            foreach (string setting in settings)
            {
                string key = setting.Substring(0, setting.IndexOf('=') + 1);
                lines.RemoveAll(l => l.StartsWith(key));
                lines.Add(setting);
            }
            File.WriteAllLines(SettingPath, lines);
            Form = Ui.Run(() =>
            {
                var f = new MainForm(level);
                f.Show();
                return f;
            });
        }

        public Globe Globe
        {
            get { return Form.globe; }
        }

        public T Field<T>(string name)
        {
            return Reflect.Get<T>(Form, name);
        }

        public Control Find(string name)
        {
            return Ui.Run(() => Form.Controls.Find(name, true).First());
        }

        public string Text(string name)
        {
            Control c = Find(name);
            return Ui.Run(() => c.Text);
        }

        /// <summary>The lines of a list box, found by its field so that hidden tabs count too.</summary>
        public string[] Lines(string listBox)
        {
            var box = Field<ListBox>(listBox);
            return Ui.Run(() => box.Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }

        /// <summary>The lines of a file the program may still be writing; none when it is not there.</summary>
        public static string[] FileLines(string path)
        {
            if (!File.Exists(path))
                return new string[0];
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The value of a parameter field (StandardInputItem) as the write reads it.</summary>
        public string Value(string item)
        {
            var c = (StandardInputItem)Find(item);
            return Ui.Run(() => c.getstrvalue());
        }

        /// <summary>Types a value into a parameter field: text, checkbox 0/1 or list index.</summary>
        public void Enter(string item, string value)
        {
            Ui.Run(() => Form.DoGUISetStandardInputItem(item, value));
        }

        /// <summary>Waits until the control can be used, brings its tab to the front and clicks it.</summary>
        public void Click(string name)
        {
            Control c = Find(name);
            Ui.Until(() => Ui.Run(() => c.Enabled), name + " to be enabled");
            Ui.Post(() =>
            {
                for (Control p = c.Parent; p != null; p = p.Parent)
                {
                    if (p is TabPage && p.Parent is TabControl)
                        ((TabControl)p.Parent).SelectedTab = (TabPage)p;
                }
                c.Focus();
                ((Button)c).PerformClick();
            });
        }

        /// <summary>Runs the program's exit handler (MainForm.Close) and closes the window.</summary>
        public static void Close(MainForm form)
        {
            // The handler stays on Application.ApplicationExit for each form made; Mono raises
            // that event when any message loop ends, so it is taken off once it has run.
            var exit = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "Close");
            Application.ApplicationExit -= exit;
            form.Invoke((Action)(() => exit(null, EventArgs.Empty)));
            Reflect.Get<FileStream>(form.globe.debuglog, "fs").Close();
            form.Invoke((Action)(() => form.Close()));
        }

        public void Dispose()
        {
            // A job's thread re-enables the parameter buttons after its last message box; the
            // window is closed only after that, as a user would wait for it.
            var idle = Field<Button>("btnReadAllParameter");
            Ui.Until(() => Ui.Run(() => idle.Enabled), "the running job to end", 60);
            Close(Form);
            File.WriteAllText(SettingPath, settings);
        }
    }
}
