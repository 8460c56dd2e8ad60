/*
 * Holds the currently selected proxy, which starts as the system proxy, and raises
 * SelectedProxyChanged whenever a different instance is assigned.
 */
namespace Nokia.CareSuite.Net.SelectedProxy
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;

    [Export(typeof(ISelectedProxy))]
    public sealed class SelectedProxy : ISelectedProxy
    {
        private IProxy proxy;

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ImportingConstructor]
        public SelectedProxy([Import(AllowDefault = true)]IProxy proxy)
        {
            // AllowDefault lets composition pass null when nothing exports IProxy, and that case
            // falls back to the system proxy.
            this.proxy = proxy ?? Proxies.System;
        }

        public SelectedProxy()
        {
            this.proxy = Proxies.System;
        }

        public event EventHandler<EventArgs> SelectedProxyChanged;

        public IProxy Proxy
        {
            get
            {
                return this.proxy;
            }
            set
            {
                // Compares references, so reassigning the same instance raises nothing; null is
                // accepted and stored.
                if (this.proxy == value)
                    return;

                this.proxy = value;
                this.OnSelectedProxyChanged();
            }
        }

        private void OnSelectedProxyChanged()
        {
            var eventHandler = this.SelectedProxyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }
    }
}
