/*
 * Builds the feature tree for the selected product by merging layout configuration files with the
 * features the feature host reports. A build always starts from the application layout in the
 * product_support.dpl package. When a product type is known, it then appends that product's
 * layout, or a default layout if there is none, and optionally a catch-all group. The FeatureGroup
 * property rebuilds the tree on every read, and a product type change rebuilds it and raises
 * FeatureGroupChanged. The alreadyAddedFeatures list links the recursive group builder to the
 * catch-all step and is reset at the start of each build.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.PlugIns.FeatureLayoutConfigurationReader;
using Nokia.CareSuite.PlugIns.ProductSelection;


namespace Nokia.CareSuite.PlugIns.FeatureLayout
{
	/// <summary>
	/// Reads feature layout configuration files.
	/// </summary>
	[Export(typeof(IFeatureLayout))]
	public sealed class FeatureLayout : IFeatureLayout
	{
		private readonly ISelectedProduct selectedProduct;
		private readonly IFeatureHostModule featureHostingModule;
		private readonly IApplicationConfiguration applicationConfiguration;
		private readonly IFeatureLayoutConfigurationReader featureLayoutConfigurationReader;
		/// <summary>
		/// Host features placed by any layout in the current build. It is filled only while
		/// AddFeaturesWithoutLayout is true, so that the catch-all group can skip them.
		/// </summary>
		private readonly List<FeatureHost.Feature> alreadyAddedFeatures = new List<FeatureHost.Feature>();

		/// <summary>
		/// The feature host is imported under the contract name "Feature". Each dependency is
		/// required, and a null one throws ArgumentNullException naming it.
		/// </summary>
		[ImportingConstructor]
		public FeatureLayout([Import("Feature")]IFeatureHostModule featureHostingModule,
							 ISelectedProduct selectedProduct,
							 IApplicationConfiguration applicationConfiguration,
							 IFeatureLayoutConfigurationReader featureLayoutConfigurationReader)
		{
			if (featureHostingModule == null)
			{
				throw new ArgumentNullException("featureHostingModule");
			}

			if (selectedProduct == null)
			{
				throw new ArgumentNullException("selectedProduct");
			}

			if (applicationConfiguration == null)
			{
				throw new ArgumentNullException("applicationConfiguration");
			}

			if (featureLayoutConfigurationReader == null)
			{
				throw new ArgumentNullException("featureLayoutConfigurationReader");
			}

			// From here on, every product type change rebuilds the tree and raises
			// FeatureGroupChanged.
			selectedProduct.ProductTypeChanged += HandleProductTypeChanged;

			this.featureHostingModule = featureHostingModule;
			this.selectedProduct = selectedProduct;
			this.applicationConfiguration = applicationConfiguration;
			this.featureLayoutConfigurationReader = featureLayoutConfigurationReader;
		}

		#region IFeatureLayout Implementation

		public event EventHandler<FeatureGroupEventArgs> FeatureGroupChanged;

		public IFeatureGroup FeatureGroup
		{
			get
			{
				// Not cached: each read reopens and parses the layout files and returns a new root
				// object.
				return GetFeatureGroup(selectedProduct.ProductType);
			}
		}

		/// <summary>
		/// Read during a build, so it must be set before the tree is built. It controls both the
		/// tracking of placed features and the catch-all group.
		/// </summary>
		public bool AddFeaturesWithoutLayout { get; set; }

		#endregion IFeatureLayout Implementation

		/// <summary>
		/// Layouts are merged in a fixed order (application, then product or default, then
		/// catch-all), so their groups appear at the root in that order. Configuration errors are
		/// rethrown as InvalidOperationException with the original as the inner exception.
		/// </summary>
		private IFeatureGroup GetFeatureGroup(string typeDesignator)
		{
			alreadyAddedFeatures.Clear();

			var rootFeatureGroup = new FeatureGroup();
			var features = featureHostingModule.GetFeatures();

			try
			{
				Package package = applicationConfiguration.GetPackage("product_support.dpl");

				// If the application layout file is missing, the root simply starts empty.
				PackageFile layoutConfigurationFile = package.Content.Files.FirstOrDefault(p => p.FileType == "CareApplicationLayoutConfiguration");

				if (layoutConfigurationFile != null)
				{
					using (var layoutConfigurationFileStream = layoutConfigurationFile.GetStream())
					{
						IFeatureLayoutConfiguration applicationLayoutConfiguration = featureLayoutConfigurationReader.Read(layoutConfigurationFileStream);

						AddLayoutFeaturesToFeatureGroup(rootFeatureGroup,
														features,
														applicationLayoutConfiguration.Layout);
					}
				}
			}
			catch (ApplicationConfigurationException exception)
			{
				throw new InvalidOperationException("Reading application layout configuration failed", exception);
			}

			// With a null or empty product type, only the application layout is used, and no
			// catch-all group is added even if AddFeaturesWithoutLayout is true.
			if (!string.IsNullOrEmpty(typeDesignator))
			{
				try
				{
					// The identifier comparison ignores case, so "ABC-1" selects a package
					// identified as "abc-1".
					Package productSupportPackage = applicationConfiguration.GetPackage(p => (p.Content.Description.PackageType == "CareFeatureSupportConfiguration") && p.Content.Description.Identifier.Equals(typeDesignator, StringComparison.OrdinalIgnoreCase));

					if (productSupportPackage != null)
					{
						PackageFile layoutConfigurationFile = productSupportPackage.Content.Files.FirstOrDefault(p => p.FileType == "CareFeatureLayoutConfiguration");

						if (layoutConfigurationFile != null)
						{
							using (var layoutConfigurationFileStream = layoutConfigurationFile.GetStream())
							{
								IFeatureLayoutConfiguration productLayoutConfiguration = featureLayoutConfigurationReader.Read(layoutConfigurationFileStream);

								AddLayoutFeaturesToFeatureGroup(rootFeatureGroup,
																features,
																productLayoutConfiguration.Layout);
							}
						}
						else
						{
							AddFeaturesFromDefaultLayout(features, rootFeatureGroup);
						}
					}
					else
					{
						// The default layout is used both when no package matches the product and
						// when the matching package has no layout file.
						AddFeaturesFromDefaultLayout(features, rootFeatureGroup);
					}
					// Host features whose names no layout placed go into one extra group at the
					// end of the root. For example, host features A, B and C with only A laid out
					// give a group holding B and C, in host order.
					if (AddFeaturesWithoutLayout)
					{
						var gFeatureGroup = new FeatureGroup();
						gFeatureGroup.Name = "Plug-ins(not in config)";

						foreach (var feature in features)
						{
							if (alreadyAddedFeatures.FirstOrDefault(p => p.Name == feature.Name) == null)
							{
								gFeatureGroup.AddFeature(new Feature(feature.Name, feature.DisplayName, feature.Icon, feature.IsSupported, feature.IsActive));
							}
						}
						rootFeatureGroup.AddFeatureGroup(gFeatureGroup);
					}
				}
				catch (ApplicationConfigurationException exception)
				{
					throw new InvalidOperationException("Reading product layout configuration failed", exception);
				}
			}

			return rootFeatureGroup;
		}

		/// <summary>
		/// Merges the CareDefaultLayoutConfiguration file from the product support configuration
		/// package into the given group. If that file is absent, the group is left unchanged.
		/// </summary>
		private void AddFeaturesFromDefaultLayout(IEnumerable<FeatureHost.Feature> featureHostFetures, FeatureGroup featureGroup)
		{
			Package productSupportPackage = applicationConfiguration.GetPackage(p => (p.Content.Description.PackageType == "CareProductSupportConfiguration"));

			PackageFile defaultLayoutPackageFile = productSupportPackage.Content.Files.FirstOrDefault(p => p.FileType == "CareDefaultLayoutConfiguration");

			if (defaultLayoutPackageFile == null)
			{
				return;
			}

			using (var defaultLayoutConfigurationFileStream = defaultLayoutPackageFile.GetStream())
			{
				IFeatureLayoutConfiguration defaultLayoutConfiguration = featureLayoutConfigurationReader.Read(defaultLayoutConfigurationFileStream);

				AddLayoutFeaturesToFeatureGroup(featureGroup,
												featureHostFetures,
												defaultLayoutConfiguration.Layout);
			}
		}

		/// <summary>
		/// Works depth first: child groups are created and filled before this group's own features
		/// are added. Names with no matching host feature are dropped. A name matching more than
		/// one host feature makes SingleOrDefault throw InvalidOperationException. A feature listed
		/// by several layouts is added once per layout.
		/// </summary>
		private void AddLayoutFeaturesToFeatureGroup(FeatureGroup featureGroup, IEnumerable<FeatureHost.Feature> featureHostFeatures, IFeatureLayoutGroup featureLayoutGroup)
		{
			foreach (var childFeatureLayoutGroup in featureLayoutGroup.FeatureLayoutGroups)
			{
				var childFeatureGroup = new FeatureGroup();
				childFeatureGroup.Name = childFeatureLayoutGroup.Name;
				featureGroup.AddFeatureGroup(childFeatureGroup);

				AddLayoutFeaturesToFeatureGroup(childFeatureGroup, featureHostFeatures, childFeatureLayoutGroup);
			}

			// Features keep the order of names in the layout, not the host's order.
			var features = from featureName in featureLayoutGroup.Features
						   select featureHostFeatures.SingleOrDefault(f => f.Name == featureName) into feature
						   where (feature != null)
						   select feature;

			foreach (var feature in features)
			{
				// The new Feature takes the host feature's name, display name, icon and flags as
				// they read at this moment.
				featureGroup.AddFeature(
					new Feature(
						feature.Name,
						feature.DisplayName,
						feature.Icon,
						feature.IsSupported,
						feature.IsActive)
					);

				if (AddFeaturesWithoutLayout)
				{
					alreadyAddedFeatures.Add(feature);
				}
			}
		}

		private void HandleProductTypeChanged(object sender, SelectedProductEventArgs e)
		{
			// Builds using the product type carried by the event rather than re-reading
			// selectedProduct.
			IFeatureGroup featureGroup = GetFeatureGroup(e.ProductType);

			OnFeatureGroupChanged(new FeatureGroupEventArgs(featureGroup));
		}

		private void OnFeatureGroupChanged(FeatureGroupEventArgs args)
		{
			// The delegate is copied first so that a handler removed between the null check and
			// the call cannot cause a null invocation.
			var handler = FeatureGroupChanged;

			if (handler != null)
			{
				handler(this, args);
			}
		}
	}
}
