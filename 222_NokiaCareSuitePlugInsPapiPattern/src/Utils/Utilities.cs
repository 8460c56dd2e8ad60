/*
 * Static helpers for Windows Forms code: running a delegate on a control's UI thread, raising an
 * event only when it has subscribers, and mapping enum members to display text taken from their
 * Description attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiPatternTest.Utils
{
    /// <summary>
    /// Parameterless delegate that returns a value, used by InvokeIfNeeded&lt;T&gt; to wrap
    /// value-returning lambdas.
    /// </summary>
    internal delegate TResult Func<TResult>();

    internal static class Utilities
    {
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                // Control.Invoke blocks until the marshalled call finishes. On the UI thread
                // InvokeRequired is false, so the recursive call runs method directly.
                control.Invoke(new MethodInvoker(() => InvokeIfNeeded(control, method)));
            }
            else
            {
                method();
            }
        }

        public static T InvokeIfNeeded<T>(Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                // Control.Invoke returns object, so the result is cast back to T.
                return (T)control.Invoke(new Func<T>(() => InvokeIfNeeded(control, method)));

            }
            return method();
        }

        public static void TryHandleEvent(object sender, EventArgs e,
                                          EventHandler handler)
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public static void TryHandleEvent<T>(object sender, T e,
                                          EventHandler<T> handler) where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public static IDictionary<string, T> GetEnumDescription<T>()
            where T : struct, IConvertible, IFormattable, IComparable
        {
            var dictionary = new Dictionary<string, T>();

            foreach (var value in Enum.GetValues(typeof(T)))
            {
                var fieldInfo = typeof(T).GetField(value.ToString());
                var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute));
                // The key is the Description text or, when there is none, the member name. For
                // example, a member Red marked Description("Bright red") becomes key "Bright red".
                // A repeated key makes Dictionary.Add throw.
                dictionary.Add(attribute != null ? attribute.Description : value.ToString(), (T)value);
            }
            return dictionary;
        }
    }
}
