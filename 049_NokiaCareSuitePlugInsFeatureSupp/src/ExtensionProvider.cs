/*
 * Generic one-argument function delegate, used here to fetch extension objects by type.
 */
namespace Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader
{
    public delegate TResult ExtensionProvider<TResult, TArg>(TArg arg);
}
