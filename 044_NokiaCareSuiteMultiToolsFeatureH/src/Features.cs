/*
 * Registers feature objects under the names their FeatureAttribute declares, and switches which
 * one is active. AddFeature builds an inactive FeatureInfo from the attribute's resources and
 * stores it beside the instance, in two case-insensitive dictionaries that share the same keys.
 * UpdateFeature deactivates the currently active instance and activates the requested one when it
 * is marked active. It replaces the stored records and raises FeatureUpdated and
 * ActiveFeatureChanged. Instances are cast to IActivatable for switching and to Control for the
 * view event.
 */
namespace Nokia.CareSuite.MultiTools.FeatureHost
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using Nokia.CareSuite.Features.Incubation;
	using Nokia.CareSuite.PlugIns;
	using System.Windows.Forms;

	public sealed class Features : IFeatureManagerPolicy, IFeatures
	{
		private readonly Dictionary<string, FeatureInfo> features;
		private readonly Dictionary<string, object> instances;

		public Features()
		{
			this.features = new Dictionary<string, FeatureInfo>(4, StringComparer.OrdinalIgnoreCase);
			this.instances = new Dictionary<string, object>(4, StringComparer.OrdinalIgnoreCase);
		}

		event EventHandler<FeatureUpdateEventArgs> IFeatureManagerPolicy.FeatureUpdated
		{
			add { this.featureManagerPolicyFeatureUpdated += value; }
			remove { this.featureManagerPolicyFeatureUpdated -= value; }
		}

		private EventHandler<FeatureUpdateEventArgs> featureManagerPolicyFeatureUpdated;

		event EventHandler<ActiveFeatureChangedEventArgs> IFeatures.ActiveFeatureChanged
		{
			add { this.activeFeatureChanged += value; }
			remove { this.activeFeatureChanged -= value; }
		}

		private EventHandler<ActiveFeatureChangedEventArgs> activeFeatureChanged;

		public void AddFeature(object feature)
		{
			FeatureInfo info = ReadFeatureInfo(feature.GetType());

			// A duplicate name, compared ignoring case, makes this Add throw before the instance
			// is stored, so both dictionaries keep identical keys.
			features.Add(info.Name, info);
			instances.Add(info.Name, feature);
		}

		FeatureInfo IFeatureManagerPolicy.GetFeature(string featureName)
		{
			// Unknown names throw KeyNotFoundException rather than returning null.
			return features[featureName];
		}

		ReadOnlyCollection<FeatureInfo> IFeatureManagerPolicy.GetFeatures()
		{
			List<FeatureInfo> result = new List<FeatureInfo>();

			foreach (KeyValuePair<string, FeatureInfo> feature in features)
			{
				result.Add(feature.Value);
			}

			return result.AsReadOnly();
		}

		KeyValuePair<FeatureInfo, FeatureInfo> IFeatureManagerPolicy.UpdateFeature(FeatureInfo feature)
		{
			// UpdateFeature keeps at most one record active, so this is the one to switch away
			// from, even when it is the requested feature itself.
			FeatureInfo oldFeature = FindActiveFeature();

			if (null != oldFeature)
			{
				IActivatable view = (IActivatable)instances[oldFeature.Name];

				view.Deactivate();

				// The record is rebuilt with every field copied except IsActive, which becomes
				// false.
				FeatureInfo oldFeatureUpdated = new FeatureInfo(
					oldFeature.Name,
					oldFeature.DisplayName,
					oldFeature.Icon,
					oldFeature.IsSupported,
					false);

				// Handlers run before the entry is replaced, so GetFeature inside them still
				// returns the active record.
				NotifyFeatureUpdated(oldFeature, oldFeatureUpdated);

				features[oldFeatureUpdated.Name] = oldFeatureUpdated;
			}
			else
			{
				// With nothing active, the old side of the result and of ActiveFeatureChanged is
				// the requested feature's own stored record.
				oldFeature = features[feature.Name];
			}

			// An inactive request only deactivates the current feature; no ActiveFeatureChanged is
			// raised and the passed record is not stored.
			if (feature.IsActive)
			{
				IActivatable view = (IActivatable)instances[feature.Name];

				view.Activate();

				NotifyFeatureUpdated(feature, feature);
				NotifyActivePluginChanged(oldFeature, feature);

				features[feature.Name] = feature;
			}

			return new KeyValuePair<FeatureInfo, FeatureInfo>(oldFeature, feature);
		}

		private static FeatureInfo ReadFeatureInfo(Type type)
		{
			// The type must carry FeatureAttribute; its FeatureName becomes the dictionary key.
			FeatureAttribute attribute = (FeatureAttribute)Attribute.GetCustomAttribute(type, typeof(FeatureAttribute));

			ResourceManager resources = new ResourceManager(attribute.ResourceSource);

			string displayName = resources.GetString(attribute.FeatureDisplayNameResourceKey);
			Icon icon = (Icon)resources.GetObject(attribute.FeatureIconResourceKey);

			return new FeatureInfo(attribute.FeatureName, displayName, icon, true, false);
		}

		private void NotifyFeatureUpdated(FeatureInfo oldFeature, FeatureInfo newFeature)
		{
			// Copying the delegate first means a handler removed after the null check cannot leave
			// a null to invoke.
			EventHandler<FeatureUpdateEventArgs> featureUpdated = this.featureManagerPolicyFeatureUpdated;

			if (null != featureUpdated)
			{
				FeatureUpdateEventArgs args = new FeatureUpdateEventArgs(oldFeature, newFeature);

				featureUpdated(this, args);
			}
		}

		private void NotifyActivePluginChanged(FeatureInfo oldFeature, FeatureInfo newFeature)
		{
			EventHandler<ActiveFeatureChangedEventArgs> activeFeatureChanged = this.activeFeatureChanged;

			if (null != activeFeatureChanged)
			{
				// Reactivating the already active feature passes the same control as both old and
				// new view.
				ActiveFeatureChangedEventArgs args = new ActiveFeatureChangedEventArgs(
					(Control) instances[oldFeature.Name], (Control) instances[newFeature.Name]);

				activeFeatureChanged(this, args);
			}
		}

		private FeatureInfo FindActiveFeature()
		{
			foreach (KeyValuePair<string, FeatureInfo> feature in features)
			{
				if (feature.Value.IsActive)
				{
					return feature.Value;
				}
			}

			return null;
		}
	}
}
