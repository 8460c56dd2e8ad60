/*
 * Keeps an ordered list of request filters, each with an optional predicate, and returns a
 * disposable registration for every filter added. EnumerateFilters(request) yields, in the order
 * they were added, only the filters whose predicate accepts the request, while the parameterless
 * overload yields all of them. Disposing a registration removes exactly the item it created.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Represents a <see cref="IRequestFilterContainer" /> implementation.
    /// </summary>
    internal sealed class RequestFilterContainer : IRequestFilterContainer
    {
        /// <summary>
        /// Adds a new <see cref="IWebRequestFilter" /> to this container.
        /// </summary>
        /// <param name="filter">
        /// The <see cref="IWebRequestFilter" /> to inlcude in this
        /// container.
        /// </param>
        /// <returns>
        /// A <see cref="IDisposable" /> that unregisters the filter when released.
        /// </returns>
        public IDisposable AddFilter(IWebRequestFilter filter)
        {
            // No predicate is stored, so this filter matches every request.
            return InternalAddFilter(filter, null);
        }

        /// <summary>
        /// Adds a new <see cref="IWebRequestFilter" /> to this container.
        /// </summary>
        /// <param name="filter">
        /// The <see cref="IWebRequestFilter" /> to inlcude in this
        /// container.
        /// </param>
        /// <param name="predicate">
        /// The request selector <see cref="Predicate{T}" />.
        /// </param>
        /// <returns>
        /// A <see cref="IDisposable" /> that unregisters the filter when released.
        /// </returns>
        public IDisposable AddFilter(IWebRequestFilter filter, Predicate<WebRequest> predicate)
        {
            // A null predicate is refused here; callers that want all requests use the other
            // overload.
            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }

            return InternalAddFilter(filter, predicate);
        }

        /// <summary>
        /// Enumerates all <see cref="IWebRequestFilter" /> instances registered in this
        /// container.
        /// </summary>
        /// <returns>
        /// A <see cref="IEnumerable{T}" /> that enumerates all <see cref="IWebRequestFilter" />
        /// in this container.
        /// </returns>
        public IEnumerable<IWebRequestFilter> EnumerateFilters()
        {
            // The sequence reads the live list when it is enumerated, so adding or removing
            // filters during enumeration makes the List throw InvalidOperationException.
            return this.items.Select(item => item.Filter);
        }

        /// <summary>
        /// Enumerates all <see cref="IWebRequestFilter" /> instances registered in this
        /// container that matches a given request.
        /// </summary>
        /// <param name="request">
        /// The <see cref="WebRequest" /> to match.
        /// </param>
        /// <returns>
        /// A <see cref="IEnumerable{T}" /> that enumerates all <see cref="IWebRequestFilter" />
        /// in this container matching the specified <paramref name="request" />.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="request" /> is <c>null</c>.
        /// </exception>
        public IEnumerable<IWebRequestFilter> EnumerateFilters(WebRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            // Example: filter A with no predicate and filter B limited to status paths yield A
            // then B for a status request, and only A for any other request.
            return this.items.Where(item => item.FilterMatching(request)).Select(item => item.Filter);
        }

        private IDisposable InternalAddFilter(IWebRequestFilter filter, Predicate<WebRequest> predicate)
        {
            ContainerItem item = new ContainerItem(filter, predicate);
            // Adding the same filter twice creates two separate items, each removable on its own.
            items.Add(item);

            // ContainerItem keeps reference equality, so Remove takes out this item even when
            // another item wraps the same filter.
            return new Disposable(() => items.Remove(item));
        }

        private sealed class Disposable : IDisposable
        {
            private Action action;

            public Disposable(Action action)
            {
                this.action = action;
            }

            public void Dispose()
            {
                // Swapping the action to null first means a second Dispose, even from another
                // thread, finds nothing and does not remove the item again.
                Action p = Interlocked.Exchange<Action>(ref this.action, null);
                if (p != null)
                {
                    p();
                }
            }
        }

        private sealed class ContainerItem
        {
            private readonly IWebRequestFilter filter;
            private readonly Predicate<WebRequest> predicate;

            public ContainerItem(IWebRequestFilter filter, Predicate<WebRequest> predicate)
            {
                if (filter == null)
                {
                    throw new ArgumentNullException("filter");
                }

                this.filter = filter;
                this.predicate = predicate;
            }

            public IWebRequestFilter Filter
            {
                get { return filter; }
            }

            public bool FilterMatching(WebRequest request)
            {
                // A null predicate matches every request.
                return predicate == null || predicate(request);
            }
        }

        /// <summary>
        /// Declared last but initialized before any constructor body runs, so it is ready for every
        /// method.
        /// </summary>
        private readonly List<ContainerItem> items = new List<ContainerItem>();
    }
}
