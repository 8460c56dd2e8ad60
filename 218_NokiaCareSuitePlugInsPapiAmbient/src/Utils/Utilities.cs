/*
 * Helpers for a Windows Forms UI that run delegates on a control's owning thread, raise events
 * only when handlers exist, and map enum members to display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Utils
{
    static class Utilities
    {
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                // Re-enters this method on the UI thread, where InvokeRequired is false, so the
                // second pass runs the delegate directly.
                control.Invoke((MethodInvoker)delegate { Utilities.InvokeIfNeeded(control, method); });
            }
            else
            {
                method.Invoke();
            }
        }

        public static T InvokeIfNeeded<T>(Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                // Control.Invoke returns object, so the result is cast back to T.
                return (T)control.Invoke((Func<T>)delegate { return Utilities.InvokeIfNeeded(control, method); });
            }
            else
            {
                return method.Invoke();
            }
        }

        public static void TryHandleEvent(object sender, EventArgs e, EventHandler handler)
        {
            // A null handler means nobody subscribed, so the event is skipped without error.
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public static void TryHandleEvent<T>(object sender, T e, EventHandler<T> handler) where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public static IDictionary<string, T> GetEnumDescription<T>() where T : struct, IConvertible, IComparable, IFormattable
        {
            var dictionary = new Dictionary<string, T>();
            foreach (var value in Enum.GetValues(typeof(T)))
            {
                var fieldInfo = typeof(T).GetField(value.ToString());
                var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute));
                // The key is the Description text when present, else the member name; two members
                // with the same key make Add throw.
                dictionary.Add((attribute != null) ? attribute.Description : value.ToString(), (T)value);
            }
            return dictionary;
        }
    }

    /// <summary>
    /// Parameterless delegate returning a result, used by the generic InvokeIfNeeded overload
    /// above.
    /// </summary>
    internal delegate TResult Func<TResult>();
}
