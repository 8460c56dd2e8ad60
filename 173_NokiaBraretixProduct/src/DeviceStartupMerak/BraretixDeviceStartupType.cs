/*
 * Holds plain data passed between device startup and its callers. DeviceConnections carries a wait
 * result: the port string and the opened ISI connection. DeviceInfoStatus adds identity and
 * test-server fields, and DeviceConnectionInfo groups ConnectionInfo interface records under one
 * device port string. Constructors fill strings with empty values and enums with UNKNOWN or
 * Undefined, so fresh objects hold no null strings.
 */
using System;
using System.Collections.Generic;

namespace Nokia.Braretix.Product.DeviceStartupMerak
{
    /// <summary>
    /// Returned by WaitDeviceReady. portString stays empty unless a matching interface was found,
    /// and BraretixIsiConnection stays null unless an ISI interface was opened.
    /// </summary>
    public class DeviceConnections
    {
        public DeviceConnections()
        {
            this.portString = string.Empty;            
            // Null means no connection was opened; ReleaseMerakConnection passes it on and it is
            // ignored.
            this.BraretixIsiConnection = null;
        }

        public string portString
        {
            get
            {
                return this.m_portString;
            }
            set
            {
                this.m_portString = value;
            }
        }
        
        public Connectivity.IBraretixConnection BraretixIsiConnection
        {
            get
            {
                return this.m_BraretixIsiConnection;
            }
            set
            {
                this.m_BraretixIsiConnection = value;
            }
        }
        private string m_portString;
        private Connectivity.IBraretixConnection m_BraretixIsiConnection;
    }

    public class DeviceInfoStatus : DeviceConnections
    {
        public DeviceInfoStatus()
        {
            this.Psn = string.Empty;
            this.TestServerVersion = string.Empty;
            // DateTime.MinValue stands for a release date that has not been set.
            this.ReleaseDate = DateTime.MinValue;
            this.TestServerVersionComment = string.Empty;
        }

        public string Psn
        {
            get
            {
                return this.m_psn;
            }
            set
            {
                this.m_psn = value;
            }
        }

        public string TestServerVersion
        {
            get
            {
                return this.m_testServerVersion;
            }
            set
            {
                this.m_testServerVersion = value;
            }
        }

        public DateTime ReleaseDate
        {
            get
            {
                return this.m_releaseDate;
            }
            set
            {
                this.m_releaseDate = value;
            }
        }

        public string TestServerVersionComment
        {
            get
            {
                return this.m_testServerVersionComment;
            }
            set
            {
                this.m_testServerVersionComment = value;
            }
        }
        private string m_psn;
        private string m_testServerVersion;
        private DateTime m_releaseDate;
        private string m_testServerVersionComment;
    }

    /// <summary>
    /// GetDeviceConnections sets PortString to an interface path minus its last two characters and
    /// collects every interface sharing that key in ConnectionList.
    /// </summary>
    public class DeviceConnectionInfo
    {
        public DeviceConnectionInfo()
        {
            this.Psn = string.Empty;
            this.TypeDesignator = string.Empty;
            // Created here so Add works at once. It is a public field, so callers can replace it,
            // including with null.
            this.ConnectionList = new List<ConnectionInfo>();
        }

        public string PortString
        {
            get
            {
                return this.m_portString;
            }
            set
            {
                this.m_portString = value;
            }
        }

        public string TypeDesignator
        {
            get
            {
                return this.m_typeDesignator;
            }
            set
            {
                this.m_typeDesignator = value;
            }
        }

        public string Psn
        {
            get
            {
                return this.m_psn;
            }
            set
            {
                this.m_psn = value;
            }
        }

        public List<ConnectionInfo> ConnectionList;
        private string m_portString;
        private string m_typeDesignator;
        private string m_psn;
    }

    /// <summary>
    /// A requested ConnectionType of UNKNOWN matches any type in WaitDeviceReady. Records built by
    /// GetExistingConnections are always typed ISI.
    /// </summary>
    public class ConnectionInfo
    {
        public ConnectionInfo()
        {
            this.ConnectionType = ConnectionIdEnum.UNKNOWN;
            this.PortString = string.Empty;
            this.DeviceDescription = string.Empty;
            // Stays Undefined until enumeration copies in the status the device reports.
            this.ConnectionStatus = Merak.DeviceInformation.DeviceStatus.Undefined;
        }

        public ConnectionIdEnum ConnectionType
        {
            get
            {
                return this.m_ConnectionType;
            }
            set
            {
                this.m_ConnectionType = value;
            }
        }
        public string PortString
        {
            get
            {
                return m_PortString;
            }
            set
            {
                m_PortString = value;
            }
        }

        public string DeviceDescription
        {
            get
            {
                return m_deviceDescription;
            }
            set
            {
                m_deviceDescription = value;
            }
        }

        public Merak.DeviceInformation.DeviceStatus ConnectionStatus
        {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
            }
        }

        private ConnectionIdEnum m_ConnectionType;
        private string m_PortString;
        private string m_deviceDescription;
        private Merak.DeviceInformation.DeviceStatus m_status;
    }
}
