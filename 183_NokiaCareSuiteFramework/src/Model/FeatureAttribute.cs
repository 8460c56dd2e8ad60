using System;

namespace Nokia.CareSuite.Framework.Model
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class FeatureAttribute : Attribute
    {
        public FeatureAttribute(string name)
        {
            Name = name;
        }
        public string Name { get; set; }
    }
}
