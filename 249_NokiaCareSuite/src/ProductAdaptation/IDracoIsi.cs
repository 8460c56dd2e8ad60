using System;
using Nokia.Draco.Isi;

namespace Nokia.CareSuite.ProductAdaptation
{
    [System.CLSCompliant(false)]
    public interface IDracoIsi : IDraco
    {
        /// <summary>
        /// This method is used to check Draco state and product state right away when DracoIsi has been created.
        /// This updates DracoState and DracoStateChangedEventArgs. Can be called after a few tries.
        /// </summary>
        void UpdateState();
    }
}
