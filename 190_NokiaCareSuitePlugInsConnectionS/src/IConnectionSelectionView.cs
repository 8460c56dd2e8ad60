/*
 * Operations the presenter calls on the view: adding, removing, updating and selecting rows by
 * ConnectionAdapter, filling the initial list, enabling the whole view, and setting the check box
 * and the refresh button.
 */
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.ConnectionSelection
{
    internal interface IConnectionSelectionView
    {
        void Enable(bool state);

        void AddConnection(ConnectionAdapter connectionAdapter);

        void AddConnections(Collection<ConnectionAdapter> connectionAdaptersCollection);

        void RemoveConnection(ConnectionAdapter connectionAdapter);

        void SelectConnection(ConnectionAdapter connectionAdapter);

        void UpdateConnection(ConnectionAdapter connectionAdapter);

        void SetAutomaticProductSelectionCheckBoxChecked(bool value);

        void SetRefreshConnectionButtonEnabledValue(bool enabled);
    }
}
