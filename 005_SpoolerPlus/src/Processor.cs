/*
 * Runs the background loop that moves print labels from a Service Bus queue into a local cache
 * folder and from there to the printer. SpoolerPlusAsync reads the app settings once and builds a
 * ServiceBusQueueReader and a PrintSpooler. Each cycle it calls CacheAllQueueMessages to drain the
 * queue into InPath. Once no message has arrived for the configured quiet time, it calls
 * ProcessAllCachedMessages to print each cached file, archive it to DonePath if enabled, and
 * delete it. Status lines reach the UI through the static _UIMessenger, which SpoolerPlusAsync
 * sets before either helper runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SpoolerPlus
{
    using Microsoft.ServiceBus.Messaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Threading;
    using System.Reflection;


    using NLog;

    using System.Configuration;

    class Processor
    {
        private static Logger _currentClassLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Folder holding the running assembly. Both working folders are built under it, so the
        /// user running the app needs write access there.
        /// </summary>
        public static readonly string ExePath = System.IO.Directory.GetParent(Assembly.GetExecutingAssembly().Location).ToString();
        /// <summary>
        /// Holds received labels waiting to be printed. Every file found here is treated as a label
        /// by ProcessAllCachedMessages.
        /// </summary>
        public static readonly string InPath = ExePath + "\\ProcessingCache";
        /// <summary>
        /// Archive for processed payloads; it is created and written only when SavePayloads is
        /// TRUE.
        /// </summary>
        public static readonly string DonePath = ExePath + "\\PayloadHistory";
        /// <summary>
        /// Set by SpoolerPlusAsync and read by the static helpers; it is null until
        /// SpoolerPlusAsync has run.
        /// </summary>
        static CrossThreadMessagePoster _UIMessenger;

        /// <summary>
        /// Drains the queue into the cache without printing and returns how many labels it wrote.
        /// An exception from the reader or from the path check passes out to the caller, and files
        /// written earlier in the same call stay in the cache for later processing.
        /// </summary>
        static int CacheAllQueueMessages(ServiceBusQueueReader Qreader)
        {
            // We won't print in here, that way if the Print rate is higher than the arrival rate there'll always be a clean queue ready when the port is available
            int rtn = 0;
            LabelDocument label = null;
            while (true)
            {
                // Each call waits up to 100 ms for a message, so an empty queue ends the loop
                // after that wait.
                label = Qreader.FetchLatestMessage();
                if (label != null)
                {
                    // We could do something trivial with the Username and Source, but these are tucked away in the Label filename anyway

                    // Cache the file
                    _UIMessenger.Post(CrossThreadMessageType.Status, "Caching Messages");
                    // A name that resolves outside InPath throws here, before anything is written.
                    string cachePath = ResolveCachePath(label.FileName);

                    _currentClassLogger.Log(LogLevel.Info, "Caching Document [" + label.FileName + "] to [" + cachePath + "]");

                    // A second label with the same file name overwrites the first if that one is
                    // still in the cache.
                    File.WriteAllBytes(cachePath, label.Body);
                    rtn++;
                }
                else
                {
                    break;
                }

            }
            return rtn;
        }

        /// <summary>
        /// Joins InPath and the message's file name and normalises the result with
        /// Path.GetFullPath. The result is accepted only if it starts, ignoring case, with the
        /// cache folder followed by one separator.
        /// </summary>
        private static string ResolveCachePath(string fileName)
        {
            // The cached file must land directly inside the cache folder
            string baseDir = Path.GetFullPath(InPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(InPath + "\\" + fileName);
            // Example: with InPath C:\App\ProcessingCache, label1.png gives
            // C:\App\ProcessingCache\label1.png and passes, while ..\label1.png normalises to
            // C:\App\label1.png and throws. The trailing separator stops a sibling folder such as
            // C:\App\ProcessingCacheOld from matching the prefix.
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("Document name [" + fileName + "] does not resolve inside the cache folder. Message not cached.");
            }
            return fullPath;
        }

        /// <summary>
        /// Prints and removes the cached files one at a time, in name order, until the folder is
        /// empty. The folder is listed again on each pass, so the file taken is the lowest name
        /// still present. A read, archive or delete that throws ends the batch and passes the error
        /// to the caller.
        /// </summary>
        private static void ProcessAllCachedMessages(PrintSpooler spooler, bool savePayloads, bool consumeButDontPrint)
        {
            // InPath must already exist; SpoolerPlusAsync creates it during set-up.
            var directory = new DirectoryInfo(InPath);
            FileInfo f = null;
            do
            {
                f = directory.GetFiles().OrderBy(file => file.Name).FirstOrDefault();

                if (f != null)
                {
                    _UIMessenger.Post(CrossThreadMessageType.Status, "Spooling Messages");
                    _currentClassLogger.Log(LogLevel.Info, "Processing Cached File [" + f.Name + "]");
                    // The bytes are read once and used both for printing and for the archive copy.
                    byte[] bytes = File.ReadAllBytes(f.FullName);

                    // Print the Message
                    if (!consumeButDontPrint)
                    {
                        // A label that can't be printed is still removed below (and kept when
                        // SavePayloads is on), so it doesn't block the files sorted after it.
                        try
                        {
                            // When consumeButDontPrint is TRUE this call is skipped, and files are
                            // only archived (if enabled) and deleted.
                            spooler.SpoolImage(bytes, f.Name);
                        }
                        catch (Exception ex)
                        {
                            _currentClassLogger.Log(LogLevel.Error, ex);
                            _UIMessenger.Post(CrossThreadMessageType.Error, "Problem spooling [" + f.Name + "], it is removed from the cache, see the logs for details.");
                        }
                    }

                    // If SavePayloads is configured, then move there...
                    if (savePayloads)
                    {
                        // The tick-count prefix keeps repeated labels with the same name from
                        // overwriting each other in the archive; label1.png is saved as the
                        // current ticks, a hyphen, then label1.png.
                        string donePayloadFileName = DateTime.Now.Ticks.ToString() + "-" + f.Name;
                        string logMsg = "Saving payload as [" + donePayloadFileName + "]";

                        _currentClassLogger.Log(LogLevel.Info, logMsg);
                        _UIMessenger.Post(CrossThreadMessageType.Info, logMsg);
                        // DonePath exists here because set-up created it when savePayloads was
                        // read as TRUE.
                        File.WriteAllBytes(DonePath + "\\" + donePayloadFileName, bytes);
                    }

                    // Delete the original file
                    File.Delete(f.FullName);
                }
            } while (f != null);
        }
        static void CreateFolderIfDoesntExist(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Entry point of the background task. The first try block reads the configuration and
        /// builds the reader and spooler; the poll loop runs only if that block finished. A set-up
        /// failure leaves Initialised false, reports the error and returns without polling.
        /// Otherwise the loop runs until cancelToken is cancelled.
        /// </summary>
        public async static Task SpoolerPlusAsync(CancellationToken cancelToken, CrossThreadMessagePoster UIMessenger)
        {
            // Must be assigned first, because CacheAllQueueMessages and ProcessAllCachedMessages
            // post through this static field.
            _UIMessenger = UIMessenger;
            ServiceBusQueueReader Qreader = null;
            PrintSpooler spooler = null;
            double processFilesAfterXSeconds = 10F;
            int pollingInterval = 9999;
            bool savePayloads = false;
            bool consumeButDontPrint = false;

            bool Initialised = false;
            try
            {
                _currentClassLogger.Log(LogLevel.Info, "Obtaining configuration settings");

                // Build the service bus queue reader
                bool httpMode = (System.Configuration.ConfigurationManager.AppSettings[ConfigKey.ServiceBusHttpConnectivityMode.ToString()].ToString().ToUpper() == "TRUE") ? true : false;
                // The AppSettings indexer returns null for a missing key, and the ToString call
                // then throws. That sends control to the set-up catch with Initialised still
                // false.
                string queueName = System.Configuration.ConfigurationManager.AppSettings[ConfigKey.ServiceBusQueueName.ToString()].ToString();
                string qConnectionString = System.Configuration.ConfigurationManager.AppSettings[ConfigKey.ServiceBusQueueConnectionString.ToString()].ToString();
                // When httpMode is TRUE, creating the reader switches the process-wide Service Bus
                // connectivity mode to HTTP.
                Qreader = new ServiceBusQueueReader(queueName, qConnectionString, httpMode, UIMessenger);

                // Build the Spooler
                int printImageX = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[ConfigKey.PrintImageX.ToString()]);
                // Convert.ToInt32 turns a missing setting into 0 instead of failing, so an absent
                // position or size prints at 0 or with zero size. A non-numeric value throws a
                // FormatException into the set-up catch.
                int printImageY = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[ConfigKey.PrintImageY.ToString()]);
                int printImageWidth = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[ConfigKey.PrintImageWidth.ToString()]);
                int printImageHeight = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[ConfigKey.PrintImageHeight.ToString()]);
                // Upper-cased here so the rotation compares as 90C or 90AC; a missing
                // PrintImageRotate key throws at ToUpper.
                string printImageRotate = System.Configuration.ConfigurationManager.AppSettings[ConfigKey.PrintImageRotate.ToString()].ToUpper();
                string printerName = System.Configuration.ConfigurationManager.AppSettings[ConfigKey.PrinterName.ToString()];
                // The constructor throws if the printer name does not resolve, which fails set-up
                // before any message is taken from the queue.
                spooler = new PrintSpooler(printerName, printImageX, printImageY, printImageWidth, printImageHeight, printImageRotate, UIMessenger);

                // Get the Polled-Processed Parameters
                processFilesAfterXSeconds = Convert.ToDouble(System.Configuration.ConfigurationManager.AppSettings[ConfigKey.ProcessFilesAfterXSeconds.ToString()]);
                // A missing ProcessFilesAfterXSeconds reads as 0, so the cache is processed on
                // every cycle. A missing polling interval reads as 0, so cycles follow each other
                // with no delay.
                pollingInterval = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[ConfigKey.PollingIntervalMilliseconds.ToString()]);

                // Get the Consume parameter
                consumeButDontPrint = (System.Configuration.ConfigurationManager.AppSettings[ConfigKey.ConsumeButDontPrint.ToString()].ToString().ToUpper() == "TRUE") ? true : false;
                // Get the Savepayloads parameter
                savePayloads = (System.Configuration.ConfigurationManager.AppSettings[ConfigKey.SavePayloads.ToString()].ToString().ToUpper() == "TRUE") ? true : false;


                // Ready - folder structure etc.
                _currentClassLogger.Log(LogLevel.Info, "Synchronising folder structure");
                // Creating InPath here lets ProcessAllCachedMessages list it on the first cycle,
                // before any message has arrived.
                CreateFolderIfDoesntExist(InPath);  // Folders for verification of Cache (SaveCache) and access to Done files
                // savePayloads and consumeButDontPrint are TRUE only when the setting reads true
                // in any letter case; any other value leaves them off.
                if (savePayloads)
                {
                    CreateFolderIfDoesntExist(DonePath);    // Sub for save Payloads only
                }

                // UI Status
                string LogMessage = "Listening to [" + queueName + "]: polling every " + pollingInterval.ToString() + "ms, cache processing after " + processFilesAfterXSeconds.ToString() + "s";
                _currentClassLogger.Log(LogLevel.Info, LogMessage);
                UIMessenger.Post(CrossThreadMessageType.Info, LogMessage);

                // The second status line names either the printer or the no-print mode, then
                // appends the SavePayloads flag.
                if (!consumeButDontPrint)
                {
                    LogMessage = "Spooling to [" + printerName + "].";
                }
                else
                {
                    LogMessage = "Labels will not be printed.";
                }
                LogMessage = LogMessage + " [SavePayloads] is [" + savePayloads.ToString() + "]";
                _currentClassLogger.Log(LogLevel.Info, LogMessage);
                UIMessenger.Post(CrossThreadMessageType.Info, LogMessage);

                // Reached only after every setting has been read and the folders are ready; the
                // poll loop below depends on it.
                Initialised = true;
            }
            catch (Exception ex)
            {
                // Set-up errors are logged and reported but not rethrown, so the task ends without
                // an exception and without polling.
                _currentClassLogger.Log(LogLevel.Error, ex);
                UIMessenger.Post(CrossThreadMessageType.Status, "Restart Required");
                UIMessenger.Post(CrossThreadMessageType.Error, "Exception on initialisation of main processor - please check the logs.");
                UIMessenger.Post(CrossThreadMessageType.Error, "Check also your config settings and that the current user can create and write to folders inside the SpoolerPlus folder.");
            }

            // Errors inside one cycle are caught step by step so the loop keeps polling. This
            // outer catch only sees failures outside those steps, such as a failing Post, and it
            // ends the loop for good.
            try
            {
                // Initiate Poll + (frequently) Process Loop
                if (Initialised)
                {
                    // Initialise the check measurements
                    int howMany = 0;
                    // MinValue makes the first elapsed-time check very large, so files left in the
                    // cache from an earlier run are processed on the first cycle.
                    DateTime lastProcessed = DateTime.MinValue;

                    // Cancellation is checked only here, so after Cancel the loop finishes its
                    // current cycle and its delay before it stops.
                    while (!cancelToken.IsCancellationRequested)
                    {
                        // Set before caching, then replaced by Caching or Spooling while work
                        // happens, and set back after the cycle.
                        UIMessenger.Post(CrossThreadMessageType.Status, "Listening");

                        /// Poll and cache messages
                        try
                        {
                            // If this throws, the count for this cycle is lost and taken as 0.
                            howMany = CacheAllQueueMessages(Qreader);
                        }
                        catch (Exception ex)
                        {
                            // With a count of 0, lastProcessed is not moved forward for labels
                            // cached before the failure.
                            howMany = 0;
                            _currentClassLogger.Log(LogLevel.Error, ex);
                            UIMessenger.Post(CrossThreadMessageType.Error, "Problem caching messages from the Service Bus, see the logs for details.");
                        }

                        if (howMany > 0)
                        {
                            // lastProcessed records the last cycle that cached a message, and
                            // processing runs only once that time is at least
                            // processFilesAfterXSeconds old. Example: polling every 1000 ms with a
                            // 10 s setting, messages cached at 0 s and 1 s are printed on the
                            // cycle near 11 s. Messages cached on every cycle keep putting
                            // printing off.
                            lastProcessed = DateTime.Now;
                        }

                        // Measure processing latency and excute if need be
                        if (DateTime.Now.Subtract(lastProcessed).TotalSeconds >= processFilesAfterXSeconds)
                        {
                            try
                            {
                                // Per-file printing errors are handled inside. Reaching the catch
                                // means a read, archive or delete failed, and the remaining files
                                // are tried again on the next cycle that passes the time check.
                                ProcessAllCachedMessages(spooler, savePayloads, consumeButDontPrint);
                            }
                            catch (Exception ex)
                            {
                                _currentClassLogger.Log(LogLevel.Error, ex);
                                UIMessenger.Post(CrossThreadMessageType.Error, "Problem spooling cached messages, see the logs for details.");
                            }
                        }

                        // Give a shout out to the UI
                        UIMessenger.Post(CrossThreadMessageType.Status, "Listening");

                        // Wait
                        await Task.Delay(pollingInterval);
                    }
                }
            }
            catch (Exception ex)
            {
                // Restart Required tells the user the loop has stopped and will not resume until
                // the app is restarted.
                _currentClassLogger.Log(LogLevel.Error, ex);
                UIMessenger.Post(CrossThreadMessageType.Status, "Restart Required");
                UIMessenger.Post(CrossThreadMessageType.Error, "An unexpected error occurred, please check the logs.");
            }

        }

    }
}
