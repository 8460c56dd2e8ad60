/*
 * Declares parameterless Action and Func delegate types within this plugin namespace.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest
{
    delegate void Action();

    /// <summary>
    /// Takes no arguments and returns a value of the generic type.
    /// </summary>
    delegate TResult Func<TResult>();
}
