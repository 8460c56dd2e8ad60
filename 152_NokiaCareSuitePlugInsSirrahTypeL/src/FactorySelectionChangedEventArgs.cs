/*
 * Immutable event data for a change of factory choice. It holds the chosen factory, its source
 * factory, the chosen factory's index and the total count, all exactly as the raiser passed them.
 */
using System;
using Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.UI;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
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
