/*
 * Exposes an assembly's location, code base, full name and custom-attribute lookup through an
 * interface.
 */
namespace Nokia.CareSuite.Applications
{
    using System;

    internal interface IAssembly
    {
        string Location { get; }
        string CodeBase { get; }
        string FullName { get; }

        Attribute GetCustomAttribute(Type attributeType);
    }
}
