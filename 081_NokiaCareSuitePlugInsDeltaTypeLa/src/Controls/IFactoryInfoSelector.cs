/*
 * Contract for a control that lets the user pick a factory and one of its source factories, and
 * reports each change through FactorySelectionChanged.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Controls
{
    public interface IFactoryInfoSelector
    {
        event EventHandler<FactorySelectionChangedEventArgs> FactorySelectionChanged;

        FactoryInfo SelectedFactory { get; }

        FactoryInfo SelectedSourceFactory { get; }

        /// <summary>
        /// Keys are factories, and each value lists the source factories available under that key.
        /// </summary>
        void SetFactories(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories);

        void SelectPreviousFactory();

        void SelectNextFactory();
    }
}
