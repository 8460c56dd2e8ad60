/*
 * Reports whether the product is connected, together with a message; both values are fixed at
 * construction.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiTouchDisplayTest
{
    public class ProductStateChangedEventArgs : EventArgs
    {
        public ProductStateChangedEventArgs(bool connected, string message)
        {
            Connected = connected;
            Message = message;
        }

        public bool Connected { get; private set; }

        public string Message { get; private set; }
    }
}
