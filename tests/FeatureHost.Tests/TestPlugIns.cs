/*
 * Three tiny plug-ins in the shape of the shell's feature plug-ins ([PlugIn] and [Feature]), found
 * by the plug-in manager when it scans this assembly's folder. Their feature names are the ones the
 * shipped layout and the plug-ins of the tree use.
 */
using Nokia.CareSuite.PlugIns;
using Nokia.RD.PlugIn.Attributes;

namespace FeatureHost.Tests
{
    internal sealed class TestPlugInResources
    {
    }

    [PlugIn]
    [Feature("Refurbish", typeof(TestPlugInResources), "Refurbish_DisplayName", null)]
    public sealed class TestRefurbishView
    {
    }

    [PlugIn]
    [Feature("Selftest", typeof(TestPlugInResources), "Selftest_DisplayName", null)]
    public sealed class TestSelftestView
    {
    }

    [PlugIn]
    [Feature("SIM Test", typeof(TestPlugInResources), "SimTest_DisplayName", null)]
    public sealed class TestSimTestView
    {
    }
}
