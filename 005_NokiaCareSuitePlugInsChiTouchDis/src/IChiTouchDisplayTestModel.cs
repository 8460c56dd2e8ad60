/*
 * Declares the events a touch display test model exposes, on top of the IActivatable contract:
 * errors, start of the touchpad watcher, product state changes, and received or cleared touch
 * coordinates.
 */
using System;
using System.IO;
using Nokia.CareSuite.PlugIns.ChiTouchDisplayTest.TouchScreen;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    /// <summary>
    /// Defines  model for ChiTouchDisplayTest.
    /// </summary>
    public interface IChiTouchDisplayTestModel : IActivatable
    {
        event EventHandler<ErrorEventArgs> ErrorOccured;
        event EventHandler<TouchTestStartingEventArgs> TouchpadWatcherStarted;
        event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;
        event EventHandler<TouchpadPositionEventArgs> CoordinatesReceived;
        /// <summary>
        /// Uses plain EventArgs, so listeners get no position data with this event.
        /// </summary>
        event EventHandler<EventArgs> CoordinatesCleared;
    }
}
