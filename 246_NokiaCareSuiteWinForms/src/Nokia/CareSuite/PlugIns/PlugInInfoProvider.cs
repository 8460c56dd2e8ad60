/*
 * Builds a display name and icon for a plug-in type from its attributes, all at construction time.
 * The constructor reads both attributes, and if either is present, ExtractInformation creates a
 * ResourceManager only when the UI attribute exists. That manager goes to the name and icon
 * lookups, which try the UI attribute's resources first and then fall back to the plug-in
 * attribute. The result is stored once and handed out by GetPlugInInfo.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using Nokia.CareSuite.WinForms.Model;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns
{
    /// <summary>
    /// Gets the plug-in information given the type of the IPlugIn instance.
    /// The CareSuiteUIAttribute takes precedence over PlugInAttribute.
    /// </summary>
    public sealed class PlugInInfoProvider
    {
        /// <summary>
        /// Stays null when the type carries neither attribute, so GetPlugInInfo then returns null.
        /// </summary>
        private PlugInInfo m_PlugInInfo;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PlugInInfoProvider(Type type)
        {
            CareSuiteUIAttribute uiAttribute = GetCustomAttribute<CareSuiteUIAttribute>(type);
            PlugInAttribute plugInAttribute = GetCustomAttribute<PlugInAttribute>(type);

            if (uiAttribute != null || plugInAttribute != null)
                ExtractInformation(type, uiAttribute, plugInAttribute);

        }

        public static T GetCustomAttribute<T>(Type type) where T : Attribute
        {
            // Returns null when the attribute is absent, which the constructor relies on; more
            // than one matching attribute makes the call throw AmbiguousMatchException.
            return (T) Attribute.GetCustomAttribute(type, typeof(T));
        }

        private void ExtractInformation(Type type, CareSuiteUIAttribute uiAttribute, PlugInAttribute plugInAttribute)
        {
            // rm is null exactly when uiAttribute is null; both resource lookups return early in
            // that case, so rm is never dereferenced while null.
            ResourceManager rm = (uiAttribute != null) ? new ResourceManager(uiAttribute.ResourceRoot, type.Assembly) : null;

            string plugInName = GetPlugInName(rm, type, uiAttribute, plugInAttribute);

            Icon plugInIcon = GetPlugInIcon(rm, type, uiAttribute, plugInAttribute);

            m_PlugInInfo = new PlugInInfo(plugInName, plugInIcon);
        }

        private Icon GetPlugInIcon(ResourceManager resourceManager, Type type, CareSuiteUIAttribute uiAttribute, PlugInAttribute plugInAttribute)
        {
            Icon plugInIcon = GetPlugInIconFromResources(resourceManager, uiAttribute);

            // The icon from the UI attribute's resources wins; the embedded manifest resource
            // named by PlugInAttribute is only the fallback.
            if (plugInIcon == null && plugInAttribute != null && !string.IsNullOrEmpty(plugInAttribute.IconResourceName))
            {
                // The namespace-qualified name is tried first, then the bare name; for namespace
                // "A.B" and icon "p.ico" the lookups are "A.B.p.ico", then "p.ico".
                string resourceName = type.Namespace + "." + plugInAttribute.IconResourceName;
                Stream iconStream = type.Assembly.GetManifestResourceStream(resourceName);
                
                if (iconStream == null)
                {
                    iconStream = type.Assembly.GetManifestResourceStream(plugInAttribute.IconResourceName);
                }

                if(iconStream != null)
                {
                    // The stream is disposed once the Icon has been built from it.
                    using (iconStream)
                    {
                        plugInIcon = new Icon(iconStream);
                    }
                }

            }

            return plugInIcon;
        }

        private string GetPlugInName(ResourceManager resourceManager, Type type, CareSuiteUIAttribute uiAttribute, PlugInAttribute plugInAttribute)
        {
            string plugInName = GetPlugInNameFromResources(resourceManager, uiAttribute);

            if (string.IsNullOrEmpty(plugInName))
            {
                // The fallback also covers a resource string that is empty. PlugInAttribute.Name
                // is used even if it is empty, and the type's full name is used only when there is
                // no PlugInAttribute.
                plugInName = (plugInAttribute != null)? plugInAttribute.Name : type.ToString();
            }

            return plugInName;
        }

        private string GetPlugInNameFromResources(ResourceManager resourceManager, CareSuiteUIAttribute attribute)
        {
            if (attribute == null || attribute.NameResourceName == null)
                return null;
                
            // The as-cast turns a resource of another type into null, which sends GetPlugInName to
            // its fallback.
            return resourceManager.GetObject(attribute.NameResourceName) as string;
        }

        private Icon GetPlugInIconFromResources(ResourceManager resourceManager, CareSuiteUIAttribute attribute)
        {
        	if (attribute == null || attribute.IconResourceName == null)
                return null;
            
            // A resource that is not an Icon yields null here, letting GetPlugInIcon try the
            // manifest resource.
            return resourceManager.GetObject(attribute.IconResourceName) as Icon;
        }

        public IPlugInInfo GetPlugInInfo()
        {
            return m_PlugInInfo;
        }

        private class PlugInInfo : IPlugInInfo
        {
            private string m_Name;
            private Icon m_Icon;

            internal PlugInInfo(string name, Icon icon)
            {
                m_Name = name;
                m_Icon = icon;
            }

            #region IPlugInInfo Members

            public string PlugInName
            {
                get { return m_Name; }
            }

            public Icon PlugInIcon
            {
                get { return m_Icon; }
            }

            #endregion
        }
    }
}
