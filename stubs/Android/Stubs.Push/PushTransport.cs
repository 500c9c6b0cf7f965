// Stand-in for the push transport (a cloud messaging SDK) the phone-side push service wraps:
// this installation's token, kept in the app's data folder, and the host's way to deliver a data
// message to the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Stubs.Android;

namespace Stubs.Push
{
    public static class PushTransport
    {
        private static readonly object sync = new object();
        private static EventHandler<IDictionary<string, string>> messageReceived;

        /// <summary>Raised on a transport thread for each data message to this installation.</summary>
        public static event EventHandler<IDictionary<string, string>> MessageReceived
        {
            add { lock (sync) messageReceived += value; }
            remove { lock (sync) messageReceived -= value; }
        }

        /// <summary>The installation's token: made on first request and kept until the app's data is cleared.</summary>
        public static Task<string> GetTokenAsync()
        {
            return Task.Run(() =>
            {
                lock (sync)
                {
                    var path = Path.Combine(Phone.DataDirectory, "push_token");
                    if (!File.Exists(path))
                    {
                        Directory.CreateDirectory(Phone.DataDirectory);
                        File.WriteAllText(path, Guid.NewGuid().ToString("N"));
                    }

                    return File.ReadAllText(path);
                }
            });
        }

        /// <summary>The host's side: delivers a data message (key → value) to the app, as the push service does.</summary>
        public static Task DeliverAsync(IDictionary<string, string> data)
        {
            Phone.Print("Push", string.Join(", ", data));
            EventHandler<IDictionary<string, string>> handler;
            lock (sync) handler = messageReceived;
            return Task.Run(() => handler?.Invoke(null, new Dictionary<string, string>(data)));
        }

        /// <summary>A new process starts with no listeners.</summary>
        internal static void Reset()
        {
            lock (sync) messageReceived = null;
        }
    }
}
