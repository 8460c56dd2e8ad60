namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    /// <summary>
    /// IFeatureUtility interface.
    /// </summary>
    internal interface IFeatureUtility
    {
        /// <summary>
        /// Gets the updated feature.
        /// </summary>
        /// <param name="feature"> Old feature. </param>
        /// <param name="productType"> Product type for which selected/refreshed. </param>
        /// <param name="productName"> Product name for which selected/refreshed. </param>
        /// <returns> New feature. </returns>
        Feature GetUpdatedFeature(Feature feature, string productType, string productName);

        /// <summary>
        /// Updates instance of given feature with update version.
        /// </summary>
        /// <param name="oldFeature"> Old feature. </param>
        /// <param name="newFeature"> New feature. </param>
        void UpdateInstance(Feature oldFeature, Feature newFeature);

        /// <summary>
        /// Gets the updated active feature implementation.
        /// </summary>
        /// <param name="implementation"> Feature implementation. </param>
        /// <param name="oldFeature"> Old feature. </param>
        /// <param name="newFeature"> New feature. </param>
        /// <returns> New feature implementation. </returns>
        FeatureImplementation GetUpdatedActiveFeatureImplementation(FeatureImplementation implementation, Feature oldFeature, Feature newFeature);

        /// <summary>
        /// Sets the feature support constraint.
        /// </summary>
        /// <param name="constraint"> Created constraint. </param>
        void SetFeatureSupportConstraint(IFeatureSupportConstraint constraint);
    }
}
