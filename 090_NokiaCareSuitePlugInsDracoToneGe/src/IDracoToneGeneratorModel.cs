/*
 * Contract for the tone generator model: checks whether the product is in test mode, runs the
 * generator with a configuration, and stops it.
 */
namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    using System;
    
    using Nokia.CareSuite.ProductAdaptation;

    internal interface IDracoToneGeneratorModel : IActivatable
    {
        /// <summary>
        /// State changes and errors reach listeners through these events rather than return values.
        /// </summary>
        event EventHandler<DracoStateChangedEventArgs> DracoChanged;
        event EventHandler<ErrorOccuredEventArgs> ErrorOccured;

        bool IsProductInTestMode();
        void RunToneGenerator(ToneGeneratorConfiguration configuration);
        void StopToneGenerator();
    }
}
