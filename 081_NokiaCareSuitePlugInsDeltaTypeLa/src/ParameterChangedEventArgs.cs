/*
 * Pairs the DynamicDataItem that changed with the collection of all parameters; both references
 * are stored as passed in, with no copy made.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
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
