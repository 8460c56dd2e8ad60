/*
 * Temporarily sets a component property through TypeDescriptor and undoes the change on Dispose.
 * TryOverrideValue checks that the named property exists with exactly the expected type. It stores
 * the current value only when ShouldSerializeValue reports that the value differs from the
 * default, and then assigns the new value. Dispose writes the stored value back or, when none was
 * stored, calls ResetValue.
 */
namespace Nokia.CareSuite.PlugIns.FormHost.Primitives
{
    using System;
    using System.ComponentModel;

    internal sealed class PropertyValueOverride : IDisposable
    {
        private readonly PropertyDescriptor property;
        private readonly object component;
        private readonly object originalValue;
        private readonly bool restoreOriginalValue = true;
        private bool isDisposed;

        public PropertyValueOverride(object component, PropertyDescriptor property, object originalValue, bool restoreOriginalValue)
        {
            this.component = component;
            this.property = property;
            this.originalValue = originalValue;
            this.restoreOriginalValue = restoreOriginalValue;
        }

        public static bool TryOverrideValue(object component, string propertyName, Type propertyType, object value, out PropertyValueOverride valueOverride)
        {
            var property = TypeDescriptor.GetProperties(component)[propertyName];
            if ((property == null) ||
                (property.PropertyType != propertyType))
            {
                valueOverride = null;
                return false;
            }

            // A property still at its default is not copied. Example: a view whose Dock is None,
            // the default, gets ResetValue on Dispose instead of having None stored and written
            // back.
            if (property.ShouldSerializeValue(component))
            {
                var originalValue = property.GetValue(component);
                valueOverride = new PropertyValueOverride(component, property, originalValue, true);
            }
            else
            {
                valueOverride = new PropertyValueOverride(component, property, null, false);
            }

            property.SetValue(component, value);
            return true;
        }

        public void Dispose()
        {
            if (this.restoreOriginalValue)
            {
                this.property.SetValue(this.component, this.originalValue);
            }
            else
            {
                this.property.ResetValue(this.component);
            }

            this.isDisposed = true;
        }
    }
}
