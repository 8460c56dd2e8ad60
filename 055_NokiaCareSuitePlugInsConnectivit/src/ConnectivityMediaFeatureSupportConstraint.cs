/*
 * Exported through MEF as a feature support constraint that checks the media type of the currently
 * selected connection against the media constraint configured for a feature. Each call reads the
 * constraint again by feature name.
 */
using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;

namespace Nokia.CareSuite.PlugIns.ConnectivityMediaConstraintExtension
{
	[Export(typeof(IFeatureSupportConstraint))]
	public sealed class ConnectivityMediaFeatureSupportConstraint : IFeatureSupportConstraint
	{
		readonly ISelectedConnection selectedConnection;

		[ImportingConstructor]
		public ConnectivityMediaFeatureSupportConstraint(ISelectedConnection selectedConnection)
		{
			if (selectedConnection == null) throw new ArgumentNullException("selectedConnection");

			this.selectedConnection = selectedConnection;
		}

		public Boolean IsSatisfied(FeatureImplementation implementation, IFeatureSupportConfiguration configuration)
		{
			if (implementation == null) throw new ArgumentNullException("implementation");
			if (configuration == null) throw new ArgumentNullException("configuration");

			// A connection that does not expose IMediaTypeProvider is treated the same as one with
			// no media type.
			IMediaTypeProvider connection = this.selectedConnection.Connection as IMediaTypeProvider;
			ConnectivityMediaConstraint constraint = configuration.Read<ConnectivityMediaConstraint>(implementation.FeatureName);

			// With no known media type, a feature passes only when no constraint is configured;
			// Allow {"USB"} with no connection gives false.
			if (connection == null || String.IsNullOrEmpty(connection.MediaType))
			{ return !constraint.IsSpecified; }

			return constraint.IsMediaSupported(connection.MediaType);
		}
	}
}
