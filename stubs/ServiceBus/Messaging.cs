// Stand-in for the WindowsAzure.ServiceBus client (Microsoft.ServiceBus.Messaging): a queue is a
// folder on this machine. The connection string's Endpoint names the folder that holds the queues
// (a relative path is taken from the application's base folder) and each queue is a sub-folder named
// after it. A message is two files with one name: <name>.body holds the body and <name>.properties
// one "key=value" line per property. The sender writes the .properties file last; a message is there
// once it exists, the oldest is received first, and receiving removes it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Microsoft.ServiceBus.Messaging
{
    /// <summary>
    /// Only ReceiveAndDelete is offered: a received message is removed from the folder.
    /// </summary>
    public enum ReceiveMode { ReceiveAndDelete = 1 }

    public class BrokeredMessage
    {
        private readonly byte[] _body;

        public BrokeredMessage(byte[] body, IDictionary<string, object> properties)
        {
            _body = body;
            Properties = properties;
        }

        public IDictionary<string, object> Properties { get; }

        public T GetBody<T>()
        {
            if (!typeof(T).IsAssignableFrom(typeof(MemoryStream)))
            {
                throw new NotSupportedException("Only a Stream body can be read from this queue.");
            }
            return (T)(object)new MemoryStream(_body, false);
        }
    }

    public class QueueClient
    {
        private const string PropertiesExtension = ".properties";
        private const string BodyExtension = ".body";
        private readonly string _folder;

        private QueueClient(string folder)
        {
            _folder = folder;
        }

        public static QueueClient CreateFromConnectionString(string connectionString, string path, ReceiveMode mode)
        {
            string endpoint = connectionString.Split(';')
                .Select(part => part.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2 && pair[0].Trim().Equals("Endpoint", StringComparison.OrdinalIgnoreCase))
                .Select(pair => pair[1].Trim())
                .FirstOrDefault();
            if (string.IsNullOrEmpty(endpoint))
            {
                throw new ArgumentException("The connection string names no Endpoint folder.", nameof(connectionString));
            }
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, endpoint, path);
            Directory.CreateDirectory(folder);
            return new QueueClient(folder);
        }

        /// <summary>
        /// Waits up to the timeout for a message and returns the oldest, or null when none came.
        /// </summary>
        public BrokeredMessage Receive(TimeSpan serverWaitTime)
        {
            DateTime until = DateTime.UtcNow + serverWaitTime;
            while (true)
            {
                FileInfo next = new DirectoryInfo(_folder).GetFiles("*" + PropertiesExtension)
                    .OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name, StringComparer.Ordinal)
                    .FirstOrDefault();
                if (next != null)
                {
                    return Read(next.FullName);
                }
                if (DateTime.UtcNow >= until)
                {
                    return null;
                }
                Thread.Sleep(20);
            }
        }

        private BrokeredMessage Read(string propertiesFile)
        {
            string bodyFile = Path.ChangeExtension(propertiesFile, BodyExtension);
            var properties = new Dictionary<string, object>();
            foreach (string line in File.ReadAllLines(propertiesFile, Encoding.UTF8))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    properties[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
            byte[] body = File.Exists(bodyFile) ? File.ReadAllBytes(bodyFile) : new byte[0];
            File.Delete(propertiesFile);
            File.Delete(bodyFile);
            return new BrokeredMessage(body, properties);
        }
    }
}
