/*
 * Sets up the environment the UI tests share. StandIns starts the item server from stubs/ on a
 * free port once per run, and points http_proxy, the sound configuration and TMPDIR at test
 * locations. FormTest gives each test a fresh config folder and reaches FormMain's private fields
 * by reflection. Ui polls while pumping messages, and answers modal dialogs from a timer because a
 * click that opens one does not return until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EvtaLor.Tests
{
    // For the whole run: the item server's replacement from stubs/, reached through http_proxy,
    // and the sound-SDK stand-in's air and a null sound card, apart from any copy running here.
    public class StandIns : IDisposable
    {
        readonly Process server;

        public StandIns()
        {
            string root = typeof(StandIns).Assembly.Location;
            while (!File.Exists(Path.Combine(root, "stubs/item_server.py")))
            {
                root = Path.GetDirectoryName(root);
            }
            // Binding to port 0 lets the system choose a free port, which is read and then
            // released for the server to take.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}/stubs/item_server.py\" {1}", root, port)) { UseShellExecute = false });
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", root + "/stubs/asound.conf");
            string air = FormTest.NewFolder();
            Environment.SetEnvironmentVariable("TMPDIR", air);
            Ui.Air = Path.Combine(air, "chirp-air");
            // Returns once a TCP connection to the server's port succeeds, or fails after
            // WaitFor's 15 seconds.
            Ui.WaitFor(() =>
            {
                try { new TcpClient("127.0.0.1", port).Close(); return true; }
                catch (SocketException) { return false; }
            });
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    /// <summary>
    /// xUnit creates one StandIns for every class in the ui collection, disposes it after the last
    /// one, and runs those classes one at a time.
    /// </summary>
    [CollectionDefinition("ui")]
    public class UiCollection : ICollectionFixture<StandIns>
    {
    }

    // Each test gets its own data folder and opens FormMain as Program does.
    public abstract class FormTest : IDisposable
    {
        protected readonly string DataFile;
        protected FormMain Form;

        protected FormTest()
        {
            // This must be set before UserAppDataPath is read, because DataFile is taken from that
            // path.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", NewFolder());
            DataFile = Application.UserAppDataPath + "/EvtaLor.dat";
            // One FormMain a run, as in the program: earlier forms' handlers are dropped.
            typeof(HttpManager).GetField("finishDelegate", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        public static string NewFolder()
        {
            // The N format gives 32 hex digits without dashes, so each call makes a new folder.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        protected void Open()
        {
            Form = new FormMain();
            Form.Show();
        }

        protected T Get<T>(string field)
        {
            return Ui.Get<T>(Form, field);
        }

        protected ListView List
        {
            get { return Get<ListView>("listFiles"); }
        }

        protected ChirpData Current
        {
            get { return Get<ChirpData>("curData"); }
        }

        protected void Click(string button)
        {
            // PerformClick runs the handler on this thread, so a click that opens a modal dialog
            // returns only after the dialog closes. Queue Ui.Answer first.
            Get<Button>(button).PerformClick();
        }

        // The list as the next start would load it from the data file.
        protected ChirpDataManager Saved(string file = null)
        {
            ChirpDataManager manager = new ChirpDataManager(file ?? DataFile, new ListView { SmallImageList = new ImageList() });
            manager.LoadData();
            return manager;
        }

        // Another machine: puts an item on the server, then chirps its id into the stand-in's air.
        protected static string Put(string type, string user, byte[] body)
        {
            using (WebClient web = new WebClient())
            {
                // The response body is the new item's id as ASCII text, and the type and user go
                // in the query string.
                return Encoding.ASCII.GetString(web.UploadData(string.Format("http://chirp-server.example/Chirp/Put.php?dataType={0}&userId={1}", type, user), body));
            }
        }

        protected static void Chirp(string id)
        {
            // Overwrites the air file. The tick count makes each write distinct, and the first
            // field is 1, not this process's id.
            File.WriteAllText(Ui.Air, string.Format("1 {0} {1}\n", DateTime.Now.Ticks, id));
        }

        public void Dispose()
        {
            if (Form != null)
            {
                Form.Close();
            }
        }
    }

    static class Ui
    {
        public static string Air;

        // Texts of the message boxes that Reply answered.
        public static readonly List<string> Said = new List<string>();

        public static T Get<T>(object owner, string field)
        {
            // Looks the field up on the runtime type; an unknown name yields a null FieldInfo and
            // then a NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void Call(object owner, string method, params object[] args)
        {
            // Reaches protected and private handlers such as OnDragDrop and timer_Tick; anything
            // they throw arrives wrapped in TargetInvocationException.
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        public static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 15000, "timed out");
                // DoEvents pumps this thread's messages, so the form's timers and invoked
                // callbacks can run while the test waits.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Answers the modal dialogs that the next click opens, a step for each, as a person would.
        public static void Answer(params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            Said.Clear();
            timer.Tick += (sender, e) =>
            {
                // The last visible modal form is taken as the dialog in front. Ticks only fire
                // inside a message loop, which the dialog's own loop supplies during the click.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top != null)
                {
                    // Disposing on the final step stops further ticks once the queue is used up.
                    if (queue.Count == 1)
                    {
                        timer.Dispose();
                    }
                    // BeginInvoke posts the step to run after this tick returns.
                    top.BeginInvoke(queue.Dequeue(), top);
                }
            };
            timer.Start();
        }

        public static Action<Form> Reply(DialogResult result)
        {
            return box =>
            {
                Said.Add(Get<string>(box, "msgbox_text"));
                box.DialogResult = result;
            };
        }

        public static Action<Form> Type(string text)
        {
            return dialog =>
            {
                // Single throws unless the dialog has exactly one text box and exactly one button.
                dialog.Controls.OfType<TextBox>().Single().Text = text;
                dialog.Controls.OfType<Button>().Single().PerformClick();
            };
        }

        public static Action<Form> Choose(string file)
        {
            return dialog =>
            {
                // The first editable combo box is taken as the file-name field, and DropDownList
                // boxes are skipped.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                ((Button)dialog.AcceptButton).PerformClick();
            };
        }
    }
}
