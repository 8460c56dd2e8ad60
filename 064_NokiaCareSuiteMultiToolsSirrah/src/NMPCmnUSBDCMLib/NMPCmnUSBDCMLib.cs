namespace NMPCmnUSBDCMLib {
    using System;
    using System.Runtime.InteropServices;

    
    /// <summary>
    /// Status values of NOKIA USB devices reported by the USB Device Map
    /// </summary>
    [TypeIdentifier("d9eca11c-089a-49a7-88eb-6e503d17e9e0", "NMPCmnUSBDCMLib.EnumDeviceStatus")]
    public enum EnumDeviceStatus {
        
        /// <summary>
        /// A NOKIA USB device have been attached into Windows
        /// </summary>
        eDeviceStatusArrived = 1,
        
        /// <summary>
        /// A NOKIA USB device have been removed from Windows
        /// </summary>
        eDeviceStatusRemoved = 2,
    }
    
    
    /// <summary>
    /// Flag values representing the types of NOKIA USB devices defined on NOKIA camera devices 
    /// </summary>
    [TypeIdentifier("d9eca11c-089a-49a7-88eb-6e503d17e9e0", "NMPCmnUSBDCMLib.EnumDeviceType")]
    public enum EnumDeviceType {
        
        /// <summary>
        /// Application interface for monitoring devices such as serial ports (COM) and other USB devices such as external modem and HSPA modem
        /// </summary>
        eUsbCommon = 0,
        /// <summary>
        /// Shares value 0 with eUsbCommon, so either name registers for the same device type.
        /// </summary>
        eUsbControllers = 0,
        
        /// <summary>
        /// Application interface for monitoring NOKIA USB devices such as serial ports (COM) and other USB devices such as external modem and HSPA modem
        /// </summary>
        eUsbNokiaTerminal = 1,
        /// <summary>
        /// Shares value 1 with eUsbNokiaTerminal; a switch cannot list both names as separate
        /// cases.
        /// </summary>
        eNokiaGeneric = 1,
        
        /// <summary>
        /// Application interface for monitoring NOKIA USB devices such as microSD card reader and photo importer
        /// </summary>
        eStorage = 2,
    }
    
    /// <summary>
    /// This GUID must match the interface id passed when the object is created; otherwise the cast
    /// to this interface fails.
    /// </summary>
    [Guid("362883B4-E05A-45F4-9684-05F2D27240C2")]
    [ComImport()]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDeviceMap {
        
        /// <summary>
        /// The callback is passed as a COM interface, so the managed implementer must stay alive
        /// until UnregisterDeviceEvents is called or notifications may reach a released object.
        /// </summary>
        void RegisterDeviceEvents(
                        [In()] NMPCmnUSBDCMLib.EnumDeviceType eDeviceType, 
                        [In()] [MarshalAs(UnmanagedType.Interface)] NMPCmnUSBDCMLib.IDeviceMapEvent pIDeviceMapEvent);

        /// <summary>
        /// Takes no argument, so it removes the registration made by RegisterDeviceEvents for this
        /// map object.
        /// </summary>
        void UnregisterDeviceEvents();

        /// <summary>
        /// Gets the devices of the given type in the USB Device Map: pairs of port name and device
        /// information, as OnDeviceMapUpdated reports them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDeviceMap([In()] NMPCmnUSBDCMLib.EnumDeviceType eDeviceType);
    }

    /// <summary>
    /// Provides notifications when NOKIA devices are attached or removed from the Windows system
    /// </summary>
    [Guid("409AF94C-6125-431D-8AB3-D50850776762")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier()]
    public interface IDeviceMapEvent {
        
        /// <summary>
        /// Called when a USB device has been updated in the USB Device Map
        /// </summary>
        /// <param name="eDeviceStatus">The updated device status from NMPCmnUSBDCMLib.EnumDeviceStatus.eDeviceStatusXXX</param>
        /// <param name="varDeviceInformation">Variable of type System.Array containing a list of System.String where:
        /// Element[0] = Port name of the USB device, e.g. "\\\\?\\USB#VID_1234&PID_ABCD&REV_0001#5123#{1596E082-4EEC-442d-9864-FB292CA1C6C2}"
        /// Element[1] = Device Information which exaclty describes the USB device port (same as NokiaConnectivity). e.g. "FRIENDLY_NAME="Nokia Connectivity Cable Driver (COM3)"\r\nDRIVER="COM3\\CYIEJE"</param>
        void OnDeviceMapUpdated([In()] NMPCmnUSBDCMLib.EnumDeviceStatus eDeviceStatus, [In()] [MarshalAs(UnmanagedType.Struct)] object varDeviceInformation);
    }
}
