/*
 * Stand-in for the Chi camera test library (Nokia.Chi.Product.Camera, which sends the camera test
 * server messages to the phone): the camera shutdown writes to the simulated phone (STANDIN_PHONE,
 * chi.camera.on in stubs/README.md) through FuseLib.ChiPhone.
 */
using System;
using FuseLib;
using Nokia.Chi.Connectivity;

namespace Nokia.Chi.Product.Camera
{
    /// <summary>
    /// Camera tests of a Chi product.
    /// </summary>
    public interface IChiCamera : IInitializable, IReleasable
    {
        /// <summary>Shuts the camera down.</summary>
        void CameraShutdown();
    }

    /// <summary>
    /// Camera tests of a Chi product on a Chi connection.
    /// </summary>
    public class ChiCamera : IChiCamera
    {
        private bool initialized;

        protected ChiCamera(IChiConnection chiConnection)
        {
            if (chiConnection == null)
            {
                throw new ArgumentNullException("chiConnection");
            }
        }

        /// <summary>
        /// Creates the camera tests on a Chi connection.
        /// </summary>
        [CLSCompliant(false)]
        public static IChiCamera CreateInstance(IChiConnection chiConnection)
        {
            return new ChiCamera(chiConnection);
        }

        public void Initialize()
        {
            ChiPhone.CheckConnected();
            initialized = true;
        }

        public void Release()
        {
            initialized = false;
        }

        public void CameraShutdown()
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            ChiPhone.Write("chi.camera.on", false);
        }
    }
}
