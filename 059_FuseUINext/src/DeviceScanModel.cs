/*
 * Wraps a connectivity media scanner for the scan dialog. It turns the scanner's initial
 * parameters into parameter objects that carry their constraints, and it runs scans, wrapping each
 * finished scan task in a result object. It also merges a chosen scan result into the stored media
 * configuration. One instance serves both exported roles and holds the current configuration:
 * SetConfiguration stores it and makes its connectivity media the scanner's active media, and
 * GetConfiguration returns null until SetConfiguration has been called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Nokia.Fuse;

namespace FuseUINext
{
    [Export(typeof(IDeviceScanModel))]
    [Export(typeof(IMediaConfigurationContext))]
    public class DeviceScanModel : IDeviceScanModel, IMediaConfigurationContext
    {
        /// <summary>
        /// Scanner supplied by the container; scans, the initial parameter list and active-media
        /// changes all go through it.
        /// </summary>
        private readonly IConnectivityMediaScanner mediaScanner;

        /// <summary>
        /// Stays null until SetConfiguration runs, so callers of GetConfiguration must set a
        /// configuration first.
        /// </summary>
        private FuseMediaConfiguration currentConfiguration;

        [ImportingConstructor]
        public DeviceScanModel(IConnectivityMediaScanner mediaScanner)
        {
            this.mediaScanner = mediaScanner;
        }

        /// <summary>
        /// Builds a new configuration with the bus data and parameter list of
        /// fuseMediaConfiguration, taking each value from the first scanned parameter with the same
        /// name. For example, stored A=1, B=2 and scanned A=5, C=9 give A=5, B=2: unmatched stored
        /// parameters keep their value, scanned-only parameters are dropped, and all metadata comes
        /// from the stored parameter.
        /// </summary>
        public FuseMediaConfiguration MergeConfigurations(FuseMediaConfiguration fuseMediaConfiguration,
                                                               ConnectivityMediaConfiguration connectivityMediaConfiguration)
        {
            var scannedParameters = new List<FuseMediaParameter>();

            foreach (var parameter in fuseMediaConfiguration.Parameters)
            {
                var parameterValue = parameter.Value;

                var cmParameters = connectivityMediaConfiguration.ConnectivityMediaParameters;

                var matchingParameter = cmParameters.FirstOrDefault(p => p.Name == parameter.Name);

                if (matchingParameter != null)
                {
                    parameterValue = matchingParameter.Value;
                }

                // A fresh parameter is built instead of changing the stored one; only its value
                // can differ from the original.
                scannedParameters.Add(new FuseMediaParameter(parameter.Name, parameter.FriendlyName, parameterValue,
                                                              parameter.Description, parameter.Category, parameter.Type,
                                                              parameter.MinValue, parameter.MaxValue, parameter.MaxLength,
                                                              parameter.IntegerArrayAllowedValues, parameter.StringArrayAllowedValues));
            }

            var configuration = new FuseMediaConfiguration(fuseMediaConfiguration.BusName,
                                                                fuseMediaConfiguration.BusFriendlyName,
                                                                fuseMediaConfiguration.ConnectivityMedia,
                                                                scannedParameters);

            return configuration;
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<FuseMediaParameter> GetInitialScanParameters()
        {
            var connectivityMediaParameters = new List<FuseMediaParameter>();

            // Each scanner parameter becomes a parameter whose current value starts as the
            // scanner's default value.
            foreach (var parameter in mediaScanner.GetScannerInitialParameters())
            {
                // Constraint fields the parameter's constraint type does not use stay 0 or null;
                // the Unknown type leaves all of them that way.
                var maxValue = 0;
                var minValue = 0;
                var maxLength = 0;
                ReadOnlyCollection<UInt32> integerArrayAllowedValues = null;
                ReadOnlyCollection<string> stringArrayAllowedValue = null;

                switch (parameter.Constraint.ConstraintType)
                {
                    case MediaParameterConstraintType.Integer:
                        maxValue = parameter.Constraint.IntegerMaxValue;
                        minValue = parameter.Constraint.IntegerMinValue;
                        break;
                    case MediaParameterConstraintType.String:
                        maxLength = parameter.Constraint.StringMaxLength;
                        break;
                    case MediaParameterConstraintType.IntegerArray:
                        integerArrayAllowedValues = parameter.Constraint.IntegerArrayAllowedValues;
                        break;
                    case MediaParameterConstraintType.StringArray:
                        stringArrayAllowedValue = parameter.Constraint.StringArrayAllowedValues;
                        break;
                    case MediaParameterConstraintType.Unknown:
                        break;
                    // Any constraint type not listed above throws, so a new type needs its own
                    // case here.
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                var fuseMediaParameter = new FuseMediaParameter(parameter.Name, parameter.FriendlyName, parameter.DefaultValue,
                                                                    parameter.Description, parameter.TypeName, parameter.Constraint.ConstraintType,
                                                                    minValue, maxValue, maxLength, integerArrayAllowedValues,
                                                                    stringArrayAllowedValue);
                connectivityMediaParameters.Add(fuseMediaParameter);
            }

            return connectivityMediaParameters.AsReadOnly();
        }

        public Task<ConnectivityMediaScanResult> ScanAsync(string scanString, CancellationToken cancellationToken)
        {
            // The continuation has no OnlyOn option, so it runs whether the scan completed,
            // faulted or was cancelled, and it passes the finished task itself to the result
            // object. ExecuteSynchronously runs it on the thread that completed the scan.
            return mediaScanner.ScanAsync(scanString, cancellationToken).ContinueWith(task => new ConnectivityMediaScanResult(task), TaskContinuationOptions.ExecuteSynchronously);
        }

        public void SetConfiguration(FuseMediaConfiguration configuration)
        {
            currentConfiguration = configuration;
            // Storing and activating happen together, so the scanner's active media always follows
            // the configuration that GetConfiguration returns.
            mediaScanner.SetActiveMedia(currentConfiguration.ConnectivityMedia);
        }

        public FuseMediaConfiguration GetConfiguration()
        {
            return currentConfiguration;
        }
    }
}
