/*
 * Wraps one FuseLoaderClass COM object, created through the invocation context, and keeps the
 * remote Fuse server URL in step with it. Other wrappers reach the loader through Translate.
 */
using FuseLib;
using System.Management.Instrumentation;

namespace Nokia.Fuse
{
    public sealed class FuseService : IFuseService
    {
        private readonly IFuseLoader fuseLoader;
        private readonly IInvocationContext context;
        private string url;

        /// <summary>
        /// Passes an empty string as the remote server URL.
        /// </summary>
        public FuseService()
            : this(string.Empty)
        {
        }

        public FuseService(string url)
            : this(url, new MTAInvocationContext())
        {
        }

        internal FuseService(string url, IInvocationContext invocationContext)
        {
            this.context = invocationContext;
            this.url = url;
            this.fuseLoader = this.context.Invoke(() =>
                {
                    var loader = new FuseLoaderClass();
                    loader.RemoteFuseServerUrl = url;
                    return loader;
                });
        }

        public string ServerUrl
        {
            get
            {
                return this.url;
            }

            set
            {
                // The cached field changes before the COM property does, so the getter never calls
                // into COM.
                this.url = value;
                this.context.Invoke(() => this.fuseLoader.RemoteFuseServerUrl = value);
            }
        }

        public T Translate<T>()
        {
            // Only IFuseLoader is answered; any other type throws InstanceNotFoundException.
            if (typeof(T) == typeof(FuseLib.IFuseLoader))
            {
                return (T)(object)this.fuseLoader;
            }

            throw new InstanceNotFoundException("Could not find the object of the given type");
        }
    }
}
