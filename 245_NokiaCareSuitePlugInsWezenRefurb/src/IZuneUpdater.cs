/*
 * Runs an update from updater, flasher and flash file names, and reports progress through an
 * event.
 */
using System;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    internal interface IZuneUpdater
    {
        event EventHandler<ZuneUpdaterProgressChangedEventArgs> ProgressChanged;

        void Update(string updaterName, string flasherName, string flashFileName);
    }
}
