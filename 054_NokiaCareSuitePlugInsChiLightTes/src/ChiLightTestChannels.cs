/*
 * Switches the phone's LED channels and reads their configuration through a user-interface service
 * built from the test connection. The constructor creates and initializes the service.
 * AllChannelsOff, ChannelsOn and Channels each make their call once; on a timeout, invalid-data,
 * invalid-operation or messaging exception they re-initialize the service and try exactly once
 * more, and a second failure reaches the caller. Release frees the service and is the last call on
 * an instance.
 */
using System;
using Nokia.Chi;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.UserInterface;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.ChiLightTest
{
    /// <summary>
    /// Class for sending light test commands
    /// </summary>
    public class ChiLightTestChannels
    {
        /// <summary>
        /// Intensity sent with every LedControlOn call, including the retry, so channels light at
        /// this single level.
        /// </summary>
        private const int FullIntensity = 100;

        private readonly IChiUserInterface chiUserInterface;
        
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="chiTest">CHI interface</param>
        [System.CLSCompliant(false)]
        public ChiLightTestChannels(IChiTest chiTest)
        {
            IChiConnection chiConnection = chiTest.GetConnection();
            // A null from the factory becomes InvalidOperationException, so no instance exists
            // without a service.
            chiUserInterface = ChiUserInterface.CreateInstance(chiConnection);
            if (chiUserInterface == null)
            {
                throw new InvalidOperationException("Could not initialize ChiUserInterface.");
            }

            // Initialize must precede the first LED call; each retry path calls it again before
            // repeating its request.
            chiUserInterface.Initialize();
        }

        /// <summary>
        /// Releases all underlying resources
        /// </summary>
        public void Release()
        {
            if (chiUserInterface != null)
            {
                chiUserInterface.Release();
            }
        }

        /// <summary>
        /// Turn off all light channels
        /// </summary>
        public void AllChannelsOff()
        {
            // Stays true unless one of the four listed exception types is caught; other exception
            // types skip the retry and propagate immediately.
            bool lightsOff = true;

            try
            {
                chiUserInterface.AllLedOff();
            }
            catch (System.TimeoutException)
            {
                lightsOff = false;
            }
            catch (System.IO.InvalidDataException)
            {
                lightsOff = false;
            }
            catch (System.InvalidOperationException)
            {
                lightsOff = false;
            }
            catch (Nokia.Fuse.MessagingException)
            {
                lightsOff = false;
            }

            if (lightsOff)
            {
                return;
            }

            // Retry: re-initialize and repeat the call once; an exception here is not caught and
            // reaches the caller.
            chiUserInterface.Initialize();
            chiUserInterface.AllLedOff();
        }

        /// <summary>
        /// Turn on given lights
        /// </summary>
        /// <param name="channels">Channels to light up</param>
        [System.CLSCompliant(false)]
        public void ChannelsOn(uint channels)
        {
            // The channels value is a bit mask built by the caller, one bit per channel, and the
            // same mask is resent unchanged on retry.
            bool lightsOn = true;
            try
            {
                chiUserInterface.LedControlOn(channels, FullIntensity);
            }
            catch (System.TimeoutException)
            {
                lightsOn = false;
            }
            catch (System.IO.InvalidDataException)
            {
                lightsOn = false;
            }
            catch (System.InvalidOperationException)
            {
                lightsOn = false;
            }
            catch (Nokia.Fuse.MessagingException)
            {
                lightsOn = false;
            }

            if (lightsOn)
            {
                return;
            }

            chiUserInterface.Initialize();
            chiUserInterface.LedControlOn(channels, FullIntensity);
        }

        /// <summary>
        /// Query channel configurations
        /// </summary>
        /// <returns>Channel configurations</returns>
        public LedChannels Channels()
        {
            bool success = true;

            // Gives the variable a value on every path; it is returned only after a successful
            // read, either the first or the retry.
            LedChannels ledChannels = default(LedChannels);

            try
            {
                ledChannels = chiUserInterface.LedConfRead();                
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
                return ledChannels;
            }

            chiUserInterface.Initialize();
            // A failure of this second read is not caught, so the caller sees the exception
            // instead of a default value.
            ledChannels = chiUserInterface.LedConfRead();
            return ledChannels;
        }
    }
}
