/*
 * Access to the product: it raises state changes and exposes the product type and light targets.
 * It also starts a light test with an intensity and color, or stops one or all tests.
 */
using Nokia.CareSuite.ProductAdaptation;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    public interface IProductAccessor
    {
        event EventHandler<PapiStateChangedEventArgs> StateChanged;

        string ProductType { get; }

        ICollection<LightTarget> LightTargets { get; }

        void Reset();

        void StartLightTest(LightTarget target, int lightIntensity, Color color);

        void StopLightTest(LightTarget target);

        void StopAllLightTests();
    }
}
