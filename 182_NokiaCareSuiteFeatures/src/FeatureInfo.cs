/*
 * Describes one implementation of a feature: whether it is supported and active for the selected
 * product, its icon and names, the plug-in type behind it and the product adaptation it serves.
 * Name and DisplayName are fixed at construction, and the other properties can be changed in
 * place.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.Features
{
    [Obsolete]
    public class FeatureInfo
    {
        public FeatureInfo(bool supported, bool active, Icon icon, string name, string displayName, Type implementationType, String productAdaptationName)
        {
            IsSupported = supported;
            IsActive = active;
            Icon = icon;
            Name = name;
            DisplayName = displayName;
            ImplementationType = implementationType;
            ProductAdaptationName = productAdaptationName;
        }

        public bool IsSupported { get; set; }

        public bool IsActive { get; set; }

        public Icon Icon { get; set; }

        public string Name { get; private set; }

        public string DisplayName { get; private set; }

        public Type ImplementationType { get; set; }

        public string ProductAdaptationName { get; set; }
    }
}
