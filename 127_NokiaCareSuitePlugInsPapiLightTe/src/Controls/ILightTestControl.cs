/*
 * Contract for a control that has an on/off State, a current Target and a settable list of light
 * targets.
 */
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.PapiLightTest.Controls
{
    interface ILightTestControl
    {
        State State { get; set; }

        LightTarget Target { get; }

        void SetLightTestTargets(IEnumerable<LightTarget> lightTestTargets);
    }
}
