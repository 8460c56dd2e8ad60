/*
 * Stand-in for the phone behind the USB connectivity server (FuseLib, a Windows COM server that
 * can't be had here). One simulated phone is seeded from the plain "key = value" file whose path
 * is in the environment variable STANDIN_PHONE; stubs/README.md lists the keys. Its values stay in
 * memory for the run, so that what a job writes a later read returns, until the phone file changes:
 * then the phone it describes takes the place of the one before. Family stand-ins answer the
 * messages sent to the phone by registering a responder here.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FuseLib
{
    /// <summary>
    /// The simulated phone of the run: its key/value state and the responders that answer the
    /// messages sent to it.
    /// </summary>
    public static class StandInPhone
    {
        /// <summary>Name of the environment variable that holds the path of the phone file.</summary>
        public const string EnvironmentVariable = "STANDIN_PHONE";

        private static readonly object SyncRoot = new object();
        private static readonly List<Func<byte[], byte[]>> Responders = new List<Func<byte[], byte[]>>();
        private static Dictionary<string, string> values;
        private static string loadedFrom;
        private static DateTime loadedStamp;

        /// <summary>
        /// Gets whether the phone file names a device, i.e. whether a phone is connected.
        /// </summary>
        public static bool IsConnected
        {
            get { return !string.IsNullOrEmpty(Get("device")); }
        }

        /// <summary>
        /// Reads a value of the phone; null when the phone has none of that key.
        /// </summary>
        public static string Get(string key)
        {
            lock (SyncRoot)
            {
                string value;
                return State.TryGetValue(key, out value) ? value : null;
            }
        }

        /// <summary>
        /// Reads a value of the phone, or the given default when the phone has none.
        /// </summary>
        public static string Get(string key, string defaultValue)
        {
            return Get(key) ?? defaultValue;
        }

        /// <summary>
        /// Writes a value of the phone; it stays for the rest of the run.
        /// </summary>
        public static void Set(string key, string value)
        {
            string oldValue;
            lock (SyncRoot)
            {
                State.TryGetValue(key, out oldValue);
                State[key] = value;
            }

            var handler = ValueChanged;
            if (handler != null && oldValue != value)
            {
                handler(key);
            }
        }

        /// <summary>
        /// Occurs when a value of the phone is written (its key is handed on), e.g. when a job
        /// brings a phone out of flash mode.
        /// </summary>
        public static event Action<string> ValueChanged;

        /// <summary>
        /// Adds a responder: it gets each message sent to the phone and returns the answer, or null
        /// when the message is not one it answers.
        /// </summary>
        public static void RegisterResponder(Func<byte[], byte[]> responder)
        {
            lock (SyncRoot)
            {
                Responders.Add(responder);
            }
        }

        /// <summary>
        /// Hands a message to the responders and returns the first answer; null when none answers.
        /// </summary>
        public static byte[] Exchange(byte[] message)
        {
            Func<byte[], byte[]>[] responders;
            lock (SyncRoot)
            {
                responders = Responders.ToArray();
            }

            foreach (var responder in responders)
            {
                var answer = responder(message);
                if (answer != null)
                {
                    return answer;
                }
            }

            return null;
        }

        /// <summary>
        /// Forgets the state, so that the next read seeds it again from the phone file.
        /// </summary>
        public static void Reset()
        {
            lock (SyncRoot)
            {
                values = null;
                loadedFrom = null;
            }
        }

        private static Dictionary<string, string> State
        {
            get
            {
                var path = Environment.GetEnvironmentVariable(EnvironmentVariable);
                var stamp = !string.IsNullOrEmpty(path) && File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
                if (values == null || !string.Equals(path, loadedFrom, StringComparison.Ordinal) || stamp != loadedStamp)
                {
                    values = Load(path);
                    loadedFrom = path;
                    loadedStamp = stamp;
                    Generation++;
                }

                return values;
            }
        }

        internal static Dictionary<string, string> Load(string path)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return result;
            }

            foreach (var line in File.ReadAllLines(path))
            {
                var text = line.Trim();
                var separator = text.IndexOf('=');
                if (text.Length == 0 || text.StartsWith("#", StringComparison.Ordinal) || separator <= 0)
                {
                    continue;
                }

                result[text.Substring(0, separator).Trim()] = text.Substring(separator + 1).Trim();
            }

            return result;
        }

        /// <summary>
        /// Gets the number of times the phone was seeded from a phone file: a changed phone file is
        /// another phone, plugged in in place of the one before (the state written so far is dropped).
        /// </summary>
        internal static int Generation { get; private set; }
    }
}
