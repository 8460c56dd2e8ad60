namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model {
    using System;

    using System.Collections.Generic;

    using System.ComponentModel;

    using System.Diagnostics.CodeAnalysis;

    using System.Threading;

    using Nokia.CareSuite.PlugIns.MultiImeiReader.Properties;
    
    /// <summary>
    /// The Connected devices
    /// </summary>
    internal class ConnectedDevices : ICollection<ConnectedDevice> {
        /// <summary>
        /// The LastDeviceDisconnected event handler
        /// </summary>
        private EventHandler<EventArgs> lastDeviceDisconnected;

        /// <summary>
        /// The FirstDeviceConnected event handler
        /// </summary>
        private EventHandler<EventArgs> firstDeviceConnected;

        /// <summary>
        /// Fired when last device is disconnected.
        /// </summary>
        public event EventHandler<EventArgs> LastDeviceDisconnected {
            add {
                EventHandler<EventArgs> handler = lastDeviceDisconnected;
                EventHandler<EventArgs> expected;
                do {
                    expected = handler;
                    EventHandler<EventArgs> updated = (EventHandler<EventArgs>)Delegate.Combine(expected, value);
                    handler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.lastDeviceDisconnected, updated, expected);
                } while (handler != expected);
            }

            remove {
                EventHandler<EventArgs> handler = lastDeviceDisconnected;
                EventHandler<EventArgs> expected;
                do {
                    expected = handler;
                    EventHandler<EventArgs> updated = (EventHandler<EventArgs>)Delegate.Remove(expected, value);
                    handler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.lastDeviceDisconnected, updated, expected);
                } while (handler != expected);
            }
        }

        private void OnLastDeviceDisconnected(EventArgs e) {
            EventHandler<EventArgs> handler = this.lastDeviceDisconnected;
            if (handler != null) {
                handler(this, e);
            }
        }

        /// <summary>
        /// Event raised, when first device is connected.
        /// </summary>
        public event EventHandler<EventArgs> FirstDeviceConnected {
            add {
                EventHandler<EventArgs> handler = firstDeviceConnected;
                EventHandler<EventArgs> expected;
                do {
                    expected = handler;
                    EventHandler<EventArgs> updated = (EventHandler<EventArgs>)Delegate.Combine(expected, value);
                    handler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.firstDeviceConnected, updated, expected);
                } while (handler != expected);
            }

            remove {
                EventHandler<EventArgs> handler = firstDeviceConnected;
                EventHandler<EventArgs> expected;
                do {
                    expected = handler;
                    EventHandler<EventArgs> updated = (EventHandler<EventArgs>)Delegate.Remove(expected, value);
                    handler = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.firstDeviceConnected, updated, expected);
                } while (handler != expected);
            }
        }

        private void OnFirstDeviceConnected(EventArgs e) {
            EventHandler<EventArgs> handler = this.firstDeviceConnected;
            if (handler != null) {
                handler(this, e);
            }
        }

        private BindingList<ConnectedDevice> connectedDevices = new BindingList<ConnectedDevice>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectedDevices"/> class.
        /// </summary>
        public ConnectedDevices() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectedDevices"/> class.
        /// </summary>
        /// <param name="devices">The devices.</param>
        public ConnectedDevices(IEnumerable<ConnectedDevice> devices) {
            AddDevices(devices);
        }

        /// <summary>
        /// Gets the connected devices observable collection.
        /// </summary>
        public BindingList<ConnectedDevice> View {
            get {
                return connectedDevices;
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<ConnectedDevice> GetEnumerator() {
            return connectedDevices.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="T:System.Collections.Generic.IList`1"/>.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.IList`1"/>.</param>
        /// <returns>
        /// The index of <paramref name="item"/> if found in the list; otherwise, -1.
        /// </returns>
        public int IndexOf(ConnectedDevice item) {
            return connectedDevices.IndexOf(item);
        }

        /// <summary>
        /// Inserts an item to the <see cref="T:System.Collections.Generic.IList`1"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="item"/> should be inserted.</param>
        /// <param name="item">The object to insert into the <see cref="T:System.Collections.Generic.IList`1"/>.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index"/> is not a valid index in the <see cref="T:System.Collections.Generic.IList`1"/>.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.Generic.IList`1"/> is read-only.
        /// </exception>
        public void Insert(int index, ConnectedDevice item) {
            int countBeforeInsert = connectedDevices.Count;
            connectedDevices.Insert(index, item);

            int countAfterInsert = connectedDevices.Count;
            bool someDevicesWereAddedToEmptyCollection = countBeforeInsert.Equals(0) && !countAfterInsert.Equals(0);
            if (someDevicesWereAddedToEmptyCollection) {
                OnFirstDeviceConnected(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes the <see cref="T:System.Collections.Generic.IList`1"/> item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="index"/> is not a valid index in the <see cref="T:System.Collections.Generic.IList`1"/>.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.Generic.IList`1"/> is read-only.
        /// </exception>
        public void RemoveAt(int index) {
            int countBeforeDelete = connectedDevices.Count;
            connectedDevices.RemoveAt(index);

            int countAfterDelete = connectedDevices.Count;
            bool lastDeviceWasRemovedFromCollection = !countBeforeDelete.Equals(0) && countAfterDelete.Equals(0);
            if (lastDeviceWasRemovedFromCollection) {
                OnLastDeviceDisconnected(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>
        /// The element at the specified index.
        /// </returns>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// The property is set and <paramref name="index"/> is not a valid index in the <see cref="T:System.Collections.Generic.IList`1"/>.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The property is set and the <see cref="T:System.Collections.Generic.IList`1"/> is read-only.
        /// </exception>
        public ConnectedDevice this[int index] {
            get {
                return connectedDevices[index];
            }
            
            set {
                if (value == null) {
                    throw new ArgumentNullException("value");
                }

                connectedDevices[index] = value;
            }
        }

        /// <summary>
        /// Removes all items from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </summary>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
        /// </exception>
        public void Clear() {
            int countBeforeClear = connectedDevices.Count;
            connectedDevices.Clear();
            if (countBeforeClear != 0) {
                OnLastDeviceDisconnected(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.Generic.ICollection`1"/> contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
        /// <returns>
        /// true if <paramref name="item"/> is found in the <see cref="T:System.Collections.Generic.ICollection`1"/>; otherwise, false.
        /// </returns>
        public bool Contains(ConnectedDevice item) {
            return connectedDevices.Contains(item);
        }

        /// <summary>
        /// Determines whether this <see cref="ConnectedDevices"/> contains a <see cref="ConnectedDevice"/>
        /// which satisfies the given <paramref name="predicate"/>.
        /// </summary>
        /// <param name="predicate">The predicate.</param>
        /// <returns>true if predicate cannot be null, and <paramref name="predicate"/> is satisfied by any elements; otherwise, false.</returns>
        internal bool Contains(Predicate<ConnectedDevice> predicate) {
            if (predicate == null) {
                return false;
            }

            foreach (var item in connectedDevices) {
                if (predicate(item)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the list contains a device with the given PortId.
        /// </summary>
        /// <param name="portId">The PortId.</param>
        /// <returns>Returns true if found, otherwise returns false.</returns>
        public bool Contains(string portId) {
            foreach (var item in connectedDevices) {
                if (item.PortId == portId) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the device with the given IMEI.
        /// </summary>
        /// <param name="imei">The IMEI code.</param>
        /// <returns>Returns a reference to the device found.</returns>
        /// <exception cref="DeviceNotFoundException">Thrown if no device is found.</exception>
        public ConnectedDevice FindDeviceWith(string imei) {
            foreach (var item in connectedDevices) {
                if (item.Imei == imei) {
                    return item;
                }
            }

            throw new DeviceNotFoundException(imei);
        }

        /// <summary>
        /// Copies the elements of the <see cref="T:System.Collections.Generic.ICollection`1"/> to an <see cref="T:System.Array"/>, starting at a particular <see cref="T:System.Array"/> index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="T:System.Array"/> that is the destination of the elements copied from <see cref="T:System.Collections.Generic.ICollection`1"/>. The <see cref="T:System.Array"/> must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in <paramref name="array"/> at which copying begins.</param>
        /// <exception cref="T:System.ArgumentOutOfRangeException">
        /// <paramref name="arrayIndex"/> is less than 0.
        /// </exception>
        /// <exception cref="T:System.ArgumentNullException">
        /// <paramref name="array"/> is null.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// The number of elements in the source <see cref="T:System.Collections.Generic.ICollection`1"/> is greater than the available space from <paramref name="arrayIndex"/> to the end of the destination <paramref name="array"/>.
        /// </exception>
        public void CopyTo(ConnectedDevice[] array, int arrayIndex) {
            connectedDevices.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </summary>
        public int Count {
            get {
                /* Collection is only expected to be modified by UI thread,
                 * so it is not needed perform background thread safety.
                 */
                return connectedDevices.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
        /// </summary>
        public bool IsReadOnly {
            get { return false; }
        }

        /// <summary>
        /// Adds single device object to the list if it has not been added before.
        /// </summary>
        /// <param name="device">The device object.</param>
        public void Add(ConnectedDevice device) {
            if (device == null) {
                throw new ArgumentNullException("device");
            }

            if (Contains(device.PortId)) {
                return;
            }

            int countBeforeAddition = connectedDevices.Count;
            connectedDevices.Add(device);
            if (countBeforeAddition == 0 && connectedDevices.Count != 0) {
                OnFirstDeviceConnected(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds a given collection of connected devices to the list.
        /// </summary>
        /// <param name="devices">The device collection.</param>
        public void AddDevices(IEnumerable<ConnectedDevice> devices) {
            if (devices == null) {
                throw new ArgumentNullException("devices");
            }

            foreach (var device in devices) {
                Add(device);
            }
        }
        /// <summary>
        /// Removes first occurrence of the specified <paramref name="item"/> from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </summary>
        /// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
        /// <returns>
        /// true if <paramref name="item"/> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1"/>; otherwise, false. This method also returns false if <paramref name="item"/> is not found in the original <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </returns>
        public bool Remove(ConnectedDevice item) {
            if (item == null) {
                return false;
            }

            return Remove(item.PortId);
        }

        /// <summary>
        /// Removes the first occurrence of the <paramref name="portId"/> specified.
        /// </summary>
        /// <param name="portId">The physical location at which the device is connected.</param>
        /// <returns>
        /// true if <paramref name="portId"/> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1"/>; otherwise, false. This method also returns false if <paramref name="portId"/> is not found in the collection.
        /// </returns>
        public bool Remove(string portId) {
            if (string.IsNullOrEmpty(portId)) {
                throw new ArgumentException(Resources.UsbPortIdNullOrEmptyArgumentExceptionText);
            }

            ConnectedDevice deviceToRemove = null;
            foreach (var device in connectedDevices) {
                if (device.PortId == portId) {
                    deviceToRemove = device;
                }
            }

            if (deviceToRemove == null) {
                return false;
            }

            int countBeforeDeletion = connectedDevices.Count;
            connectedDevices.Remove(deviceToRemove);

            if (countBeforeDeletion != 0 && connectedDevices.Count == 0) {
                OnLastDeviceDisconnected(EventArgs.Empty);
            }

            return true;
        }

        /// <summary>
        /// Handles the change of a device.
        /// </summary>
        /// <param name="device">UsbDevice that was changed.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
        Justification = "Change to static would not make sense from seq-diagram point-of-view.")]
        public void HandleDeviceChanged(ConnectedDevice device) {
            // Nothing to do here! BindingList will update the grid for us automatically.
        }
    }
}
