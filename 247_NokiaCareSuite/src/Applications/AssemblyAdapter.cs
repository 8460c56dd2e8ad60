/*
 * Wraps a reflection Assembly as an IAssembly.
 */
namespace Nokia.CareSuite.Applications
{
    using System;
    using System.Reflection;

    internal sealed class AssemblyAdapter : IAssembly
    {
        private readonly Assembly assembly;

        public AssemblyAdapter(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }

            this.assembly = assembly;
        }

        public string Location
        {
            get { return this.assembly.Location; }
        }

        public string CodeBase
        {
            get { return this.assembly.CodeBase; }
        }

        public string FullName
        {
            get { return this.assembly.FullName; }
        }

        public Attribute GetCustomAttribute(Type attributeType)
        {
            return Attribute.GetCustomAttribute(this.assembly, attributeType);
        }
    }
}
