/*
 * Describes a factory selection: the chosen factory, its source factory, and an index and total
 * count, all set once in the constructor and read-only afterwards.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    public class FactorySelectionChangedEventArgs : EventArgs
    {
        public FactorySelectionChangedEventArgs(FactoryInfo factory, FactoryInfo sourceFactory, int factoryIndex, int totalFactories)
        {
            Factory = factory;
            SourceFactory = sourceFactory;
            FactoryIndex = factoryIndex;
            TotalFactories = totalFactories;
        }

        public FactoryInfo Factory { get; private set; }
        public FactoryInfo SourceFactory { get; private set; }
        public int FactoryIndex { get; private set; }
        public int TotalFactories { get; private set; }
    }
}
