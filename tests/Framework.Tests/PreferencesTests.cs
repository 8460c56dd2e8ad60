using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using Nokia.CareSuite.Framework.Preferences;
using Xunit;

namespace Framework.Tests
{
    public class PreferencesTests : IDisposable
    {
        private readonly string userFile = Path.Combine(Path.GetTempPath(), "PreferencesTests_" + Guid.NewGuid().ToString("N") + ".xml");

        private static XmlDocument CreatePreferences(string version, string proxy)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(
                "<Preference Name=\"Application\" AccessLevel=\"User\" Version=\"" + version + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                "<ChildPreferences><Preference Name=\"Proxy\"><Value xsi:type=\"xsd:string\">" + proxy + "</Value></Preference></ChildPreferences>" +
                "</Preference>");
            return document;
        }

        private ComponentPreferencesManager LoadWithUserFile(string userVersion)
        {
            CreatePreferences(userVersion, "user.example").Save(userFile);
            ComponentPreferencesManager manager = new ComponentPreferencesManager(
                "Test", new FileLocationPolicy(userFile), new ReadOnlyCollection<XmlDocument>(new[] { CreatePreferences("1.0", "default.example") }));
            manager.LoadPreferences();
            return manager;
        }

        public void Dispose()
        {
            File.Delete(userFile);
        }

        [Fact]
        public void UserValueReplacesDefaultWhenMajorVersionMatches()
        {
            Assert.Equal("user.example", LoadWithUserFile("1.5").GetPreference<string>("Proxy").Value);
        }

        [Fact]
        public void DefaultStaysWhenUserFileHasAnotherMajorVersion()
        {
            Assert.Equal("default.example", LoadWithUserFile("2.0").GetPreference<string>("Proxy").Value);
        }

        [Fact]
        public void StringPreferenceCommittedAsNullCanBeEditedAgainAsString()
        {
            ComponentPreferencesManager manager = LoadWithUserFile("1.5");
            Preference<string> proxy = manager.GetPreference<string>("Proxy");
            PreferenceEditObject<string> edit = manager.RequestPreferenceForEditing(proxy);
            edit.Preference.Value = null;
            edit.Commit();

            PreferenceEditObject<string> again = manager.RequestPreferenceForEditing(proxy);

            Assert.Null(again.Preference.Value);
        }

        [Fact]
        public void CommittingAnEqualValueReportsNoChange()
        {
            ComponentPreferencesManager manager = LoadWithUserFile("1.5");
            int changes = 0;
            manager.PreferenceChanged += (sender, e) => changes++;
            PreferenceEditObject<string> edit = manager.RequestPreferenceForEditing(manager.GetPreference<string>("Proxy"));
            edit.Preference.Value = new string("user.example".ToCharArray());
            edit.Commit();

            Assert.Equal(0, changes);
        }

        private sealed class FileLocationPolicy : IPreferencesLocationPolicy
        {
            private readonly string userFile;

            public FileLocationPolicy(string userFile)
            {
                this.userFile = userFile;
            }

            public string GetAdminPreferencesFileLocation() { return null; }

            public string GetAdminPreferencesFileLocation(string preferencesOwner) { return null; }

            public string GetUserPreferencesFileLocation() { return userFile; }

            public string GetUserPreferencesFileLocation(string preferencesOwner) { return userFile; }
        }
    }
}
