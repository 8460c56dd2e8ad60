using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml;
using Nokia.CareSuite.Framework.Preferences;

namespace Nokia.CareSuite.Framework.Preferences
{
    internal static class PreferencesWriter
    {
        private static IdentityReference EveryoneGroup
        {
            get
            {
                var world = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                return world.Translate(typeof (NTAccount)) as NTAccount;
            }
        }

        /// <summary>
        /// Saves preferences to given location.
        /// </summary>
        /// <param name="preferences"></param>
        /// <param name="preferencesLocation"></param>
        public static void SavePreferences(Preference preferences, string preferencesLocation)
        {
            if (string.IsNullOrEmpty(preferencesLocation))
            {
                throw new ArgumentNullException("preferencesLocation", "The preferencesLocation cannot be null or empty.");
            }

            if (preferences == null)
            {
                return;
            }

            //Write to the xml document.
            var doc = CreatePreferencesDocument(preferences);

            string directory = Path.GetDirectoryName(preferencesLocation);

            Directory.CreateDirectory(directory);

            DirectorySecurity directorySecurity = Directory.GetAccessControl(directory);
            directorySecurity.AddAccessRule(new FileSystemAccessRule(EveryoneGroup, FileSystemRights.FullControl, AccessControlType.Allow));
            Directory.SetAccessControl(directory, directorySecurity);

            doc.Save(preferencesLocation);

            FileSecurity fileSecurity = File.GetAccessControl(preferencesLocation);
            fileSecurity.AddAccessRule(new FileSystemAccessRule(EveryoneGroup, FileSystemRights.FullControl, AccessControlType.Allow));
            File.SetAccessControl(preferencesLocation, fileSecurity);
        }

        private static XmlNode CreateChildPreferencesNode(XmlDocument preferencesDocument, System.Collections.Generic.IEnumerable<Preference> childPreferences)
        {
            XmlNode childPreferencesNode = preferencesDocument.CreateElement("ChildPreferences");

            foreach (var child in childPreferences)
            {
                XmlNode prefNode = preferencesDocument.CreateElement(child.Name);
                childPreferencesNode.AppendChild(CreatePreferenceNode(preferencesDocument, child));
            }

            return childPreferencesNode;
        }

        private static XmlNode CreatePreferenceNode(XmlDocument preferencesDocument, Preference preference)
        {
            XmlNode prefNode = preferencesDocument.CreateElement("Preference");

            //Need to add attributes before appending node to document for add to work.
            XmlAttribute nameAtt = preferencesDocument.CreateAttribute("Name");
            nameAtt.Value = preference.Name;
            prefNode.Attributes.Append(nameAtt);

            XmlAttribute catAtt = preferencesDocument.CreateAttribute("Category");
            catAtt.Value = preference.Category;
            prefNode.Attributes.Append(catAtt);

            if (preference.Value != null)
            {
                XmlNode valueNode = preferencesDocument.CreateElement("Value");
                valueNode.InnerText = Convert.ToString(preference.Value);

                XmlAttribute typeAtt = preferencesDocument.CreateAttribute("xsi", "type", "http://www.w3.org/2001/XMLSchema-instance");
                string xsiType = GetXsiType(preference.Type);
                if (xsiType != null)
                {
                    typeAtt.Value = xsiType;
                    valueNode.Attributes.Append(typeAtt);
                }

                prefNode.AppendChild(valueNode);
            }

            //Xml node for the child preferneces.
            XmlNode childPreferencesNode = CreateChildPreferencesNode(preferencesDocument, preference.ChildPreferences);
            prefNode.AppendChild(childPreferencesNode);

            return prefNode;
        }

        private static XmlDocument CreatePreferencesDocument(Preference preference)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode declaration = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDoc.AppendChild(declaration);

            XmlNode prefElement = xmlDoc.CreateElement("Preference");

            XmlAttribute nameAtt = xmlDoc.CreateAttribute("Name");
            nameAtt.Value = preference.FullName;
            prefElement.Attributes.Append(nameAtt);

            XmlAttribute userGroupAtt = xmlDoc.CreateAttribute("AccessLevel");
            userGroupAtt.Value = preference.AccessLevel.ToString();
            prefElement.Attributes.Append(userGroupAtt);

            XmlAttribute versionAtt = xmlDoc.CreateAttribute("Version");
            versionAtt.Value = preference.Version;
            prefElement.Attributes.Append(versionAtt);

            XmlAttribute xsiAtt = xmlDoc.CreateAttribute("xmlns", "xsi", "http://www.w3.org/2000/xmlns/");
            xsiAtt.Value = "http://www.w3.org/2001/XMLSchema-instance";
            prefElement.Attributes.Append(xsiAtt);

            XmlAttribute xsdAtt = xmlDoc.CreateAttribute("xmlns", "xsd", "http://www.w3.org/2000/xmlns/");
            xsdAtt.Value = "http://www.w3.org/2001/XMLSchema";
            prefElement.Attributes.Append(xsdAtt);

            xmlDoc.AppendChild(prefElement);

            //Add ChildPreferences XML Element
            XmlNode childPrefElement = xmlDoc.CreateElement("ChildPreferences");
            prefElement.AppendChild(childPrefElement);

            XmlNode childPrefNode;
            foreach (Preference p in preference.ChildPreferences)
            {
                childPrefNode = CreatePreferenceNode(xmlDoc, p);
                childPrefElement.AppendChild(childPrefNode);
            }
            return xmlDoc;
        }

        private static string GetXsiType(Type type)
        {
            if (type == typeof(string))
            {
                return "string";
            }

            if (type == typeof(int))
            {
                return "int";
            }

            if (type == typeof(bool))
            {
                return "bool";
            }

            throw new ArgumentException(string.Format(Nokia.CareSuite.Framework.Properties.Resources.ArgumentException_GetXsiType, type), "type");
        }
    }
}
