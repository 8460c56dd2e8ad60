using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.Features.Incubation;
using Nokia.CareSuite.MultiTools.FeatureHost;
using Nokia.CareSuite.PlugIns;
using Xunit;

namespace Definitions.Tests
{
    /// <summary>
    /// Resource source of the test features (TestResources.resx).
    /// </summary>
    public class TestResources
    {
    }

    public class FeatureManagerTests
    {
        [Fact]
        public void ActivatingAFeatureDeactivatesTheActiveOneAndRefreshesTheFeatures()
        {
            var refurbish = new RefurbishFeature();
            var recovery = new RecoveryFeature();
            var features = new Features();
            features.AddFeature(refurbish);
            features.AddFeature(recovery);
            var manager = new FeatureManager();
            manager.SetPolicy(features);
            Assert.True(manager.GetFeatures().All(f => f.IsSupported && !f.IsActive));

            manager.SetIsActive("Refurbish", true);
            manager.SetIsActive("Recovery", true);
            FeatureInfo unchanged = manager.SetIsActive("Recovery", true);

            Assert.Equal(1, refurbish.Activations);
            Assert.Equal(1, refurbish.Deactivations);
            Assert.Equal(1, recovery.Activations);
            Assert.True(unchanged.IsActive);
            Assert.Equal(new[] { "Recovery" }, manager.GetFeatures().Where(f => f.IsActive).Select(f => f.DisplayName));
        }

        [Fact]
        public void FeaturesAskedForBeforeThePolicyIsSetAreReadFromTheNewPolicy()
        {
            var features = new Features();
            features.AddFeature(new RefurbishFeature());
            var manager = new FeatureManager();
            Assert.Empty(manager.GetFeatures());

            manager.SetPolicy(features);

            Assert.Equal(new[] { "Refurbish" }, manager.GetFeatures().Select(f => f.Name));
        }

        [Feature("Refurbish", typeof(TestResources), "Refurbish_DisplayName", "Feature_Icon")]
        private sealed class RefurbishFeature : CountingFeature
        {
        }

        [Feature("Recovery", typeof(TestResources), "Recovery_DisplayName", "Feature_Icon")]
        private sealed class RecoveryFeature : CountingFeature
        {
        }

        private abstract class CountingFeature : Control, IActivatable
        {
            public int Activations { get; private set; }

            public int Deactivations { get; private set; }

            public void Activate()
            {
                Activations++;
            }

            public void Deactivate()
            {
                Deactivations++;
            }
        }
    }
}
