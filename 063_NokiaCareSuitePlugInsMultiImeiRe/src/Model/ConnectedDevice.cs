/*
 * Holds one attached device's IMEI, cable name, port and status, and keeps a printable label
 * bitmap in step with them. Every constructor funnels into the four-argument one, which builds the
 * label from cable name and IMEI at 600 by 600 dpi; the CableName and Imei setters rebuild it on
 * each change. Devices compare equal by IMEI alone.
 */
using System.Drawing;
using Nokia.CareSuite.PlugIns.MultiImeiReader.Model;

namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    internal sealed class ConnectedDevice
    {
        /// <summary>
        /// Counter shared by all instances; it supplies cable name and port id for devices created
        /// without a port.
        /// </summary>
        private static int id = 1;
        private string cableName;
        private string imei;

        public ConnectedDevice(string cableName, string imei, ConnectedDeviceStatus connectedDeviceStatus, string portId)
        {
            this.PortId = portId;
            this.cableName = cableName;
            this.imei = imei;
            this.ConnectedDeviceStatus = connectedDeviceStatus;
            // Captures whether the starting status was Identified; later changes to
            // ConnectedDeviceStatus leave it unchanged.
            this.WasIdentyfied = connectedDeviceStatus == ConnectedDeviceStatus.Identified;
            this.Label = LabelGenerator.GetLabel(LabelGenerator.DefaultLabelSize, Dpi.Dpi600By600, this.CableName, this.Imei);
        }

        /// <summary>
        /// Passes the port id as the cable name too.
        /// </summary>
        public ConnectedDevice(string imei, ConnectedDeviceStatus connectedDeviceStatus, string portId)
            : this(portId, imei, connectedDeviceStatus, portId)
        {
        }

        /// <summary>
        /// Both id.ToString() calls run before the body increments the counter, so the first such
        /// device gets "1" as cable name and port id and the next gets "2".
        /// </summary>
        public ConnectedDevice(string imei, ConnectedDeviceStatus connectedDeviceStatus)
            : this(id.ToString(), imei, connectedDeviceStatus, id.ToString())
        {
            id++;
        }

        public ConnectedDevice(string imei)
            : this(imei, ConnectedDeviceStatus.None)
        {
        }

        public bool WasIdentyfied
        {
            get;
            private set;
        }

        public string CableName
        {
            get
            {
                return this.cableName;
            }

            set
            {
                this.cableName = value;
                this.Label = LabelGenerator.GetLabel(LabelGenerator.DefaultLabelSize, Dpi.Dpi600By600, this.cableName, this.imei);   
            }
        }

        public string Imei
        {
            get
            {
                return this.imei;
            }

            set
            {
                this.imei = value;
                this.Label = LabelGenerator.GetLabel(LabelGenerator.DefaultLabelSize, Dpi.Dpi600By600, this.cableName, this.imei);   
            }
        }

        public Bitmap Label
        {
            get;
            private set;
        }

        public ConnectedDeviceStatus ConnectedDeviceStatus
        {
            get;
            set;  
        }

        public string PortId
        {
            get;
            private set;
        }

        public override bool Equals(object obj)
        {
            ConnectedDevice other = obj as ConnectedDevice;
            // Two devices whose IMEIs are both null also count as equal.
            return other != null && string.Equals(this.imei, other.Imei);
        }

        public override int GetHashCode()
        {
            return this.imei == null ? 0 : this.imei.GetHashCode();
        }
    }
}
