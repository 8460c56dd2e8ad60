/*
 * Stand-in for the lights, display test patterns and vibra of the Product API (PAPI) of the Papi
 * phones, kept in the simulated phone of STANDIN_PHONE: papi.lights names the phone's lights (comma
 * separated), a light's setting goes to papi.light.<name>, a display's shown pattern to
 * papi.display<n>.pattern (papi.displays displays, 1 without a value) and the vibra intensity to
 * papi.vibra. Only the members that the code calls.
 */
namespace Nokia.ProductApi.AudioVisual
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;

    internal sealed partial class AudioVisualClass : ILightControl4, IDisplayPatterns, IVibraControl
    {
        /// <summary>HRESULT of the real library for a light or display that the product doesn't have, or no pattern to stop.</summary>
        private const int InvalidTarget = unchecked((int)0x80070057);

        private int displayNumber = 1;

        public ILightControl4 LightControl
        {
            get { return this; }
        }

        public IDisplayPatterns DisplayPatterns
        {
            get { return this; }
        }

        public IVibraControl VibraControl
        {
            get { return this; }
        }

        public EnumDisplayPatternType TestType { get; set; }

        public int DisplayNumber
        {
            get { return this.displayNumber; }
            set { this.displayNumber = value; }
        }

        public ILightControlNames GetLightNames()
        {
            return new LightNames(this.Lights());
        }

        public ILightControlValues2 CreateLightControlValues()
        {
            return new LightValues();
        }

        /// <summary>Sets each light of the values: its intensity, and its colour where one is given.</summary>
        public void SetLights(ILightControlValues2 values)
        {
            var lights = this.Lights();
            foreach (var light in ((LightValues)values).Settings)
            {
                if (!lights.Contains(light.Key, StringComparer.OrdinalIgnoreCase))
                {
                    throw new COMException("The product has no light " + light.Key, InvalidTarget);
                }

                this.phone.Write("papi.light." + light.Key.ToLowerInvariant(), light.Value);
            }
        }

        public void Start()
        {
            this.DisplayKey();
        }

        public void Show(int patternId)
        {
            this.phone.Write(this.DisplayKey(), patternId.ToString(CultureInfo.InvariantCulture));
        }

        public void Stop()
        {
            var key = this.DisplayKey();
            if (string.IsNullOrEmpty(this.phone.Read(key)))
            {
                throw new COMException("No pattern shown on display " + this.displayNumber, InvalidTarget);
            }

            this.phone.Write(key, string.Empty);
        }

        public void SetVibra(int intensity)
        {
            this.phone.Write("papi.vibra", intensity.ToString(CultureInfo.InvariantCulture));
        }

        private string DisplayKey()
        {
            int displays;
            if (!int.TryParse(this.phone.Read("papi.displays"), out displays))
            {
                displays = 1;
            }

            if (this.displayNumber < 1 || this.displayNumber > displays)
            {
                throw new COMException("The product has no display " + this.displayNumber, InvalidTarget);
            }

            return "papi.display" + this.displayNumber.ToString(CultureInfo.InvariantCulture) + ".pattern";
        }

        private string[] Lights()
        {
            return (this.phone.Read("papi.lights") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(name => name.Trim()).ToArray();
        }

        private sealed class LightNames : ILightControlNames
        {
            private readonly string[] names;

            public LightNames(string[] names)
            {
                this.names = names;
            }

            public int Count
            {
                get { return this.names.Length; }
            }

            public string this[int index]
            {
                get { return this.names[index]; }
            }
        }

        private sealed class LightValues : ILightControlValues2
        {
            public readonly Dictionary<string, string> Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            public void Clear()
            {
                this.Settings.Clear();
            }

            public void Add(string lightName, int intensity)
            {
                this.Settings[lightName] = intensity.ToString(CultureInfo.InvariantCulture);
            }

            public void SetRgbForLight(string lightName, byte red, byte green, byte blue)
            {
                this.Settings[lightName] += string.Format(CultureInfo.InvariantCulture, " #{0:X2}{1:X2}{2:X2}", red, green, blue);
            }
        }
    }
}
