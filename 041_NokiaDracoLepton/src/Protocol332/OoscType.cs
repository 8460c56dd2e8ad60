/*
 * Data type codes 0 to 6 with PfOoscNofTypes, 7, as their count; FlashId and XmlData jump to 10
 * and 11.
 */
namespace Nokia.Draco.Lepton.Protocol332
{
    //OOSC data types
    internal enum OoscType
    {
        HwDetails = 0,
        RdCert = 1,
        CcCert = 2,
        HwCert = 3,
        MiCert = 4,
        Ticket = 5,
        SecureArea = 6,
        PfOoscNofTypes = 7,
        FlashId = 10,
        XmlData = 11
    }
}
