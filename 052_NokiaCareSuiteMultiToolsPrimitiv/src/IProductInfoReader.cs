/*
 * Reads product info asynchronously and reports it through an event. It reads the IMEI with a call
 * that returns it.
 */
using System;

namespace Nokia.CareSuite.MultiTools.Primitives
{
    public interface IProductInfoReader
    {
        event EventHandler<ProductInfoReadCompletedEventArgs> ProductInfoReadCompleted;

        void ReadAsync();

        string ReadImei();
    }
}
