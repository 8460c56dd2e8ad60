namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    internal enum ConnectedDeviceStatus
    {
        None,

        Identified,

        Corrupted,

        SentToPrinter,

        Printed
    }

    /// <summary>
    /// A delegate to a method without parameters that returns a value.
    /// </summary>
    /// <typeparam name="T">The return type of the method</typeparam>
    /// <returns>Generic return type</returns>
    public delegate T Func<T>();

    /// <summary>
    /// Event handler type for the phone connection callups.
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="eventArgs">The event arguments</param>
    public delegate void PhoneConnectionEventHandler(object sender, EventArgs<string> eventArgs);
}
