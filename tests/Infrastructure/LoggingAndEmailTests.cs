/*
 * Checks that Log4NetLogger writes every level, and exception details, to the log file configured
 * for the test host. It also checks that Email.SendSimpleAsync delivers to the SMTP host and port
 * given in the mail settings. A minimal in-process SMTP listener plays the server: it answers each
 * command and returns the transcript that the email assertions search.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Configuration;
using System.Net;
using System.Net.Configuration;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Infrastructure.Email;
using Infrastructure.Logging;
using log4net.Config;
using Xunit;

namespace Tests.Infrastructure
{
    public class LoggingAndEmailTests
    {
        /// <summary>
        /// FileShare.ReadWrite lets the file be read while the logger may still hold it open for
        /// writing.
        /// </summary>
        private static string Read(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(stream).ReadToEnd();
        }

        [Fact]
        public void Log4NetLoggerWritesEachLevelAndExceptionsToTheHostsAppender()
        {
            // Loads log4net settings from the application's configuration file; the appender
            // writing Infrastructure.log has to be defined there.
            XmlConfigurator.Configure();
            // A fresh GUID tags every message, so the assertions find this run's lines even if
            // earlier runs wrote to the same file.
            string mark = Guid.NewGuid().ToString("N");

            Log4NetLogger.Info("info " + mark);
            Log4NetLogger.Warn("warn " + mark);
            Log4NetLogger.Debug("debug " + mark);
            Log4NetLogger.Error("error " + mark);
            Log4NetLogger.Fatal("fatal " + mark);
            Log4NetLogger.Error(new InvalidOperationException("outer " + mark, new ArgumentException("inner " + mark)));
            Log4NetLogger.Fatal(new TimeoutException("late " + mark));

            string log = Read(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Infrastructure.log"));
            // The exception overloads write the exception type and message after the level, and an
            // inner exception follows as an 'Inner exception:' part.
            foreach (string line in new[] { "INFO info ", "WARN warn ", "DEBUG debug ", "ERROR error ", "FATAL fatal ",
                                            "ERROR System.InvalidOperationException: outer ", "Inner exception: System.ArgumentException: inner ",
                                            "FATAL System.TimeoutException: late " })
                Assert.Contains(line + mark, log);
        }

        /// <summary>
        /// This machine's SMTP server for one message, at the host and port that App.config gives
        /// the mail settings (Mono's SmtpClient reads those, but not a pickup folder): answers each
        /// command and gives back the commands and message text it received.
        /// </summary>
        private static Task<string> ReceiveOneMessage()
        {
            // Host and port come from the mail settings, so the listener binds exactly where
            // SmtpClient will connect.
            SmtpNetworkElement network = ((SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp")).Network;
            var listener = new TcpListener(IPAddress.Parse(network.Host), network.Port);
            // The listener starts before the task is returned, so the port is open before the test
            // sends.
            listener.Start();
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    var reader = new StreamReader(client.GetStream());
                    var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    var received = new StringBuilder();
                    bool inData = false;
                    // SMTP has the server speak first, so the greeting is sent before any command
                    // is read.
                    writer.WriteLine("220 localhost");
                    for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    {
                        received.AppendLine(line);
                        // Inside the message body lines are only recorded; the bare '.' line ends
                        // the body and gets a reply.
                        if (inData && line != ".")
                            continue;
                        // DATA gets 354 to invite the body, QUIT gets 221 and ends the loop, and
                        // every other command, including the closing '.', gets 250.
                        inData = line == "DATA";
                        writer.WriteLine(inData ? "354 Go ahead" : line == "QUIT" ? "221 Bye" : "250 OK");
                        if (line == "QUIT")
                            break;
                    }
                    // Serves one connection only, then frees the port for the next run.
                    listener.Stop();
                    return received.ToString();
                }
            });
        }

        [Fact]
        public async Task SendSimpleAsyncSendsToTheConfiguredSmtpWithTheCleanedRecipients()
        {
            Task<string> server = ReceiveOneMessage();
            var attachment = new Attachment(new MemoryStream(Encoding.ASCII.GetBytes("M-001")), "manifest.txt");

            // The call is not awaited; the test waits on what the server receives instead.
            Email.SendSimpleAsync("depot@example.com", "a@example.com;; b@example.com,", "Manifest M-001", "Attached.", new List<Attachment> { attachment });

            // Fails after ten seconds if no session completes, instead of hanging the run.
            Assert.Same(server, await Task.WhenAny(server, Task.Delay(10000)));
            string received = await server;
            // The recipient text mixes ';' and ',', has a doubled ';', spaces and a trailing ','.
            // Only the two addresses must reach RCPT and the To header.
            Assert.Contains("RCPT TO:<a@example.com>", received);
            Assert.Contains("RCPT TO:<b@example.com>", received);
            Assert.Contains("To: a@example.com, b@example.com", received);
            Assert.Contains("Subject: Manifest M-001", received);
            Assert.Contains("manifest.txt", received);
        }
    }
}
