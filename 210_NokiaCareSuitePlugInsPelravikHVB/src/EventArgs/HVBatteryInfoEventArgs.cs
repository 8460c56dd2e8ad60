/*
 * Carries the results of one battery read as a read-only snapshot; a null input becomes an empty
 * list, and copying means later changes to the source collection do not show here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.EventArgs
{
    internal sealed class HVBatteryInfoEventArgs : System.EventArgs
    {
        public HVBatteryInfoEventArgs(IEnumerable<HVBatteryInfoItem> informationCollection)
        {
            if (informationCollection == null)
            {
                informationCollection = new List<HVBatteryInfoItem>();
            }

            Information = new List<HVBatteryInfoItem>(informationCollection).AsReadOnly();
        }

        public ReadOnlyCollection<HVBatteryInfoItem> Information { get; private set; }
    }
}
