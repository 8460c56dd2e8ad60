/*
 * Describes a device interface by an id, a ready flag and a property reader function. Every
 * constructor ends in the callback form: a plain dictionary or a dictionary of value factories is
 * wrapped into a lookup function. Property reads call that function and cast the result, and the
 * Try variants turn any exception into false plus a default value.
 */
namespace Nokia.CareSuite.Generic.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class DeviceInterfaceInfo
    {
        private readonly Func<string, object> readPropertyCallback;

        public DeviceInterfaceInfo(string id, bool isReady)
            : this(id, isReady, new Dictionary<string, object>())
        {
        }

        /// <summary>
        /// Each value is wrapped in a lambda that returns it, so this overload reuses the factory
        /// overload below.
        /// </summary>
        public DeviceInterfaceInfo(string id, bool isReady, IEnumerable<KeyValuePair<string, object>> propertyDictionary)
            : this(id, isReady, propertyDictionary.Select(pair => new KeyValuePair<string, Func<object>>(pair.Key, () => pair.Value)))
        {
        }

        /// <summary>
        /// The sequence is scanned again on every read, so later changes to a passed collection are
        /// seen. With duplicate keys the earliest pair wins, and a missing key makes First throw
        /// InvalidOperationException.
        /// </summary>
        public DeviceInterfaceInfo(string id, bool isReady, IEnumerable<KeyValuePair<string, Func<object>>> propertyDictionary)
            : this(id, isReady, key => propertyDictionary.Where(k => k.Key == key).Select(k => k.Value).First()())
        {
        }

        public DeviceInterfaceInfo(string id, bool isReady, Func<string, object> readPropertyCallback)
        {
            if (readPropertyCallback == null)
                throw new ArgumentNullException("readPropertyCallback");

            this.readPropertyCallback = readPropertyCallback;
            this.Id = id;
            this.IsReady = isReady;
        }

        public string Id { get; private set; }
        public bool IsReady { get; private set; }

        public string ReadProperty(string propertyName)
        {
            return this.ReadPropertyInternal<string>(propertyName);
        }

        public T ReadProperty<T>(string propertyName)
        {
            return this.ReadPropertyInternal<T>(propertyName);
        }

        public bool TryReadProperty(string propertyName, out string propertyValue)
        {
            return this.TryReadPropertyInternal(propertyName, out propertyValue);
        }

        public bool TryReadProperty<T>(string propertyName, out T propertyValue)
        {
            return this.TryReadPropertyInternal(propertyName, out propertyValue);
        }

        private T ReadPropertyInternal<T>(string propertyName)
        {
            // The cast throws InvalidCastException when the stored object is not a T, for example
            // an int read as string.
            return (T)this.readPropertyCallback(propertyName);
        }

        private bool TryReadPropertyInternal<T>(string propertyName, out T propertyValue)
        {
            // Catches any exception, both from the callback (such as a missing key) and from the
            // cast.
            try
            {
                propertyValue = (T)this.readPropertyCallback(propertyName);
                return true;
            }
            catch (Exception)
            {
                propertyValue = default(T);
                return false;
            }
        }

        /// <summary>
        /// Shared placeholder with an empty id and no properties, so ReadProperty on it throws
        /// while TryReadProperty returns false.
        /// </summary>
        public static readonly DeviceInterfaceInfo None = new DeviceInterfaceInfo(String.Empty, false);
    }
}
