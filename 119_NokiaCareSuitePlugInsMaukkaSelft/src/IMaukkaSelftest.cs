/*
 * Defines a self-test contract: a name, detail text, and Run returning its status.
 */
namespace Nokia.CareSuite.PlugIns.MaukkaSelftest
{
    public interface IMaukkaSelftest
    {
        string DetailedResult
        {
            get;
        }

        string Name
        {
            get;
        }

        MaukkaTestStatus Run();
    }
}
