/*
 * Holds the state of one asynchronous search for the latest installation packet of an application.
 * The application id and the current version are fixed when the object is built. The packet found
 * and the version comparison result start as defaults and are filled in later, through internal
 * setters, by code in the same assembly.
 */
using System;
using Nokia.Enterprise.Repository;

namespace Nokia.Enterprise.Repository.InstallationPackets
{
    class FindLatestPacketState : RepositoryState
    {
        private int applicationId;
        private string currentVersion;
        private InstallationPacket installationPacketFound;
        private Nokia.Enterprise.VersionComparisonResult versionComparisonResult;

        public FindLatestPacketState(
            InstallationPacketRepository repository, 
            int applicationId, 
            string currentVersion, 
            AsyncCallback userCallback, 
            object userStateObject
            )
            : base(repository, userCallback, userStateObject)
        {
            this.applicationId = applicationId;
            this.currentVersion = currentVersion;
            // These are the values a reader sees if nothing has set the results yet: no packet
            // (null) and BothAreSame.
            this.installationPacketFound = null;
            this.versionComparisonResult = Nokia.Enterprise.VersionComparisonResult.BothAreSame;
        }

        public int ApplicationId
        {
            get { return applicationId; }
        }

        public string CurrentVersion
        {
            get { return currentVersion; }
        }

        public InstallationPacket InstallationPacketFound
        {
            get { return installationPacketFound; }
            internal set { installationPacketFound = value; }
        }

        public Nokia.Enterprise.VersionComparisonResult VersionComparisonResult
        {
            get { return versionComparisonResult; }
            internal set { versionComparisonResult = value; }
        }
    }
}
