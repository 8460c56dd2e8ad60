using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest
{
  static class Utilities
  {
    [ExcludeFromCodeCoverage]
    public static void InvokeIfNeeded(Control control, MethodInvoker method)
    {
      // Controls may only be touched from the thread that created their handle; Invoke blocks the
      // caller until the delegate has run.
      if (control.InvokeRequired)
      {
        // Re-entering InvokeIfNeeded on the UI thread makes the second pass take the direct
        // branch, so the marshalling rule lives in one place.
        control.Invoke(new MethodInvoker(() => InvokeIfNeeded(control, method)));
      }
      else
      {
        method();
      }
    }
    [ExcludeFromCodeCoverage]
    public static T InvokeIfNeeded<T>(Control control, Func<T> method)
    {
      if (control.InvokeRequired)
      {
        // Invoke returns object, so the result is cast back; a null result cast to a value type
        // throws.
        return (T)control.Invoke(new Func<T>(() => InvokeIfNeeded(control, method)));
      }
      else
      {
        return method();
      }
    }
    /// <summary>
    /// Helper method to raise events. With this code analysis misrule can be avoided, and avoided from double code. 
    /// </summary>
    /// <typeparam name="T">Event argument type. Argument must derive from <see cref="EventArgs"/></typeparam>
    /// <param name="eventHandler">EventHandler to be raised.</param>
    /// <param name="sender">The sender of the event.</param>
    /// <param name="args">Event arguments to be passed to the event.</param>
    [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "This is a helper method and it is benefitial to keep this name against common rule.")]
    public static void RaiseEvent<T>(this EventHandler<T> eventHandler, object sender, T args) where T : EventArgs
    {
      // An event with no subscribers is null, so raising it without this check would throw.
      if (eventHandler != null)
      {
        eventHandler(sender, args);
      }
    }
  }
}
