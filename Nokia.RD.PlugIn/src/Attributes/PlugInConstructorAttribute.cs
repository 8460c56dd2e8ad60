namespace Nokia.RD.PlugIn.Attributes
{
    using System;

    /// <summary>
    /// Marks the constructor that the plug-in manager uses to create a plug-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = false)]
    public sealed class PlugInConstructorAttribute : Attribute
    {
    }
}
