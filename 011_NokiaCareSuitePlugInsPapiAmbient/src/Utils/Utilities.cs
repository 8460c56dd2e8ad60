using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Utils
{
    /// <summary>
    /// Utilities
    /// </summary>
    [CLSCompliant(false)]
    public static class Utilities
    {
        /// <summary>
        /// Invokes the delegate in ui thread if required
        /// </summary>
        /// <remarks>
        /// Use this in situation where you don't know if it's ok to call the method
        /// Ui access prop (e.g. decorator label text changes) so its always safe to call
        /// </remarks>
        /// <param name="control"></param>
        /// <param name="method"></param>
        public static void InvokeIfNeeded(Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke((MethodInvoker)delegate { InvokeIfNeeded(control, method); });
                return;
            }

            method.Invoke();
        }

        /// <summary>
        /// Invokes the delegate in ui thread if required
        /// </summary>
        /// <param name="control"></param>
        /// <param name="method"></param>
        public static T InvokeIfNeeded<T>(Control control, Func<T> method)
        {
            if (control.InvokeRequired)
            {
                return (T)control.Invoke(new Func<T>(() => InvokeIfNeeded(control, method)));
            }

            return method.Invoke();
        }

        public static void TryHandleEvent(object sender, EventArgs e, EventHandler handler)
        {
            if (handler != null)
                handler(sender, e);
        }

        public static void TryHandleEvent<T>(object sender, T e, EventHandler<T> handler)
                   where T : EventArgs
        {
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// Gets dictionary which contains all the values of enum - T as key and value as valued from Description attribute of passed enum
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IDictionary<string, T> GetEnumDescription<T>() where T : struct, IConvertible, IFormattable, IComparable
        {
            Dictionary<string, T> output = new Dictionary<string, T>();
            foreach (object value in Enum.GetValues(typeof(T)))
            {
                FieldInfo fi = typeof(T).GetField(value.ToString());

                DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

                output.Add(attribute != null ? attribute.Description : value.ToString(), (T)value);
            }
            return output;
        }
    }

    // LImited version of action
    public delegate void Action<T1, T2>(T1 arg1, T2 arg2);

    public delegate void Action();
}
