/*
 * Declares the events a touch display test model raises, covering errors, touchpad watcher start,
 * product state changes, and received or cleared coordinates, alongside the IActivatable contract.
 */
using System;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.Braretix.Connectivity;

namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest
{
  public interface IBraretixTouchDisplayTestModel : IActivatable
  {
    event EventHandler<ErrorEventArgs> ErrorOccurred;
    event EventHandler<TouchTestStartingEventArgs> TouchpadWatcherStarted;
    event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;
    event EventHandler<TouchpadPositionEventArgs> CoordinatesReceived;
    /// <summary>
    /// Carries plain EventArgs with no payload, unlike CoordinatesReceived.
    /// </summary>
    event EventHandler<EventArgs> CoordinatesCleared;
  }
}
