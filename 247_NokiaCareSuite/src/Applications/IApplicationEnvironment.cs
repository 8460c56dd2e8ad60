/*
 * Abstracts entry-assembly lookup and special-folder path resolution behind an interface.
 */
namespace Nokia.CareSuite.Applications
{
    using System;

    internal interface IApplicationEnvironment
    {
        IAssembly GetEntryAssembly();
        string GetFolderPath(Environment.SpecialFolder specialFolder);
    }
}
