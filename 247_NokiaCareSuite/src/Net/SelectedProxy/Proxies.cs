/*
 * Supplies two shared proxy instances, one for no proxy and one for the system setting, each
 * carrying only its ProxyType. Each access returns the same object, so callers can compare them by
 * reference.
 */
namespace Nokia.CareSuite.Net.SelectedProxy
{
    public static class Proxies
    {
        private static readonly IProxy NoneProxy = new ProxyInternal(ProxyType.None);
        private static readonly IProxy SystemProxy = new ProxyInternal(ProxyType.System);

        public static IProxy None
        {
            get { return NoneProxy; }
        }

        public static IProxy System
        {
            get { return SystemProxy; }
        }

        private class ProxyInternal : IProxy
        {
            private readonly ProxyType proxyType;

            internal ProxyInternal(ProxyType proxyType)
            {
                this.proxyType = proxyType;
            }

            public ProxyType ProxyType
            {
                get { return proxyType; }
            }
        }
    }
}
