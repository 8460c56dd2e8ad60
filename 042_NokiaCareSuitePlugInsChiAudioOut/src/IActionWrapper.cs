/*
 * Contract for an object exposing one settable delegate that takes a single object argument.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    public interface IActionWrapper
    {
        Action<Object> MethodToRun { get; set; }
    }
}
