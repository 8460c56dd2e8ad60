/*
 * Connects a light-test UI to the phone. It follows the test connection's state, builds the LED
 * and flash helpers when the connection is ready and drops them otherwise, and turns each UI
 * request into a helper call whose failures become ErrorOccured events rather than exceptions.
 * Activate must come first, since it subscribes to state changes and applies the current state at
 * once. Deactivate unsubscribes, switches the lights off if the connection is still ready and
 * releases the helpers. Dispose releases them too, and Release clears the fields, so running both
 * does no double release.
 */
using System;
using System.Collections.ObjectModel;
using Nokia.Chi.Product.UserInterface;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.ChiLightTest.Properties;
using Nokia.Chi.Connectivity;

namespace Nokia.CareSuite.PlugIns.ChiLightTest
{
    /// <summary>
    /// Model for light test plug-in, used for testing lights and camera flash
    /// </summary>
    public class ChiLightTestModel : IChiLightTestModel, IDisposable
    {
        /// <summary>
        /// Connection source kept for the model's lifetime; the helpers are rebuilt from it on each
        /// ready state.
        /// </summary>
        private readonly IChiTest chiTest;
        /// <summary>
        /// Null until a ready state is seen and set back to null by Release; a call made while it
        /// is null throws NullReferenceException, which the general catch in the public methods
        /// reports by its message.
        /// </summary>
        private ChiLightTestChannels lightTestChannels;
        private ChiLightTestCameraFlash lightTestCameraFlash;

        /// <summary>
        /// Error occurred event
        /// </summary>
        public event EventHandler<ChiLightTestErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Connection status changed event
        /// </summary>
        public event EventHandler<ChiTestStateChangedEventArgs> ChiTestStateChanged;

        /// <summary>
        /// Model constructor
        /// </summary>
        /// <param name="chiTest">CAD interface</param>
        /// <exception cref="ArgumentNullException">chiTest == null</exception>
        [System.CLSCompliant(false)]
        public ChiLightTestModel(IChiTest chiTest)
        {
            if (chiTest == null)
            {
                throw new ArgumentNullException("chiTest");
            }

            this.chiTest = chiTest;
        }
        
        /// <summary>
        /// Activator method, called when plug-in is started
        /// </summary>
        public void Activate()
        {
            chiTest.StateChanged += OnChiTestStateChanged;
            // A synthesized event with no old state brings the model in line with the connection
            // as it is now, so the helpers exist, or a disconnect is reported, without waiting for
            // the next change; ChiTestStateChanged subscribers are told as well.
            OnChiTestStateChanged(this, new ChiTestStateChangedEventArgs(null, new ChiTestState(chiTest.ConnectionId, chiTest.IsProductConnected, chiTest.IsReady)));
        }

        /// <summary>
        /// Deactivator method, called when plug-in is closed
        /// </summary>
        public void Deactivate()
        {
            // Unsubscribing first stops a late state change from rebuilding helpers that Release
            // is about to free.
            chiTest.StateChanged -= OnChiTestStateChanged;
            // The lights are switched off only while the connection is ready, because the helpers
            // exist only then.
            if (chiTest.IsReady)
            {
                AllChannelsOff();
            }

            Release();
        }

        /// <summary>
        /// Turn off all lights
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void AllChannelsOff()
        {
            // Each catch maps a failure that survived the helper's own retry to a user message,
            // and the final catch covers every other exception type, so failures are reported
            // through ErrorOccured rather than thrown.
            try
            {
                lightTestChannels.AllChannelsOff();
            }
            catch (System.TimeoutException)             
            {                
                SendErrorMessage("Phone is not responding. Check the connection and try again.");             
            }            
            catch (System.IO.InvalidDataException)             
            {                
                SendErrorMessage("Phone is not responding. Feature is not supported or message is not recognized by the device.");             
            }            
            catch (System.InvalidOperationException ex)             
            {                
                // Of the mapped cases, only this one appends the exception's own text to the
                // common prefix.
                SendErrorMessage("Phone is not responding. " + ex.Message);             
            }            
            catch (Nokia.Fuse.MessagingException)             
            {                
                SendErrorMessage("Phone is not responding. Messaging exception.");             
            }            
            catch (Exception ex)             
            {                
                SendErrorMessage(ex.Message);             
            }
        }

        /// <summary>
        /// Turn on all given lights
        /// </summary>
        /// <param name="channels">Selected channels</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void ChannelsOn(ReadOnlyCollection<LightChannel> channels)
        {
            // Each channel number n sets bit n-1 of the mask: channels 1 and 3 give 1 + 4 = 5.
            uint lightChannels = 0;
            int pow;
            foreach (LightChannel ch in channels)
            {
                pow = 1 << (ch.Number - 1);
                lightChannels += (uint)pow;
            }

            // An empty selection gives 0, and nothing is sent to the phone.
            if (lightChannels == 0)
            {
                return;
            }

            try
            {
                lightTestChannels.ChannelsOn(lightChannels);
            }
            catch (System.TimeoutException)             
            {                
                SendErrorMessage("Phone is not responding. Check the connection and try again.");             
            }            
            catch (System.IO.InvalidDataException)             
            {                
                SendErrorMessage("Phone is not responding. Feature is not supported or message is not recognized by the device.");             
            }            
            catch (System.InvalidOperationException ex)             
            {                
                SendErrorMessage("Phone is not responding. " + ex.Message);             
            }            
            catch (Nokia.Fuse.MessagingException)             
            {                
                SendErrorMessage("Phone is not responding. Messaging exception.");             
            }            
            catch (Exception ex)             
            {                
                SendErrorMessage(ex.Message);             
            }
        }

        /// <summary>
        /// Test camera flash
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public void CameraFlash()
        {
            // Flash failures are mapped to the same messages as the LED methods.
            try
            {
                lightTestCameraFlash.TestCameraFlash();
            }
            catch (System.TimeoutException)             
            {                
                SendErrorMessage("Phone is not responding. Check the connection and try again.");             
            }            
            catch (System.IO.InvalidDataException)             
            {                
                SendErrorMessage("Phone is not responding. Feature is not supported or message is not recognized by the device.");             
            }            
            catch (System.InvalidOperationException ex)             
            {                
                SendErrorMessage("Phone is not responding. " + ex.Message);             
            }            
            catch (Nokia.Fuse.MessagingException)             
            {                
                SendErrorMessage("Phone is not responding. Messaging exception.");             
            }            
            catch (Exception ex)             
            {                
                SendErrorMessage(ex.Message);             
            }
        }

        /// <summary>
        /// Get list of light channels to test
        /// </summary>
        /// <returns>A list of channels</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Catches general exceptions, so that all exceptions can be traced and shown to the user.")]
        public ReadOnlyCollection<LightChannel> Channels()
        {
            // Returned empty on every failure path, so after the error message the caller gets an
            // empty list rather than an exception.
            Collection<LightChannel> channels = new Collection<LightChannel>(); 
            LedChannels ledChannels;
            try
            {
                ledChannels = lightTestChannels.Channels();
            }
            catch (System.TimeoutException)
            {
                SendErrorMessage("Phone is not responding. Check the connection and try again.");
                return new ReadOnlyCollection<LightChannel>(channels);
            }
            catch (System.IO.InvalidDataException)
            {
                SendErrorMessage("Phone is not responding. Feature is not supported or message is not recognized by the device.");
                return new ReadOnlyCollection<LightChannel>(channels);
            }
            catch (System.InvalidOperationException ex)
            {
                SendErrorMessage("Phone is not responding. " + ex.Message);
                return new ReadOnlyCollection<LightChannel>(channels);
            }
            catch (Nokia.Fuse.MessagingException)
            {
                SendErrorMessage("Phone is not responding. Messaging exception.");
                return new ReadOnlyCollection<LightChannel>(channels);
            }
            catch (Exception ex)
            {
                SendErrorMessage(ex.Message);
                return new ReadOnlyCollection<LightChannel>(channels);
            }

            // LedChannelName and LedChannel are read as parallel arrays over the first
            // LedChannelsAmount entries; the channel number stored here is what ChannelsOn later
            // turns into a bit.
            for (int i = 0; i < ledChannels.LedChannelsAmount; i++)
            {
                channels.Add(new LightChannel { Name = ledChannels.LedChannelName[i], Number = (int)ledChannels.LedChannel[i] });
            }

            return new ReadOnlyCollection<LightChannel>(channels);
        }

        /// <summary>
        /// Dispose this instance
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Actual implementation of Dispose method.
        /// </summary> 
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Release runs only on the disposing path, since it calls into managed helper objects.
            if (disposing)
            {
                Release();
            }
        }

        /// <summary>
        /// Releases all resources used by this model
        /// </summary>
        private void Release()
        {
            if (lightTestChannels != null)
            {
                lightTestChannels.Release();
                // Clearing the field turns a second Release, such as Deactivate followed by
                // Dispose, into a no-op for this helper.
                lightTestChannels = null;
            }

            if (lightTestCameraFlash != null)
            {
                lightTestCameraFlash.Release();
                lightTestCameraFlash = null;
            }
        }
                
        /// <summary>
        /// Initialize light / flash tests
        /// </summary>
        private void Initialize()
        {
            // Each helper opens its own service from the same connection; a constructor's
            // InvalidOperationException propagates out of the state handler.
            lightTestChannels = new ChiLightTestChannels(chiTest);
            lightTestCameraFlash = new ChiLightTestCameraFlash(chiTest);            
        }

        /// <summary>
        /// Handles CAD connection state changes
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void OnChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            // Helpers from any previous state are freed first, so each change starts from nothing
            // and a not-ready state leaves both fields null.
            Release();
            if (e.NewState.IsReady)
            {
                Initialize();
            }
            else
            {
                ReportDeviceDisconnected();
            }

            // Subscribers are notified after the helpers are rebuilt, so a handler reacting to a
            // ready state can call the public methods right away; if Initialize threw, this event
            // is not raised.
            if (ChiTestStateChanged != null)
            {
                ChiTestStateChanged(this, e);
            }
        }

        /// <summary>
        /// Helper for sending an error message to UI
        /// </summary>
        /// <param name="errorMessage">Error message to send</param>
        private void SendErrorMessage(string errorMessage)
        {
            // Raised synchronously on the calling thread; with no subscribers the message is
            // dropped.
            if (ErrorOccured != null)
            {
                ChiLightTestErrorEventArgs errArgs = new ChiLightTestErrorEventArgs(errorMessage);
                ErrorOccured(this, errArgs);
            }
        }

        /// <summary>
        /// Helper for reporting a disconnect to UI
        /// </summary>
        private void ReportDeviceDisconnected()
        {
            if (ErrorOccured != null)
            {
                // Sent through the same ErrorOccured event, so the UI shows a disconnect like any
                // other error.
                ErrorOccured(this, new ChiLightTestErrorEventArgs(Resources.ProductDisconnectedMessage));
            }
        }
    }
}
