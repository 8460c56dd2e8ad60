/*
 * The names that the user gives the cables (the ports that phones connect to), kept in the
 * preferences as "port:name" pairs separated by commas, and the port that each phone's IMEI was
 * read on. A port that has no name of its own goes by its port id; no two ports share a name.
 */
namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {

    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A cable: the port a phone is connected to and the name the user gave it.
    /// </summary>
    internal sealed class CableNameMapping {

        public CableNameMapping(string portId, string cableName) {
            this.PortId = portId;
            this.CableName = cableName;
        }

        public string PortId { get; private set; }

        public string CableName { get; private set; }
    }

    /// <summary>
    /// Maps phones to the cables they are connected to, and cables to their names.
    /// </summary>
    internal sealed class CableNameMappingManager {

        private const char PairSeparator = ',';

        private const char NameSeparator = ':';

        private readonly object sync = new object();

        private readonly Dictionary<string, string> portsOfImeis = new Dictionary<string, string>();

        /// <summary>
        /// Records the port that the phone with the IMEI is connected to.
        /// </summary>
        public void SetPort(string imei, string portId) {
            lock (this.sync) {
                this.portsOfImeis[imei] = portId;
            }
        }

        /// <summary>
        /// Gets the cable of the phone with the IMEI: the port it was recorded on (the IMEI itself
        /// for a phone whose port is not known) with that port's name.
        /// </summary>
        public CableNameMapping GetCableName(string imei) {
            string portId;
            lock (this.sync) {
                if (!this.portsOfImeis.TryGetValue(imei, out portId)) {
                    portId = imei;
                }
            }

            string cableName;
            return new CableNameMapping(portId, ReadNames().TryGetValue(portId, out cableName) ? cableName : portId);
        }

        /// <summary>
        /// Gives the port a name, kept in the preferences.
        /// </summary>
        public void SetCableName(string portId, string cableName) {
            var names = ReadNames();
            names[portId] = cableName;
            var pairs = new List<string>();
            foreach (var pair in names) {
                pairs.Add(pair.Key + NameSeparator + pair.Value);
            }

            MultiImeiReaderPreferences.Instance.CableNames = string.Join(PairSeparator.ToString(), pairs.ToArray());
        }

        /// <summary>
        /// Whether the port may have the name: it is not empty, holds no separator and no other
        /// port has it.
        /// </summary>
        public bool IsCableNameValid(string portId, string cableName) {
            if (string.IsNullOrEmpty(cableName) || cableName.IndexOf(PairSeparator) >= 0 || cableName.IndexOf(NameSeparator) >= 0) {
                return false;
            }

            foreach (var pair in ReadNames()) {
                if (pair.Key != portId && string.Equals(pair.Value, cableName, StringComparison.OrdinalIgnoreCase)) {
                    return false;
                }
            }

            return true;
        }

        private static Dictionary<string, string> ReadNames() {
            var names = new Dictionary<string, string>();
            foreach (var pair in (MultiImeiReaderPreferences.Instance.CableNames ?? string.Empty).Split(new[] { PairSeparator }, StringSplitOptions.RemoveEmptyEntries)) {
                var separator = pair.IndexOf(NameSeparator);
                if (separator > 0) {
                    names[pair.Substring(0, separator)] = pair.Substring(separator + 1);
                }
            }

            return names;
        }
    }
}
