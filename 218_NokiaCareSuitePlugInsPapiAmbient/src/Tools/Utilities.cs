/*
 * Helpers that run work on a control's UI thread, raise events only when a handler is attached,
 * and map Description attribute text to enum values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorBasicTest.Tools
{
	[ExcludeFromCodeCoverage]
	static internal class Utilities
	{
		public static void InvokeIfNeeded(Control control, MethodInvoker method)
		{
			if (control.InvokeRequired)
			{
				// Re-enters itself on the UI thread, where InvokeRequired is false, so method runs
				// there. Invoke blocks until it finishes.
				control.Invoke((MethodInvoker) (() => InvokeIfNeeded(control, method)));
				return;
			}

			method();
		}

		public static T InvokeIfNeeded<T>(Control control, Func<T> method)
		{
			if (control.InvokeRequired)
			{
				// The result comes back from Invoke as object and is cast to T.
				return (T) control.Invoke((Func<T>) (() => InvokeIfNeeded(control, method)));
			}

			return method();
		}

		public static void TryHandleEvent(this object sender, System.EventArgs e, EventHandler handler)
		{
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public static void TryHandleEvent<T>(this object sender, T e, EventHandler<T> handler) where T : System.EventArgs
		{
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public static IDictionary<string, T> GetEnumDescription<T>() where T : struct, IConvertible, IFormattable, IComparable
		{
			var resultDictionary = new Dictionary<string, T>();
			foreach (var value in Enum.GetValues(typeof(T)))
			{
				FieldInfo fieldInfo = typeof(T).GetField(value.ToString());
				var descriptionAttribute = (DescriptionAttribute) Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute));
				// Keys are the Description text, or the member name when there is no attribute.
				// Add throws when two members map to the same key, for example two members with
				// the same description.
				resultDictionary.Add(descriptionAttribute != null ? descriptionAttribute.Description : value.ToString(), (T) value);
			}

			return resultDictionary;
		}
	}
}
