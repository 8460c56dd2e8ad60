/*
 * Reads and writes named preference values and lists in an XML document obtained from a stream
 * helper. Each value is converted to and from text through its type's TypeConverter, using the
 * invariant culture. Every call reloads the whole document and finds the entry with the same
 * Preference[@Name] XPath. Writes then save the whole document back and call the change delegate.
 * When the file cannot be loaded, the policy delegates decide whether to throw, fall back to the
 * default document or start a fresh document. Defaults are consulted only when the instance was
 * built with a default document.
 */
namespace Nokia.CareSuite.Preferences
{
    using System;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using Nokia.CareSuite.Preferences.FileSystem;

    /// <summary>
    /// Allows to read and write user preferences.
    /// </summary>
    internal sealed class PreferencesAccessor :
        IPreferencesAccessor
    {
        /// <summary>
        /// Supplies a new reader or writer for the preferences file on each call, plus the file
        /// name used for a freshly created root.
        /// </summary>
        private readonly IStreamHelper streamHelper;
        /// <summary>
        /// Fallback document for ReadDefault, ReadDefaultMany and the misses in GetValue and
        /// GetValues; null when the four-argument constructor is used.
        /// </summary>
        private readonly XmlDocument defaultPreferences;

        /// <summary>
        /// The policy is asked for only after a load fails, so it can change between calls without
        /// rebuilding the accessor.
        /// </summary>
        private readonly ReadPolicyProvider readPolicyProvider;
        private readonly WritePolicyProvider writePolicyProvider;
        /// <summary>
        /// Invoked once after each write that actually saved the file; never invoked when the
        /// stored text already matched.
        /// </summary>
        private readonly PreferenceChangedDelegate preferencesChangedDelegate;
        /// <summary>
        /// True only for the constructor that takes a default document. When false, a name missing
        /// from the user file throws instead of falling back.
        /// </summary>
        private readonly bool supportDefaultPreferences;

        internal delegate ReadErrorPolicy ReadPolicyProvider();
        internal delegate WriteErrorPolicy WritePolicyProvider();
        internal delegate void PreferenceChangedDelegate(PreferenceChangedEventArgs eventArgs);

        /// <summary>
        /// The default document is stored as given. If it is null, defaults still count as
        /// supported, so a later fallback throws "Default preferences not found or not supported."
        /// </summary>
        internal PreferencesAccessor(IStreamHelper streamHelper, XmlDocument defaultPreferences, ReadPolicyProvider readPolicyProvider, WritePolicyProvider writePolicyProvider, PreferenceChangedDelegate preferenceChangedDelegate)
        {
            this.streamHelper = streamHelper;
            this.defaultPreferences = defaultPreferences;
            this.readPolicyProvider = readPolicyProvider;
            this.writePolicyProvider = writePolicyProvider;
            preferencesChangedDelegate = preferenceChangedDelegate;
            this.supportDefaultPreferences = true;
        }
        /// <summary>
        /// Without a default document, ReadDefault and ReadDefaultMany throw at once, and any name
        /// absent from the user file throws.
        /// </summary>
        internal PreferencesAccessor(IStreamHelper streamHelper, ReadPolicyProvider readPolicyProvider, WritePolicyProvider writePolicyProvider, PreferenceChangedDelegate preferenceChangedDelegate)
        {
            this.streamHelper = streamHelper;
            defaultPreferences = null;
            this.readPolicyProvider = readPolicyProvider;
            this.writePolicyProvider = writePolicyProvider;
            preferencesChangedDelegate = preferenceChangedDelegate;
            supportDefaultPreferences = false;
        }

        /// <summary>
        /// Reads preference with a specified name.
        /// </summary>
        /// <typeparam name="T">Type of preference value.</typeparam>
        /// <param name="name">Preference name.</param>
        /// <returns>Preference value of type T.</returns>
        T IPreferencesAccessor.Read<T>(string name)
        {
            // A new document per call means each read sees the file as it is now; a null
            // XmlResolver keeps Load from resolving external resources.
            XmlDocument preferences = new XmlDocument();
            preferences.XmlResolver = null;
            TextReader reader = null;

            try
            {
                // Opening the reader sits inside the try, so a failure to open the file goes
                // through the read policy just like malformed XML.
                reader = streamHelper.GetTextReader();
                preferences.Load(reader);
            }
            catch (Exception exception)
            {
                // For a policy other than the two cases below, control continues to GetValue with
                // whatever the document holds after the failed load. An empty document matches no
                // node, so the lookup moves on to the defaults.
                switch (readPolicyProvider())
                {
                    case ReadErrorPolicy.ThrowException:
                        throw new InvalidOperationException("Cannot read preference file.", exception);
                    case ReadErrorPolicy.ReadDefault:
                        // Returns straight from the catch block; the finally block still closes
                        // the reader.
                        return ReadDefault<T>(name);
                }
            }
            finally
            {
                // Closing in finally rather than with using lets the catch block return a default
                // while the reader is still released.
                if (reader != null) { reader.Close(); }
            }

            return GetValue<T>(preferences, name);
        }

        /// <summary>
        /// Reads preference from default preferences list ("default.preferences.xml" file)
        /// </summary>
        /// <typeparam name="T">Type of preference value.</typeparam>
        /// <param name="name">Preference name.</param>
        /// <returns>Preference value of type T.</returns>
        public T ReadDefault<T>(string name)
        {
            if (defaultPreferences == null) { throw new ArgumentNullException("name", "Default preferences file not found in project resources."); }

            TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(T));

            // normalize-space trims and collapses whitespace in the requested name only. So "
            // Theme " finds a Preference whose Name attribute is exactly "Theme", and the first
            // match in document order is used.
            string xPath = string.Format("descendant::Preference[@Name=normalize-space('{0}')]", name);
            XmlNode node = defaultPreferences.SelectSingleNode(xPath);
            if (node != null)
            {
                // Text is parsed with the invariant culture: for a double preference, "1.5"
                // becomes 1.5 whatever the current culture is.
                return (T)typeConverter.ConvertFromInvariantString(node.InnerText);
            }
            else
            {
                throw new ArgumentNullException("name", "Preference value not found.");
            }
        }

        /// <summary>
        /// Reads preferences list values.
        /// </summary>
        /// <typeparam name="T">Type of list items.</typeparam>
        /// <param name="name">Preferences list name.</param>
        /// <returns>List of preferences of type T.</returns>
        ReadOnlyCollection<T> IPreferencesAccessor.ReadMany<T>(string name)
        {
            XmlDocument preferences = new XmlDocument();
            preferences.XmlResolver = null;
            TextReader reader = null;

            try
            {
                reader = streamHelper.GetTextReader();
                preferences.Load(reader);
            }
            catch (Exception exception)
            {
                // Same error handling as the single-value read, except that the fallback returns
                // the default list.
                switch (readPolicyProvider())
                {
                    case ReadErrorPolicy.ThrowException:
                        throw new InvalidOperationException("Cannot read preference file.", exception);
                    case ReadErrorPolicy.ReadDefault:
                        return ReadDefaultMany<T>(name);
                }
            }
            finally
            {
                if (reader != null) { reader.Close(); }
            }

            return GetValues<T>(preferences, name);
        }

        /// <summary>
        /// Reads default preferences list values.
        /// </summary>
        /// <typeparam name="T">Type of list items.</typeparam>
        /// <param name="name">Preferences list name.</param>
        /// <returns>List of preferences of type T.</returns>
        public ReadOnlyCollection<T> ReadDefaultMany<T>(string name)
        {
            if (defaultPreferences == null) { throw new ArgumentNullException("name", "Default preferences file not found in project resources."); }

            TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(T));

            string xPath = string.Format("descendant::Preference[@Name=normalize-space('{0}')]", name);
            XmlNode preferencesNode = defaultPreferences.SelectSingleNode(xPath);
            if (preferencesNode != null)
            {
                List<T> preferencesList = new List<T>();
                // Each child node of the Preference element becomes one item, in document order
                // and whatever its element name. A Preference with no children gives an empty
                // list.
                foreach (XmlNode node in preferencesNode.ChildNodes)
                {
                    preferencesList.Add((T)typeConverter.ConvertFromInvariantString(node.InnerText));
                }

                return preferencesList.AsReadOnly();
            }
            else
            {
                throw new ArgumentNullException("name", "Preference value not found.");
            }
        }

        /// <summary>
        /// Writes preference to the user preferences file.
        /// </summary>
        /// <typeparam name="T">Type of preference value.</typeparam>
        /// <param name="name">Preference name.</param>
        /// <param name="value">Preference value.</param>
        void IPreferencesAccessor.Write<T>(string name, T value)
        {
            // The current file is loaded first so the write changes one entry and keeps every
            // other preference.
            XmlDocument preferences = new XmlDocument();
            preferences.XmlResolver = null;

            // GetTextReader is outside the try, so an exception from opening the reader propagates
            // regardless of the write policy. Only a Load failure consults the policy.
            using (TextReader reader = streamHelper.GetTextReader())
            {
                try
                {
                    preferences.Load(reader);
                }
                catch (Exception exception)
                {
                    // CreateNewFile replaces the unreadable content with an empty root, so the old
                    // entries are gone once the document is saved.
                    switch (writePolicyProvider())
                    {
                        case WriteErrorPolicy.ThrowException:
                            throw new InvalidOperationException("Cannot write preferences. Invalid file.", exception);

                        case WriteErrorPolicy.CreateNewFile:
                            // The root is named after the file without its last extension; for
                            // example, "user.preferences.xml" gives Name="user.preferences".
                            preferences.InnerXml = string.Format("<?xml version='1.0' encoding='utf-8' ?><Preferences Name='{0}'></Preferences>", Path.GetFileNameWithoutExtension(streamHelper.FileName));
                            break;
                    }
                }
            }

            XmlNode preferenceNode = preferences.SelectSingleNode(string.Format("descendant::Preference[@Name=normalize-space('{0}')]", name));
            if (preferenceNode == null)
            {
                XmlAttribute nameAttribute = preferences.CreateAttribute("Name");
                nameAttribute.Value = name;
                // A new element gets the raw name, not the normalized one, as its Name attribute
                // and is appended as the last child of the root.
                preferenceNode = preferences.CreateNode(XmlNodeType.Element, "Preference", null);
                preferenceNode.Attributes.Append(nameAttribute);
                preferences.DocumentElement.AppendChild(preferenceNode);
            }
            else
            {
                // If the stored text equals the invariant-culture text of the new value, both the
                // save and the notification are skipped; for example, stored "3" with value 3
                // returns here.
                if (preferenceNode.InnerText == string.Format(CultureInfo.InvariantCulture, "{0}", value)) { return; }
            }

            preferenceNode.InnerText = string.Format(CultureInfo.InvariantCulture, "{0}", value);

            // The writer is requested only after the reader's using block has disposed it, so the
            // file is no longer being read while it is rewritten.
            using (TextWriter writer = streamHelper.GetTextWriter())
            {
                preferences.Save(writer);
            }

            // The notification comes after the save, so a listener that reads the name gets the
            // new value.
            preferencesChangedDelegate(new PreferenceChangedEventArgs(name));
        }

        /// <summary>
        /// Writes preferences list to the user preferences file.
        /// </summary>
        /// <typeparam name="T">Type of preferences list items.</typeparam>
        /// <param name="name">Preferences list name.</param>
        /// <param name="valuesList">Preferences list.</param>
        void IPreferencesAccessor.WriteMany<T>(string name, IEnumerable<T> valuesList)
        {
            XmlDocument preferences = new XmlDocument();
            preferences.XmlResolver = null;

            using (TextReader reader = streamHelper.GetTextReader())
            {
                try
                {
                    preferences.Load(reader);
                }
                catch (Exception exception)
                {
                    switch (writePolicyProvider())
                    {
                        case WriteErrorPolicy.ThrowException:
                            throw new InvalidOperationException("Cannot write preferences. Invalid file.", exception);

                        case WriteErrorPolicy.CreateNewFile:
                            preferences.InnerXml = string.Format("<?xml version='1.0' encoding='utf-8' ?><Preferences Name='{0}'></Preferences>", Path.GetFileNameWithoutExtension(streamHelper.FileName));
                            break;
                    }
                }
            }

            XmlNode preferenceNode = preferences.SelectSingleNode(string.Format("descendant::Preference[@Name=normalize-space('{0}')]", name));
            if (preferenceNode == null)
            {
                XmlAttribute nameAttribute = preferences.CreateAttribute("Name");
                nameAttribute.Value = name;
                preferenceNode = preferences.CreateNode(XmlNodeType.Element, "Preference", null);
                preferenceNode.Attributes.Append(nameAttribute);
                preferences.DocumentElement.AppendChild(preferenceNode);
            }
            else
            {
                // skip identical values
                List<T> newValuesList = new List<T>(valuesList);
                // The list is left as it is only when the counts match and each child's text
                // equals the invariant text of the item at the same position. For example, stored
                // [1,2] and new [2,1] differ at index 0 and are rewritten.
                if (newValuesList.Count == preferenceNode.ChildNodes.Count)
                {
                    bool notFound = false;
                    for (int i=0; i<newValuesList.Count; i++)
                    {
                        if(preferenceNode.ChildNodes[i].InnerText != string.Format(CultureInfo.InvariantCulture, "{0}", newValuesList[i]))
                        {
                            notFound = true;
                            break;
                        }
                    }

                    if (!notFound)
                    {
                        return;
                    }
                }

                // RemoveAll drops attributes as well as children, so the Name attribute is added
                // back before the items are rebuilt.
                preferenceNode.RemoveAll();
                XmlAttribute nameAttribute = preferences.CreateAttribute("Name");
                nameAttribute.Value = name;
                preferenceNode.Attributes.Append(nameAttribute);
            }

            // Each value becomes an Item element in input order; an empty sequence leaves an empty
            // Preference element.
            foreach (T value in valuesList)
            {
                XmlNode valueNode = preferences.CreateNode(XmlNodeType.Element, "Item", null);
                valueNode.InnerText = string.Format(CultureInfo.InvariantCulture, "{0}", value);
                preferenceNode.AppendChild(valueNode);
            }

            using (TextWriter writer = streamHelper.GetTextWriter())
            {
                preferences.Save(writer);
            }

            preferencesChangedDelegate(new PreferenceChangedEventArgs(name));
        }

        /// <summary>
        /// Looks the name up in the loaded user document first. When defaults are supported, it
        /// then tries the default document with the same XPath. A name found in neither throws
        /// ArgumentNullException.
        /// </summary>
        private T GetValue<T>(XmlDocument preferences, string name)
        {
            TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(T));

            string xPath = string.Format("descendant::Preference[@Name=normalize-space('{0}')]", name);
            XmlNode preferenceNode = preferences.SelectSingleNode(xPath);
            if (preferenceNode != null)
            {
                return (T)typeConverter.ConvertFromInvariantString(preferenceNode.InnerText);
            }
            else
            {
                if (supportDefaultPreferences)
                {
                    if (defaultPreferences == null) { throw new ArgumentNullException("name", "Default preferences not found or not supported."); }

                    XmlNode defaultPreferenceNode = defaultPreferences.SelectSingleNode(xPath);
                    if (defaultPreferenceNode != null)
                    {
                        return (T)typeConverter.ConvertFromInvariantString(defaultPreferenceNode.InnerText);
                    }
                    else
                    {
                        throw new ArgumentNullException("name", "Preference value not found.");
                    }
                }
                else
                {
                    throw new ArgumentNullException("name", "Preference value not found.");
                }
            }
        }
        /// <summary>
        /// List counterpart of GetValue: a user-file entry wins over the default even when it has
        /// no items, because an empty element still counts as found.
        /// </summary>
        private ReadOnlyCollection<T> GetValues<T>(XmlDocument preferences, string name)
        {
            TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(T));

            string xPath = string.Format("descendant::Preference[@Name=normalize-space('{0}')]", name);
            XmlNode preferenceNode = preferences.SelectSingleNode(xPath);
            List<T> readOnlyCollection = new List<T>();
            if (preferenceNode != null)
            {
                foreach (XmlNode node in preferenceNode.ChildNodes)
                {
                    readOnlyCollection.Add((T)typeConverter.ConvertFromInvariantString(node.InnerText));
                }

                return readOnlyCollection.AsReadOnly();
            }
            else
            {
                if (supportDefaultPreferences)
                {
                    if (defaultPreferences == null) { throw new ArgumentNullException("name", "Default preferences not found or not supported."); }

                    XmlNode defaultPreferenceNode = defaultPreferences.SelectSingleNode(xPath);
                    if (defaultPreferenceNode != null)
                    {
                        foreach (XmlNode node in defaultPreferenceNode.ChildNodes)
                        {
                            readOnlyCollection.Add((T)typeConverter.ConvertFromInvariantString(node.InnerText));
                        }

                        return readOnlyCollection.AsReadOnly();
                    }
                    else
                    {
                        throw new ArgumentNullException("name", "Preference value not found.");
                    }
                }
                else
                {
                    throw new ArgumentNullException("name", "Preference value not found.");
                }
            }
        }
    }
}
