/*
 * Extends IMediaConfigurationContext with device scanning. It supplies initial scan parameters and
 * an asynchronous scan driven by a scan string, which can be cancelled through its token. It also
 * merges a scanned connectivity configuration into a FuseMediaConfiguration.
 */
using System.Threading;
using System.Threading.Tasks;
using FuseUINext;

using System.Collections.ObjectModel;
using Nokia.Fuse;

namespace FuseUINext
{
    public interface IDeviceScanModel : IMediaConfigurationContext
    {
        FuseMediaConfiguration MergeConfigurations(FuseMediaConfiguration fuseMediaConfiguration, ConnectivityMediaConfiguration connectivityMediaConfiguration);

        ReadOnlyCollection<FuseMediaParameter> GetInitialScanParameters();

        Task<ConnectivityMediaScanResult> ScanAsync(string scanString, CancellationToken cancellationToken);
    }
}
