namespace Nokia.Draco.Valnelio.Protocol332
{
    internal enum pf_oosc_type
    {
        hw_details = 0,
        rd_cert,
        cc_cert,
        hw_cert,
        mi_cert,
        ticket,
        secure_area,
        nof,
        flash_id = 10,
        xml_data
    }
}
