/*
 * Immutable, manually configured proxy with an address, a port and credentials. Each Set method
 * returns this same instance when the value is unchanged; otherwise it returns a new proxy that
 * copies the other three fields.
 */
namespace Nokia.CareSuite.Net.SelectedProxy
{
    public class ManualProxy : IProxy
    {
        private readonly string address;
        private readonly int port;
        private readonly string userName;
        private readonly string password;

        /// <summary>
        /// No validation happens here: null strings and any port, including zero or negative, are
        /// stored as given.
        /// </summary>
        public ManualProxy(string address, int port, string username, string password)
        {
            this.address = address;
            this.port = port;
            this.userName = username;
            this.password = password;
        }

        public string Address
        {
            get { return this.address; }
        }

        public int Port
        {
            get { return this.port; }
        }

        public string UserName
        {
            get { return this.userName; }
        }

        public string Password
        {
            get { return this.password; }
        }

        public ProxyType ProxyType
        {
            get { return ProxyType.Manual; }
        }

        public ManualProxy SetAddress(string newAddress)
        {
            // String equality is by value and case-sensitive, so changing "proxy" to "Proxy" still
            // yields a new instance.
            if (this.address == newAddress)
                return this;

            return new ManualProxy(newAddress, this.port, this.userName, this.password);
        }

        public ManualProxy SetPort(int newPort)
        {
            if (this.port == newPort)
                return this;

            return new ManualProxy(this.address, newPort, this.userName, this.password);
        }

        public ManualProxy SetUserName(string newUserName)
        {
            if (this.userName == newUserName)
                return this;

            return new ManualProxy(this.address, this.port, newUserName, this.password);
        }

        public ManualProxy SetPassword(string newPassword)
        {
            if (this.password == newPassword)
                return this;

            return new ManualProxy(this.address, this.port, this.userName, newPassword);
        }
    }
}
