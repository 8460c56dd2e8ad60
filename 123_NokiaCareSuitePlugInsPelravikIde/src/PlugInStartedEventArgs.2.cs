/*
 * Event data carrying one path string, set at construction and read-only outside the class.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    public class PlugInStartedEventArgs : EventArgs
    {
        public PlugInStartedEventArgs(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
