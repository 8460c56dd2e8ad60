using System;
using System.IO;
using FuseLib;

namespace Connectivities.Tests
{
    /// <summary>
    /// Writes a phone file for the stand-ins and points STANDIN_PHONE at it for one test.
    /// </summary>
    internal sealed class StandInPhoneFile : IDisposable
    {
        private readonly string path = Path.GetTempFileName();

        public StandInPhoneFile(params string[] lines)
        {
            File.WriteAllLines(this.path, lines);
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, this.path);
            StandInPhone.Reset();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(StandInPhone.EnvironmentVariable, null);
            StandInPhone.Reset();
            File.Delete(this.path);
        }
    }
}
