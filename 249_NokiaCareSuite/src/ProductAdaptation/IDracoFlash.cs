using System;
using System.ComponentModel.Composition;
using Nokia.Draco.Flash;

namespace Nokia.CareSuite.ProductAdaptation
{
    [CLSCompliant(false)]
    
    public interface IDracoFlash : IDraco
    {
        /// <summary>
        /// This method is used to check Draco state and product state right away when DracoFlash has been created.
        /// This updates DracoState and DracoStateChangedEventArgs. Can be called after a few tries.
        /// </summary>
        void UpdateState();
    }
}
