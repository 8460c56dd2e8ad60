/*
 * Two contracts: one turns an outbound SubBlock into ISI message bytes, the other turns received
 * bytes into a ResponseSubBlock.
 */
using Nokia.NtaBlockLibrary;


namespace Nokia.Braretix.Product.Nta2.Nokia.Nta2.IsiAdaptation
{
    public interface INta2SubblockConverter
    {
        byte[] ToIsiMessage(SubBlock subblock);
    }

    public interface INta2ResponseSubblockConverter
    {
        ResponseSubBlock ToResponseSublock(byte[] bytes);
    }
}
