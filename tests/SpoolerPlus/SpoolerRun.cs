/*
 * Runs the spooler loop in a separate application domain whose settings come from a temporary copy
 * of the program's config with chosen appSettings overridden, and records every message the loop
 * posts. The constructor writes that config, empties the queue and cache folders, then creates the
 * domain and a Loop proxy inside it. Start begins the loop, Send and SendLabel drop body and
 * properties file pairs into the queue folder, and WaitFor polls conditions over Posts or
 * CachedFiles. Dispose cancels the loop and deletes the temporary config.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using SpoolerPlus;

namespace Tests.SpoolerPlus
{
    /// <summary>
    /// Starts Processor.SpoolerPlusAsync as MainWindow does, in an application domain of its own whose
    /// settings are the program's own App.config (SpoolerPlus.exe.config) with some values changed, and
    /// keeps every line it posts. Messages go on the stand-in queue folder.
    /// </summary>
    internal sealed class SpoolerRun : IDisposable
    {
        /// <summary>The loop's side, inside the run's application domain.</summary>
        public sealed class Loop : MarshalByRefObject
        {
            /// <summary>Runs each post at once, in order, as the window's dispatcher would.</summary>
            private sealed class InOrderContext : SynchronizationContext
            {
                /// <summary>
                /// The lock makes posts from different threads run one at a time, so two callbacks
                /// never overlap.
                /// </summary>
                public override void Post(SendOrPostCallback d, object state) { lock (this) { d(state); } }
            }

            private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
            private readonly List<string> _posts = new List<string>();
            private Task _task;

            /// <summary>
            /// Copies the list under the same lock the poster's callback takes, so callers get a
            /// snapshot array rather than the live list.
            /// </summary>
            public string[] Posts { get { lock (_posts) { return _posts.ToArray(); } } }

            public void Start()
            {
                // Each post is stored as type and message joined by ": ", so type T with message M
                // becomes "T: M".
                var poster = new CrossThreadMessagePoster(new InOrderContext(), (type, msg) => { lock (_posts) { _posts.Add(type + ": " + msg); } });
                // The token goes to both Task.Run and the loop, so a cancel before the task starts
                // means the loop never runs.
                _task = Task.Run(() => Processor.SpoolerPlusAsync(_cancel.Token, poster), _cancel.Token);
            }

            public void Stop()
            {
                _cancel.Cancel();
                // Waits at most ten seconds. An AggregateException from a cancelled or faulted
                // loop is swallowed, so Stop returns either way.
                try { _task?.Wait(10000); } catch (AggregateException) { }
            }
        }

        private readonly AppDomain _domain;
        private readonly Loop _loop;
        private readonly string _configFile = Path.GetTempFileName();

        private static readonly string ProgramConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SpoolerPlus.exe.config");
        public static readonly string QueueFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceBusQueues", "labels");
        public static readonly string PdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        public SpoolerRun(params string[] settings)
        {
            XDocument config = XDocument.Load(ProgramConfig);
            // Settings are key, value pairs. An odd count throws at settings[i + 1], and Single
            // throws if a key is absent or repeated, so only existing keys can be changed.
            for (int i = 0; i < settings.Length; i += 2)
            {
                config.Root.Element("appSettings").Elements("add").Single(e => (string)e.Attribute("key") == settings[i]).SetAttributeValue("value", settings[i + 1]);
            }
            config.Save(_configFile);
            // Deleting these folders gives each run an empty queue and an empty cache.
            foreach (string folder in new[] { QueueFolder, Processor.InPath, Processor.DonePath })
            {
                if (Directory.Exists(folder)) { Directory.Delete(folder, true); }
            }
            Directory.CreateDirectory(QueueFolder);
            // ConfigurationFile makes the new domain read the edited copy instead of the program's
            // own config.
            _domain = AppDomain.CreateDomain("SpoolerPlus", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = _configFile });
            // Loop derives from MarshalByRefObject, so this returns a proxy and every call on
            // _loop runs in the other domain.
            _loop = (Loop)_domain.CreateInstanceAndUnwrap(typeof(Loop).Assembly.FullName, typeof(Loop).FullName);
        }

        public string[] Posts => _loop.Posts;

        public static string[] CachedFiles => Directory.Exists(Processor.InPath) ? Directory.GetFiles(Processor.InPath) : new string[0];

        public void Start() => _loop.Start();

        /// <summary>Puts one message on the queue: its body, then its properties.</summary>
        public static void Send(byte[] body, params string[] properties)
        {
            // UTC ticks padded to 20 digits make names sort in send order. The 20 ms sleep keeps
            // successive names distinct.
            string name = DateTime.UtcNow.Ticks.ToString("D20");
            File.WriteAllBytes(Path.Combine(QueueFolder, name + ".body"), body);
            var lines = new List<string>();
            // Pairs become key=value lines, so "MessageType", "Print_Label" is written as
            // MessageType=Print_Label.
            for (int i = 0; i < properties.Length; i += 2) { lines.Add(properties[i] + "=" + properties[i + 1]); }
            File.WriteAllLines(Path.Combine(QueueFolder, name + ".properties"), lines);
            Thread.Sleep(20);
        }

        public static void SendLabel(string fileName) => Send(Png(fileName), "MessageType", "Print_Label", "BodyFormat", "PNGFile", "FileName", fileName, "UserName", "tester", "Source", "Tests");

        /// <summary>
        /// Draws a 300 by 120 white image with a black bar and the text, then returns the PNG
        /// bytes.
        /// </summary>
        public static byte[] Png(string text)
        {
            using (var bitmap = new Bitmap(300, 120))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                graphics.FillRectangle(Brushes.Black, 10, 10, 280, 20);
                graphics.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, 10, 60);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Checks the condition before the deadline, so a condition that is already true returns at
        /// once. After that it polls every 100 ms and returns false once the time has passed.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until) { return false; }
                Thread.Sleep(100);
            }
            return true;
        }

        public void Dispose()
        {
            // The loop is stopped before its config file is deleted.
            _loop.Stop();
            // The domain is left loaded: Mono can crash unloading a domain whose timers have run.
            File.Delete(_configFile);
        }
    }
}
