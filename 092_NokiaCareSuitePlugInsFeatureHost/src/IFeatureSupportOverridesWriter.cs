namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// The IFeatureSupportOverridesWriter interface.
    /// </summary>
    public interface IFeatureSupportOverridesWriter
    {
        /// <summary>
        /// Writes given overrides to the <paramref name="featureHost"/>.
        /// </summary>
        /// <param name="overrides">The overrides to be written.</param>
        /// <param name="featureHost">The feature host.</param>
        void Write(IFeatureSupportOverrides overrides, IFeatureHost featureHost);
    }
}
