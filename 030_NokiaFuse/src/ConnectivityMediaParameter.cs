namespace Nokia.Fuse
{
    /// <summary>
    /// Represents a single media parameter that encapsulates parameter
    /// name, value as well as an optional friendly name.
    /// </summary>
    public class ConnectivityMediaParameter
    {
        private readonly string name;
        private readonly string friendlyName;
        private readonly string value;

        /// <summary>
        /// Initializes an instance of <see cref="ConnectivityMediaParameter"/>
        /// </summary>
        /// <param name="name">the parameter name</param>
        /// <param name="friendlyName">the parameter friendly name</param>
        /// <param name="value">the parameter value</param>
        public ConnectivityMediaParameter(string name, string friendlyName, string value)
        {
            this.name = name;
            this.friendlyName = friendlyName;
            this.value = value;
        }

        /// <summary>
        /// Gets the parameter name
        /// </summary>
        public string Name { get { return name; } }

        /// <summary>
        /// Gets the parameter friendly name
        /// </summary>
        public string FriendlyName { get { return friendlyName; } }

        /// <summary>
        /// Gets the parameter value
        /// </summary>
        public string Value { get { return value; } }

        /// <summary>
        /// Returns the parameter as a string of the format "Name:Value"
        /// </summary>
        /// <returns>the parameter as a string</returns>
        public override string ToString()
        {
            return name + ":" + value;
        }
    }
}
