/*
 * Holds web request filters: AddFilter returns an IDisposable for each addition, and
 * EnumerateFilters yields the filters it holds.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    internal interface IRequestFilterContainer
    {
        IDisposable AddFilter(IWebRequestFilter filter);

        IEnumerable<IWebRequestFilter> EnumerateFilters();
    }
}
