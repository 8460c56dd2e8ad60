using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiLightTest.Utils
{
    /// <summary>
    /// Define utility methods for Tempo plug-in development.
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        /// Invoke the specified method on the target control thread it needed
        /// </summary>
        /// <param name="control">Target control object.</param>
        /// <param name="method">Method to be invoked.</param>
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new MethodInvoker(() => InvokeIfNeeded(control, method)));
            }
            else
            {
                method();
            }
        }

        /// <summary>
        /// Invoke the specified method on the target control thread it needed.
        /// </summary>
        /// <typeparam name="T">Type if the method return.</typeparam>
        /// <param name="control">Target control object.</param>
        /// <param name="method">Method to be invoked.</param>
        /// <returns>The return of the method.</returns>
        public static T InvokeIfNeeded<T>(Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                return (T)control.Invoke(new Func<T>(() => InvokeIfNeeded(control, method)));
            }
            else
            {
                return method();
            }
        }

        /// <summary>
        /// Try handle the specified event with the specified sender and event argument.
        /// </summary>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event argument object.</param>
        /// <param name="handler">Event handler.</param>
        public static void TryHandleEvent(object sender, EventArgs e, EventHandler handler)
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Try handle the specified event with the specified sender and specified event argument.
        /// </summary>
        /// <typeparam name="T">Type of the event argument.</typeparam>
        /// <param name="sender">Event sender object.</param>
        /// <param name="e">Event argument object.</param>
        /// <param name="handler">Event Handler.</param>
        public static void TryHandleEvent<T>(object sender, T e, EventHandler<T> handler) where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Gets the enum values and descriptions.
        /// </summary>
        /// <typeparam name="T">Type of enum.</typeparam>
        /// <returns>List of key value pairs for value and description.</returns>
        public static IDictionary<string, T> GetEnumDescription<T>() where T : struct, IConvertible, IFormattable, IComparable
        {
            Dictionary<string, T> dic = new Dictionary<string, T>();
            foreach (object value in Enum.GetValues(typeof(T)))
            {
                FieldInfo field = typeof(T).GetField(value.ToString());
                DescriptionAttribute attr = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                dic.Add(attr == null ? value.ToString() : attr.Description, (T)value);
            }

            return dic;
        }
    }

    /// <summary>
    /// Defines a generic converting method that takes no arguments and returns a value of the type specified by the TResult parameter.
    /// </summary>
    /// <typeparam name="TResult">Type of the return of the method.</typeparam>
    /// <returns>Result of the method.</returns>
    internal delegate TResult Func<TResult>();
}
