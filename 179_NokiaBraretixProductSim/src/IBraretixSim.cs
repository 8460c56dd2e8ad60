namespace Nokia.Braretix.Product.Sim
{
    using System;

    /// <summary>
    /// Interface for braretix sim service.
    /// </summary>
    public interface IBraretixSim : IInitializable, IReleasable
    {
        /// <summary>
        /// Configures the timeout in milliseconds
        /// which is the maximum time between 
        /// request and response until the timeout.
        /// This is depricated and ResponseTimeout method 
        /// shall be used in the future.
        /// </summary>
        long ConfigureTimeout { get; set; }
        /// <summary>
        /// Gets or sets the response timeout.
        /// </summary>
        /// <value>
        /// The response timeout.
        /// </value>
        TimeSpan ResponseTimeout { get; set; }
        /// <summary>
        /// Gets the duel sim status.
        /// </summary>
        /// <param name="Slot">The slot.</param>
        /// <param name="IfType">Type of the if.</param>
        /// <returns>Duel sim status</returns>
        int GetDualSimStatus(int Slot, int IfType);

        /// <summary>
        /// Determines whether the sim is inserted or not.
        /// </summary>
        /// <param name="Slot">The slot.</param>
        /// <param name="IfType">Type of the if.</param>
        /// <returns><c>true</c> if sim is inserted. Otherwise returns <c>false</c></returns>
        bool IsSimInserted(int Slot, int IfType);

        /// <summary>
        /// Sims the NFC test.
        /// </summary>
        /// <returns>True is test passed. False if test failed.</returns>
        bool SimNfcTest();

        /// <summary>
        /// Nfcs the firmware upgrade.
        /// </summary>
        /// <returns>0 = Success, 255 = Not implemented</returns>
        int NfcFirmwareUpgrade();

        /// <summary>
        /// Nfcs the antenna test.
        /// </summary>
        /// <param name="antennaConfData">The antenna configure data.</param>
        /// <returns>NfcAntennaTestData class instance containing test data.</returns>
        NfcAntennaTestData NfcAntennaTest(string antennaConfData);

        /// <summary>
        /// TSs the sim is inserted.
        /// </summary>
        /// <param name="Slot">The slot.</param>
        /// <returns>True if sim is inserted in given <paramref name="Slot"/>. Otherwise return false.</returns>
        bool TsSimIsInserted(int Slot);

        /// <summary>
        /// TSs the sim get status.
        /// </summary>
        /// <param name="Slot">The slot.</param>
        /// <returns>TestSim status</returns>
        int TsSimGetStatus(int Slot);
    }
}
