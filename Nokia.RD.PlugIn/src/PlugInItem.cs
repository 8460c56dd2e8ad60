namespace Nokia.RD.PlugIn
{
    using System;

    /// <summary>
    /// Describes one plug-in type that the <see cref="PlugInManager"/> has found.
    /// </summary>
    public class PlugInItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlugInItem"/> class.
        /// </summary>
        /// <param name="plugInType">The type of the plug-in.</param>
        public PlugInItem(Type plugInType)
        {
            PlugInType = plugInType;
        }

        /// <summary>
        /// Gets the type of the plug-in.
        /// </summary>
        public Type PlugInType { get; private set; }
    }
}
