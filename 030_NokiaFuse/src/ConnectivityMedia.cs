using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Instrumentation;

namespace Nokia.Fuse
{
    /// <summary>
    /// Represents a connectivity media. Media parameters and connectivity media default data
    /// can accessed as properties.
    /// </summary>
    public class ConnectivityMedia
    {
        private readonly IInvocationContext context;
        private readonly FuseLib.IDCMInfo dcmInfo;

        internal ConnectivityMedia(FuseLib.IDCMInfo dcmInfo, IInvocationContext invocationContext)
        {
            context = invocationContext;
            this.dcmInfo = dcmInfo;
        }

        /// <summary>
        /// Gets or sets the media name.
        /// </summary>
        public string Name
        {
            get { return context.Invoke(() => dcmInfo.GetName()); }
            set { context.Invoke(() => ((FuseLib.IDCMSetInfo) dcmInfo).SetName(value)); }
        }
        
        /// <summary>
        /// Gets or sets the friendly name of the media.
        /// </summary>
        public string FriendlyName
        {
            get { return context.Invoke(() => dcmInfo.GetFriendlyName()); }
            set { context.Invoke(() => ((FuseLib.IDCMSetInfo) dcmInfo).SetFriendlyName(value)); }
        }

        /// <summary>
        /// Gets or sets the description of the media.
        /// </summary>
        public string Description
        {
            get { return context.Invoke(() => dcmInfo.GetDescription()); }
            set { context.Invoke(() => ((FuseLib.IDCMSetInfo) dcmInfo).SetDescription(value)); }
        }

        /// <summary>
        /// Gets or sets the unique id of the media.
        /// </summary>
        public Guid Guid
        {
            get { return context.Invoke(() => dcmInfo.GetGuid()); }
            set { context.Invoke(() => ((FuseLib.IDCMSetInfo) dcmInfo).SetGuid(value)); }
        }

        /// <summary>
        /// Gets or sets the currently enabled media. Setting this is only allowed
        /// when the media is not activated.
        /// </summary>
        public byte CurrentMedia
        {
            get { return context.Invoke(() => dcmInfo.GetCurrentMedia()); }
            set { context.Invoke(() => ((FuseLib.IDCMSetInfo) dcmInfo).SetCurrentMedia(value)); }
        }

        /// <summary>
        /// Gets or sets the currently enabled media channel for tracing purpose.
        /// Setting this is only allowed when the media is not activated.
        /// </summary>
        public byte CurrentTracingMedia
        {
            get { return context.Invoke(() => dcmInfo.GetCurrentTracingMedia()); }
            set { context.Invoke(() => ((FuseLib.IDCMSetInfo) dcmInfo).SetCurrentTracingMedia(value)); }
        }

        /// <summary>
        /// Gets or sets the count of supported media channels. Setting this is only allowed
        /// when the media is not activated.
        /// </summary>
        public int CountOfSupportedMedias
        {
            get { return context.Invoke(() => dcmInfo.GetCountOfSupportedMedias()); }
            set { context.Invoke(() => ((FuseLib.IDCMSetInfo) dcmInfo).SetCountOfSupportedMedias(value)); }
        }

        /// <summary>
        /// Gets or sets the count of supported media channels for tracing purpose. Setting this is only allowed
        /// when the media is not activated.
        /// </summary>
        public int CountOfSupportedTracingMedias
        {
            get { return context.Invoke(() => dcmInfo.GetCountOfSupportedTracingMedias()); }
            set { context.Invoke(() => ((FuseLib.IDCMSetInfo) dcmInfo).SetCountOfSupportedTracingMedias(value)); }
        }

        /// <summary>
        /// Gets or sets the media dependent information as a native object (i.e. 
        /// <see cref="FuseLib.DCMBTMediaDepInfo"/> for BT media). Setting this is only allowed
        /// when the media is not activated.
        /// </summary>
        public object MediaDependentInformation
        {
            get { return context.Invoke(() => dcmInfo.GetMediaDependentInformation()); }
            set { context.Invoke(() => ((FuseLib.IDCMSetInfo) dcmInfo).SetMediaDependentInformation(value)); }
        }

        /// <summary>
        /// Gets the connectivity media's current initialization string. The result is in the same format as
        /// <see cref="ConnectivityMediaConfiguration"/>.
        /// </summary>
        public string CurrentInitString
        {
            get { return context.Invoke(() => ((FuseLib.IDCMInitParameters) dcmInfo).GetCurrentInitString()); }
        }

        /// <summary>
        /// Gets a list that provides the details about each of the media's initialization parameters.
        /// <note>If this is changed to something else, then a <see cref="NotImplementedException"/> is thrown</note>
        /// </summary>
        public ReadOnlyCollection<ConnectivityMediaInitialParameter> InitialParameters
        {
            get { return context.Invoke(GetInitialParameters); }
            set { throw new NotImplementedException("TBD"); }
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
            if (typeof(T) == typeof(FuseLib.IDCMInfo))
            {
                return (T)dcmInfo;
            }
            throw new InstanceNotFoundException("Could not find the object of the given type");
        }

        private ReadOnlyCollection<ConnectivityMediaInitialParameter> GetInitialParameters()
        {
            var initialParameters = new List<ConnectivityMediaInitialParameter>();

            FuseLib.IDCMEnumInitParameters enumParameters = ((FuseLib.IDCMInitParameters) dcmInfo).GetInitParametersEnum();
            uint fetchedCount = 1;

            // Next(...,ref fetchedCount) -> fetchedCount gets number of read parameters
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

            enumParameters.Reset();

            return initialParameters.AsReadOnly();
        }
  }
}
