/*
 * Windows Forms extension helpers: InvokeIfNeeded runs a delegate on a control's UI thread,
 * marshalling through a blocking Invoke only when InvokeRequired, and TryHandleEvent calls a
 * handler only when it is non-null.
 */
using System;

using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Tools {

  [ExcludeFromCodeCoverage]
  [CLSCompliant(false)]
  public static class Utilities {
    public static void InvokeIfNeeded(this Control control, MethodInvoker method) {
      if (control.InvokeRequired) {
        // Re-enters on the UI thread, where InvokeRequired is false, so the method then runs
        // directly.
        control.Invoke(new MethodInvoker(() => InvokeIfNeeded(control, method)));
      } else {
        method();
      }
    }

    public static T InvokeIfNeeded<T>(this Control control, Func<T> method) {
      if (control.InvokeRequired) {
        return (T)control.Invoke(new Func<T>(() => InvokeIfNeeded(control, method)));
      } else {
        return method();
      }
    }

    public static void TryHandleEvent<T>(this object sender, T e, EventHandler<T> handler) where T : EventArgs {
      if (handler != null) {
        handler(sender, e);
      }
    }
  }
}
