using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Instrumentation;
using System.Threading;
using System.Threading.Tasks;

namespace Nokia.Fuse
{
    /// <summary>
    /// Allows scanning of available connectivity medias such as
    /// Bluetooth medias, FUSE media etc. Scanning for connectivity medias
    /// uses this interface. Scan configurations can either be read from
    /// this interface, or then the configuration can be given as a free-form
    /// string.
    /// </summary>
    public interface IConnectivityMediaScanner
    {
        /// <summary>
        /// Sets the media to use with this scanner. Usually this operation is not mandatory. Due
        /// to FuseMediaScan default implementation that only accept one media.
        /// </summary>
        /// <param name="connectivityMedia">the media to use</param>
        void SetActiveMedia(ConnectivityMedia connectivityMedia);

        /// <summary>
        /// Gets the object that corresponds to the given generic type if such an object exists.
        /// This includes also classes that implement the given generic type.
        /// <note>If the generic type is not found an <see cref="InstanceNotFoundException"/> is thrown</note>
        /// </summary>
        /// <typeparam name="T">the generic type to find</typeparam>
        /// <returns>the object of the given generic type</returns>
        T Translate<T>();

        /// <summary>
        /// Scans for available connectivity medias using the
        /// given scan configuration string asynchronously. The call returns immediately, the actual user needs to specify a
        /// task continuation in order to process the connectivity media.
        /// </summary>
        /// <param name="scanConfigurationString">the scan configuration string</param>
        /// <param name="cancellationToken">the cancellation token to stop scanning.
        ///                                 Note that scanning might continue for few seconds
        ///                                 checking for internal cancel confirmation just before
        ///                                 process termination.</param>
        /// <returns></returns>
        Task<ReadOnlyCollection<ConnectivityMediaConfiguration>> ScanAsync(string scanConfigurationString,
                                                                           CancellationToken cancellationToken);

        /// <summary>
        /// Scans for available connectivity medias using the given scan configuration string asynchronously
        /// </summary>
        /// <param name="scanConfigurationString">the scan configuration string</param>
        /// <param name="cancellationToken">the cancellation token to stop scanning</param>
        /// <returns>
        /// a collection of <see cref="ConnectivityMediaConfiguration"/>s wrapped in to a <see cref="Task"/>
        /// <note>The results are not exceptionally available if this throws a <see cref="AggregateException"/></note>
        /// </returns>
        Task<ReadOnlyCollection<ConnectivityMediaConfiguration>> ScanAsync(
            ConnectivityMediaConfiguration scanConfigurationString,
            CancellationToken cancellationToken);

        /// <summary>
        /// Retrieves a set of initial scanner parameters, such as radio-frequency profile and device class ('COD').
        /// These parameters are not necessarily valid to all connectivity medias.
        /// </summary>
        /// <returns>a set of initial scanner parameters</returns>
        ReadOnlyCollection<ConnectivityMediaInitialParameter> GetScannerInitialParameters();
    }

    /// <summary>
    /// Represents a connectivity media scanner. See the interface for details
    /// on the available methods. This implementation allows scanning for available
    /// medias.
    /// <note>
    /// This class is not re-entrant, if scanning is already ongoing, the new
    /// scan request is queued behind (not-asynchronous queuing).
    /// </note>
    /// </summary>
    public class ConnectivityMediaScanner : IConnectivityMediaScanner
    {
        private readonly object syncRoot = new object();
        private readonly IInvocationContext context;
        private readonly FuseLib.IDtlDeviceScan deviceScan;

        /// <summary>
        /// Initializes an instance of <see cref="ConnectivityMediaScanner"/> with a
        /// connection management object
        /// </summary>
        /// <param name="connectionManagement">the connection management instance</param>
        public ConnectivityMediaScanner(IConnectionManagement connectionManagement) : this(connectionManagement, new MTAInvocationContext())
        {            
        }

        internal ConnectivityMediaScanner(IConnectionManagement connectionManagement, IInvocationContext invocationContext)
        {
            context = invocationContext;
            FuseLib.IConnectionManagement fuseManagement = connectionManagement.Translate<FuseLib.IConnectionManagement>();
            deviceScan = context.Invoke(() => fuseManagement.DeviceScan);
        }

        /// <summary>
        /// Sets the media to use with this scanner. Usually this operation is not mandatory. Due
        /// to FuseMediaScan default implementation that only accept one media.
        /// </summary>
        /// <param name="connectivityMedia">the media to use</param>
        public void SetActiveMedia(ConnectivityMedia connectivityMedia)
        {
            context.Invoke(() => deviceScan.Initialize(connectivityMedia.Translate<FuseLib.IDCMInfo>()));
        }

        /// <summary>
        /// Gets the object that corresponds to the given generic type if such an object exists.
        /// This includes also classes that implement the given generic type.
        /// <note>If the generic type is not found an <see cref="InstanceNotFoundException"/> is thrown</note>
        /// </summary>
        /// <typeparam name="T">the generic type to find</typeparam>
        /// <returns>the object of the given generic type</returns>
        public T Translate<T>()
        {
            if (typeof(T) == typeof(FuseLib.IDtlDeviceScan))
            {
                return (T)deviceScan;
            }
            throw new InstanceNotFoundException("Could not find the object of the given type");
        }

        /// <summary>
        /// Scans for available connectivity medias using the given scan configuration string asynchronously
        /// </summary>
        /// <param name="scanConfigurationString">the scan configuration string</param>
        /// <param name="cancellationToken">the cancellation token to stop scanning</param>
        /// <returns>
        /// a collection of <see cref="ConnectivityMediaConfiguration"/>s wrapped in to a <see cref="Task"/>
        /// <note>The results are not exceptionally available if this throws a <see cref="AggregateException"/></note>
        /// </returns>
        public Task<ReadOnlyCollection<ConnectivityMediaConfiguration>> ScanAsync(string scanConfigurationString,
                                                                                  CancellationToken cancellationToken)
        {
            Func<ReadOnlyCollection<ConnectivityMediaConfiguration>> func = () =>
            {
                var canceled = false;
                var waitEvent = new ManualResetEvent(false);
                var handler = new InternalScanHandler(waitEvent);
                var timeout = 10000;
                bool lockObtained = false;
                try
                {
                    // Enter lock so that no nested scans can be called
                    Monitor.Enter(syncRoot, ref lockObtained);

                    // First call the CoInitialize etc in case this is our first call
                    context.Invoke(() =>
                                       {
                                           try
                                           {
                                               deviceScan.RegisterScanEvents(handler);
                                               deviceScan.Start(scanConfigurationString);
                                               while (!waitEvent.WaitOne(20))
                                               {
                                                   if (cancellationToken.IsCancellationRequested)
                                                   {
                                                       if (canceled)
                                                       {
                                                           timeout -= 20;
                                                           if (timeout <= 0)
                                                           {
                                                               // Timeout
                                                               waitEvent.Set();
                                                           }
                                                       }
                                                       else
                                                       {
                                                           canceled = true;
                                                           deviceScan.Stop();
                                                       }
                                                   }
                                               }
                                               if (handler.ScanError != null)
                                               {
                                                   throw handler.ScanError;
                                               }
                                           }
                                           finally
                                           {
                                               deviceScan.UnregisterScanEvents();
                                           }
                                       });

                    cancellationToken.ThrowIfCancellationRequested();
                }
                finally
                {
                    if (lockObtained)
                    {
                        Monitor.Exit(syncRoot);
                    }
                    waitEvent.Dispose();
                }
                return handler.AvailableMedias.AsReadOnly();
            };

            return Task<ReadOnlyCollection<ConnectivityMediaConfiguration>>.Factory.StartNew(func, cancellationToken);
        }

        /// <summary>
        /// Scans for available connectivity medias using the given scan configuration string asynchronously
        /// </summary>
        /// <param name="mediaConfiguration">the scan configuration string</param>
        /// <param name="cancellationToken">the cancellation token to stop scanning</param>
        /// <returns>
        /// a collection of <see cref="ConnectivityMediaConfiguration"/>s wrapped in to a <see cref="Task"/>
        /// <note>The results are not exceptionally available if this throws a <see cref="AggregateException"/></note>
        /// </returns>
        public Task<ReadOnlyCollection<ConnectivityMediaConfiguration>> ScanAsync(
            ConnectivityMediaConfiguration mediaConfiguration,
            CancellationToken cancellationToken)
        {
            return ScanAsync(mediaConfiguration.ToString(), cancellationToken);
        }

        /// <summary>
        /// Retrieves a set of initial scanner parameters, such as radio-frequency profile and device class ('COD').
        /// These parameters are not necessarily valid to all connectivity medias.
        /// </summary>
        /// <returns>a set of initial scanner parameters</returns>
        public ReadOnlyCollection<ConnectivityMediaInitialParameter> GetScannerInitialParameters()
        {
            var initialParameters = new List<ConnectivityMediaInitialParameter>();

            FuseLib.IDCMEnumInitParameters enumParameters = deviceScan.GetScanInitParametersEnum();
            uint fetchedCount = 1;

            while (fetchedCount == 1)
            {
                FuseLib.DCMInitParameter dcmParam = null;
                try
                {
                    enumParameters.Next(1, ref dcmParam, ref fetchedCount);
                }
                catch (Exception)
                {
                    fetchedCount = 0;
                }

                if (fetchedCount == 1)
                {
                    initialParameters.Add(new ConnectivityMediaInitialParameter((FuseLib.DCMInitParameterClass)dcmParam, context));
                }
            }
            return initialParameters.AsReadOnly();
        }

        private class InternalScanHandler : FuseLib.IDtlDeviceScanEvent
        {
            private readonly EventWaitHandle waitEvent;
            private Exception scanError;
            private readonly List<ConnectivityMediaConfiguration> availableMedias = new List<ConnectivityMediaConfiguration>();

            public InternalScanHandler(EventWaitHandle waitEvent)
            {
                this.waitEvent = waitEvent;
            }

            public Exception ScanError { get { return scanError; } }

            public List<ConnectivityMediaConfiguration> AvailableMedias { get { return availableMedias; } }

            public void OnDeviceScanParameters(int result, string errorString, object varParameterNames, object varParameterFriendlyNames, object varParameterValues)
            {
                ParseScanResults(result, errorString, varParameterNames, varParameterFriendlyNames, varParameterValues);
                waitEvent.Set();
            }

            private void ParseScanResults(int result, string errorString, object varParameterNames, object varParameterFriendlyNames, object varParameterValues)
            {
                if (result != IClassFactory.S_OK)
                {
                    if (errorString != null && errorString.Length == 0)
                    {
                        errorString = "N/A";
                    }
                    var message = "Scan failed, Result: " + string.Format("0x{0:x}", result) + " Error string: " + errorString;
                    scanError = new InvalidOperationException(message);
                }
                if (varParameterNames != null && varParameterFriendlyNames != null)
                {
                    var names = (Array) varParameterNames;
                    var friendlyNames = (Array) varParameterFriendlyNames;
                    var values = (Array) varParameterValues;
                    if (names.Length > 0 && names.Length == friendlyNames.Length && values.Length > 0)
                    {
                        for (int i = 0; i < values.Length; )
                        {
                            if ((values.Length - i >= names.Length))
                            {
                                var configuration = new ConnectivityMediaConfiguration();
                                for (int j = 0; j < names.Length; j++, i++)
                                {
                                    configuration.AddParameter(new ConnectivityMediaParameter((string) names.GetValue(j),
                                                                                              (string) friendlyNames.GetValue(j),
                                                                                              (string)values.GetValue(i)));
                                }
                                availableMedias.Add(configuration);
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
}
