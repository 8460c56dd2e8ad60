/*
 * Runs one self-test item on the connected phone through a self-test service built from the test
 * connection. The constructor creates and initializes the service, TestCameraFlash sends the item
 * and retries it once after re-initializing, and Release frees the service as the last call on an
 * instance.
 */
using System;
using Nokia.Chi;
using Nokia.Chi.Connectivity;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi.Product.Selftest;

namespace Nokia.CareSuite.PlugIns.ChiLightTest
{
    /// <summary>
    /// Class to send commands to test the camera flash
    /// </summary>
    public class ChiLightTestCameraFlash
    {        
        private readonly IChiSelftest chiSelftest;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="chiTest">CHI interface</param>
        [System.CLSCompliant(false)]
        public ChiLightTestCameraFlash(IChiTest chiTest)
        {            
            IChiConnection chiConnection = chiTest.GetConnection();
            // A null from the factory is turned into InvalidOperationException, so the constructor
            // either yields a working object or throws.
            chiSelftest = ChiSelftest.CreateInstance(chiConnection);
            if (chiSelftest == null)
            {
                throw new InvalidOperationException("Could not initialize ChiSelftest");
            }

            // Initialize must run before the first StartListedTests call; TestCameraFlash runs it
            // again before its retry.
            chiSelftest.Initialize();            
        }

        /// <summary>
        /// Releases all underlying resources
        /// </summary>
        public void Release()
        {
            if (chiSelftest != null)
            {
                chiSelftest.Release();
            }
        }

        /// <summary>
        /// Start flash test
        /// </summary>
        public void TestCameraFlash()
        {
            const int FlashTestItem = 121;

            // Only the four caught exception types set this to false; any other exception from the
            // first attempt propagates at once, with no retry.
            bool success = true;
            
            int[] flashTestItem = new int[] { FlashTestItem };
            try
            {                
                chiSelftest.StartListedTests(flashTestItem);
            }
            catch (System.TimeoutException)
            {
                success = false;
            }
            catch (System.IO.InvalidDataException)
            {
                success = false;
            }
            catch (System.InvalidOperationException)
            {
                success = false;
            }
            catch (Nokia.Fuse.MessagingException)
            {
                success = false;
            }

            if (success)
            {
                return;
            }

            // Second and last attempt: the service is re-initialized and the same one-item list is
            // sent again, and any exception here goes to the caller, which maps it to a user
            // message.
            chiSelftest.Initialize();
            chiSelftest.StartListedTests(flashTestItem);            
        }
    }
}
