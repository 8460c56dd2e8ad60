namespace Nokia.CareSuite.ProductAdaptation
{
    using FuseLib;
    using Nokia.Chi.Connectivity;

    /// <summary>
    /// Creates the CHI connection on the DTL connection of a product; lets the internal constructors
    /// of <see cref="ChiTest"/> and <see cref="ChiModem"/> supply the factory.
    /// </summary>
    /// <param name="dtlConnection">The DTL connection, attached to the product's connection.</param>
    /// <returns>The CHI connection.</returns>
    internal delegate IChiFuseConnection CreatePelravikFuseConnection(DtlConnection dtlConnection);
}
