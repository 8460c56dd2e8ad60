using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.ProductApi.AudioVisual;
using Nokia.ProductApi.ProductInformation;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    /// <summary>
    /// Reaches the lights of the connected product through the Product API's light control.
    /// </summary>
    internal sealed class ProductAccessor : IProductAccessor
    {
        private readonly IPapi papi;
        private ICollection<LightTarget> lightTargets;

        public ProductAccessor(IPapi papi)
        {
            this.papi = papi;
            this.papi.StateChanged += (sender, e) => OnStateChanged(e);
        }

        public event EventHandler<PapiStateChangedEventArgs> StateChanged;

        public string ProductType
        {
            get { return ((IProductDetectionInformation3)papi.GetProduct().ProductInformation.ProductDetection.ProductDetectionInformation).Type; }
        }

        /// <summary>
        /// The product's lights, read once until Reset.
        /// </summary>
        public ICollection<LightTarget> LightTargets
        {
            get
            {
                if (lightTargets == null)
                {
                    var names = LightControl.GetLightNames();
                    lightTargets = Enumerable.Range(0, names.Count).Select(i => new LightTarget(names[i])).ToList();
                }

                return lightTargets;
            }
        }

        private ILightControl4 LightControl
        {
            get { return papi.GetProduct().AudioVisual.VisualTests.LightControl; }
        }

        public void Reset()
        {
            lightTargets = null;
        }

        public void StartLightTest(LightTarget target, int lightIntensity, Color color)
        {
            var lightControl = LightControl;
            var values = lightControl.CreateLightControlValues();
            values.Clear();
            values.Add(target.Name, lightIntensity);
            if (color != Color.Empty)
            {
                values.SetRgbForLight(target.Name, color.R, color.G, color.B);
            }

            lightControl.SetLights(values);
        }

        public void StopLightTest(LightTarget target)
        {
            StartLightTest(target, 0, Color.Empty);
        }

        public void StopAllLightTests()
        {
            foreach (var target in LightTargets)
            {
                StopLightTest(target);
            }
        }

        private void OnStateChanged(PapiStateChangedEventArgs e)
        {
            var handler = StateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
