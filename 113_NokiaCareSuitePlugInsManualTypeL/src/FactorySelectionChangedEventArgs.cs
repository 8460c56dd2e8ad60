namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System;

    /// <summary>
    /// <placeholder>
    /// Contains event data relevant to selected factory expandable combobox.
    /// </placeholder>
    /// </summary>
    public class FactorySelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// <placeholder>
        /// Initializes a new instance of the <see cref="FactorySelectionChangedEventArgs"/> class.
        /// </placeholder>
        /// </summary>
        /// <param name="factory">Factory.</param>
        /// <param name="sourceFactory">Source factory.</param>
        /// <param name="factoryIndex">Factory index.</param>
        /// <param name="totalFactories">Total factories.</param>
        public FactorySelectionChangedEventArgs(FactoryInfo factory, FactoryInfo sourceFactory, int factoryIndex, int totalFactories)
        {
            // FactoryIndex and TotalFactories let a listener know the position of the changed
            // combo among all factory selectors.
            this.Factory = factory;
            // SourceFactory may be any FactoryInfo from the source list built for Factory by
            // FactoriesInformationProvider.
            this.SourceFactory = sourceFactory;
            this.FactoryIndex = factoryIndex;
            this.TotalFactories = totalFactories;
        }

        /// <summary>
        /// <placeholder>
        /// Gets the factory.
        /// </placeholder>
        /// </summary>
        public FactoryInfo Factory { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the source factory.
        /// </placeholder>
        /// </summary>
        public FactoryInfo SourceFactory { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the factory index.
        /// </placeholder>
        /// </summary>
        public int FactoryIndex { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the total factories.
        /// </placeholder>
        /// </summary>
        public int TotalFactories { get; private set; }
    }
}
