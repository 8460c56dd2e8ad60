namespace Nokia.Braretix.Product.CallTest
{
using Nokia.Braretix.Connectivity;
using System;
    using Nokia.RD.MessageAPI.CallTest;

/// <summary>
/// System Module Product Class
/// </summary>
public interface IBraretixCallTest: IInitializable, IReleasable
{
    /// <summary>
    /// Milliseconds, kept only so older callers still work; the setter also updates
    /// ResponseTimeout.
    /// </summary>
    long ConfigureTimeout { set; get; }
    /// <summary>
    /// The timeout applied to every request; it must be greater than zero.
    /// </summary>
    TimeSpan ResponseTimeout { set; get; }

    /// <summary>
    /// Requests a network scan.
    /// </summary>
    /// <param name="slotNum">Slot number.</param>
    /// <param name="type">Radio access type.</param>
    CallResult modem_network_scan_req( byte slotNum, RadioAccessType type);
    /// <summary>
    /// Queries the network state.
    /// </summary>
    Networkstate modem_network_query_req();
    /// <summary>
    /// Requests a call operation.
    /// </summary>
    /// <param name="operation">Call operation.</param>
    /// <param name="callNumber">Number to call.</param>
    CallResult phonecall_calling_opt_req(CallOperation operation, string callNumber);


}
}
