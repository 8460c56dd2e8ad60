using System;
using System.Xml;

namespace Nokia.CareSuite.Framework.Preferences
{
    internal static class PreferenceCreator
    {
        internal static Preference CreatePreference(XmlNode sourcePreference)
        {
            try
            {
                Preference targetPreference = new Preference();

                targetPreference.Name = GetName(sourcePreference);
                targetPreference.Category = GetCategory(sourcePreference);
                targetPreference.AccessLevel = GetAccessLevel(sourcePreference);
                targetPreference.Version = GetVersion(sourcePreference);
                targetPreference.DefaultValue = GetValue(sourcePreference);
                targetPreference.Value = targetPreference.DefaultValue;

                CreateChildPreferences(ref targetPreference, sourcePreference);

                return targetPreference;
            }
            catch (PreferenceCreationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PreferenceCreationException(sourcePreference, ex);
            }
        }

        internal static void SetPreferenceCommonData(ref Preference targetPreference, XmlNode sourcePreference)
        {
            targetPreference.Name = GetName(sourcePreference);
            targetPreference.Category = GetCategory(sourcePreference);
        }

        #region private methods

        private static void CreateChildPreferences(ref Preference targetPreference, XmlNode sourcePreference)
        {
            Type valueType;

            foreach (XmlNode childNode in sourcePreference.SelectNodes("ChildPreferences/Preference"))
            {
                if (childNode.Name != "Preference") continue;

                valueType = GetPreferenceValueType(childNode);

                if (valueType == typeof(string))
                {
                    targetPreference.AddChild(CreatePreference<string>(childNode, targetPreference));
                }
                else if (valueType == typeof(int))
                {
                    targetPreference.AddChild(CreatePreference<int>(childNode, targetPreference));
                }
                else if (valueType == typeof(bool))
                {
                    targetPreference.AddChild(CreatePreference<bool>(childNode, targetPreference));
                }
                else
                {
                    targetPreference.AddChild(CreatePreference(childNode, targetPreference));
                }
            }
        }

        private static Preference CreatePreference(XmlNode sourcePreference, Preference parent)
        {
            try
            {
                Preference targetPreference = new Preference();

                targetPreference.Parent = parent;

                SetPreferenceCommonData(ref targetPreference, sourcePreference);

                targetPreference.DefaultValue = GetValue(sourcePreference);
                targetPreference.Value = targetPreference.DefaultValue;

                CreateChildPreferences(ref targetPreference, sourcePreference);

                return targetPreference;
            }
            catch (PreferenceCreationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PreferenceCreationException(sourcePreference, ex);
            }
        }

        private static Preference<T> CreatePreference<T>(XmlNode sourcePreference, Preference parent)
        {
            try
            {
                Preference targetPreference = new Preference<T>();

                targetPreference.Parent = parent;

                SetPreferenceCommonData(ref targetPreference, sourcePreference);

                targetPreference.DefaultValue = GetValue<T>(sourcePreference);
                targetPreference.Value = targetPreference.DefaultValue;

                CreateChildPreferences(ref targetPreference, sourcePreference);

                return targetPreference as Preference<T>;
            }
            catch (PreferenceCreationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new PreferenceCreationException(sourcePreference, ex);
            }
        }

        private static UserAccessLevel GetAccessLevel(XmlNode sourcePreference)
        {
            UserAccessLevel accessLevel = UserAccessLevel.User;
            XmlNode customAccessLevelNode = sourcePreference.Attributes.GetNamedItem("AccessLevel");

            if (customAccessLevelNode != null && customAccessLevelNode.Value != null)
            {
                accessLevel = (UserAccessLevel)Enum.Parse(typeof(UserAccessLevel), customAccessLevelNode.Value);
            }
            else if (sourcePreference.ParentNode != null && sourcePreference.ParentNode.ParentNode != null)
            {
                // Go up two levels, since the level above is 'ChildPreferences' node.
                GetAccessLevel(sourcePreference.ParentNode.ParentNode);
            }

            return accessLevel;
        }

        private static string GetCategory(XmlNode sourcePreference)
        {
            XmlNode nameNode = sourcePreference.Attributes.GetNamedItem("Category");

            if (nameNode != null)
            {
                return nameNode.InnerXml;
            }

            return null;
        }

        private static string GetName(XmlNode sourcePreference)
        {
            XmlNode nameNode = sourcePreference.Attributes.GetNamedItem("Name");

            if (nameNode != null)
            {
                return nameNode.InnerXml;
            }

            return null;
        }

        private static Type GetPreferenceValueType(XmlNode sourcePreference)
        {
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
            namespaceManager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            namespaceManager.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");

            XmlNode valueNode = sourcePreference.SelectSingleNode("Value/@xsi:type", namespaceManager);

            if (valueNode != null && !string.IsNullOrEmpty(valueNode.Value))
            {
                string xsiType = valueNode.Value.Substring(valueNode.Value.IndexOf(":") + 1);

                switch (xsiType)
                {
                    case "string":
                        return typeof(string);
                    case "int":
                        return typeof(int);
                    case "bool":
                        return typeof(bool);
                    default:
                        return typeof(object);
                }
            }
            return typeof(object);
        }

        private static object GetValue(XmlNode sourcePreference)
        {
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
            namespaceManager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            namespaceManager.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");

            XmlNode valueNode = sourcePreference.SelectSingleNode("Value", namespaceManager);

            if (valueNode != null && valueNode.InnerXml != null)
            {
                return valueNode.InnerXml;
            }

            return null;
        }

        private static T GetValue<T>(XmlNode sourcePreference)
        {
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
            namespaceManager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            namespaceManager.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");

            XmlNode valueNode = sourcePreference.SelectSingleNode("Value", namespaceManager);

            if (valueNode != null && valueNode.InnerXml != null)
            {
                return (T)Convert.ChangeType(valueNode.InnerText, typeof(T));
            }

            return default(T);
        }

        private static string GetVersion(XmlNode sourcePreference)
        {
            XmlNode customAccessLevelNode = sourcePreference.Attributes.GetNamedItem("Version");

            if (customAccessLevelNode != null && customAccessLevelNode.Value != null)
            {
                return customAccessLevelNode.Value;
            }

            return "0.0";
        }

        #endregion private methods
    }
}
