using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Controls
{
    /// <summary>
    /// Type label factory info selector.
    /// </summary>
    public interface IFactoryInfoSelector
    {
        /// <summary>
        /// Notifies about factory change.
        /// </summary>
        event EventHandler<FactorySelectionChangedEventArgs> FactorySelectionChanged;

        /// <summary>
        /// Current selected factory.
        /// </summary>
        FactoryInfo SelectedFactory { get; }

        /// <summary>
        /// Currently selected source factory.
        /// </summary>
        FactoryInfo SelectedSourceFactory { get; }

        /// <summary>
        /// Sets factories.
        /// </summary>
        /// <param name="factories">
        /// Dictionary with <see cref="FactoryInfo"/> objects used
        /// as keys and collections of associated source
        /// factories returned as values.
        /// </param>
        void SetFactories(
            IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories);

        /// <summary>
        /// Selects previous factory.
        /// </summary>
        void SelectPreviousFactory();

        /// <summary>
        /// Selects next factory.
        /// </summary>
        void SelectNextFactory();
    }
}
