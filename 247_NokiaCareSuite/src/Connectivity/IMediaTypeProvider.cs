/*
 * Declares one read-only string property that exposes a media type.
 */
namespace Nokia.CareSuite.Connectivity
{
    public interface IMediaTypeProvider
    {
        string MediaType{ get; }
    }
}
