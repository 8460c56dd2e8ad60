/*
 * Event data for an edited parameter. It keeps the very collection of all parameters it was given,
 * not a copy, together with the item that changed.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    public class ParameterChangedEventArgs : EventArgs
    {
        public ParameterChangedEventArgs(ICollection<DynamicDataItem> allParameters, DynamicDataItem changedParameter)
        {
            AllParameters = allParameters;
            ChangedParameter = changedParameter;
        }
        
        public ICollection<DynamicDataItem> AllParameters { get; private set; }
        public DynamicDataItem ChangedParameter { get; private set; }
    }
}
