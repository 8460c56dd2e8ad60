/*
 * Declares a factory whose single method returns an IEmergencyDownload, and marks both as not
 * CLS-compliant.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRecovery.DeltaFactory
{
    using System;
    using Nokia.Delta.Gemini.EmergencyDownload;

    [CLSCompliant(false)]
    public interface IDeltaComponentsFactory    
    {
        [CLSCompliant(false)]
        IEmergencyDownload CreateDeltaFlash();
    }
}
