namespace Nokia.RD.PlugIn.Attributes
{
    using System;

    /// <summary>
    /// Vetoes a plug-in for the given value of a named attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class VetoAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VetoAttribute"/> class.
        /// </summary>
        /// <param name="value">The vetoed value.</param>
        public VetoAttribute(string value)
        {
            Value = value;
        }

        /// <summary>
        /// Gets the vetoed value.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Gets or sets the name of the attribute that the value belongs to.
        /// </summary>
        public string Attribute { get; set; }
    }
}
