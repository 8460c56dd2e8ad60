/*
 * Event data for a plug-in start, carrying the folder path the view displays.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    [CLSCompliant(false)]
    public class PlugInStartedEventArgs : EventArgs
    {
        public PlugInStartedEventArgs(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
