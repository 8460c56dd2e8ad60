/*
 * Holds one use case's factory-reset settings: whether the reset runs after flashing, the device
 * state to enter, an optional reset level, and the delays around the reset.
 */
using System;
using Nokia.Draco.VariantPackage;



namespace Nokia.Draco.ProductInformation
{
    /// <summary>
    /// Factory setting info
    /// </summary>
    public class FactorySettingsInfo
    {
        public bool IsFactorySetEnabledAfterFlashing { get; set; }

        public Mode.Mode.DeviceState FactorySetMode { get; set; }

        public T Timing { get; set; }

        /// <summary>
        /// When this is null, the reset request throws before anything is sent.
        /// </summary>
        public int? FactorySetLevel { get; set; }

        public class T
        {
            /// <summary>
            /// These defaults apply only when no Timing element is configured; a missing child
            /// inside Timing gives zero instead.
            /// </summary>
            public T()
            {
                this.DelayAfterFactorySet =new TimeSpan(0,0,0,0,2000);
                this.DelayBeforeFactorySet = new TimeSpan(0,0,0,0,3000);
                this.FactorySetTimeOut = new TimeSpan(0,0,0,0,40000);
            }

            public TimeSpan DelayBeforeFactorySet{get;set;}
            public TimeSpan DelayAfterFactorySet { get; set; }
            public TimeSpan FactorySetTimeOut { get; set; }
        }
    }
}
