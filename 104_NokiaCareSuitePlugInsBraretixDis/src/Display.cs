/*
 * Shows one test pattern on the product's main display. It opens a connection, creates a
 * user-interface object on it, initializes that object and asks for the picture, then releases
 * both again. Each pattern request opens its own connection; nothing stays open between calls.
 * SetTestPattern gives the device two attempts and reports final failure as
 * InvalidOperationException, which the model catches.
 */
using System;
using System.IO;

using Nokia.CareSuite.PlugIns.BraretixDisplayTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Braretix;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Product.UserInterface;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    public class Display
    {
        /// <summary>
        /// Index of the display to draw on, passed to DisplayTestPicture.
        /// </summary>
        private const int MainDisplay = 0;
        private readonly IBraretixIsi braretix;

        public Display(IBraretixIsi braretixIsi)
        {
            if (braretixIsi == null)
            {
                throw new ArgumentNullException("braretixIsi");
            }

            braretix = braretixIsi;
        }

        public void SetTestPattern(DisplayPattern pattern)
        {
            if (this.TrySetTestPattern(pattern))
            {
                return;
            }

            // One retry; only a second failure throws.
            if (!this.TrySetTestPattern(pattern))
            {
                throw new InvalidOperationException(Resources.DisplayTestFailedMessage);
            }
        }

        private bool TrySetTestPattern(DisplayPattern pattern)
        {
            // Declared outside the try so that finally can release whatever was created before a
            // failure.
            ConnectivityProvider braretixIsi = null;
            IBraretixUserInterface ui = null;
            try
            {
                braretixIsi = braretix.GetIsiConnectivity();
                ui = BraretixUserInterface.CreateInstance(braretixIsi.Connection);
                ui.Initialize();
                ui.DisplayTestPicture(MainDisplay, pattern);
            }
            catch (BraretixDeviceException)
            {
                // Every failure, whatever its type, becomes false so the caller can retry. Each
                // specific catch behaves the same as the general one at the end.
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (NullReferenceException)
            {
                return false;
            }
            catch (TimeoutException)
            {
                return false;
            }
            catch (InvalidDataException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The interface is released before the connection it was created on is disposed.
                if (ui != null)
                {
                    ui.Release();
                }

                if (braretixIsi != null)
                {
                    try
                    {
                        braretixIsi.Dispose();
                    }
                    catch (InvalidOperationException)
                    {
                        // A dispose failure is rethrown from finally. It therefore leaves
                        // TrySetTestPattern as an exception instead of false, and SetTestPattern
                        // does not retry.
                        throw new InvalidOperationException(Resources.ConnectionCouldNotOpen);
                    }
                }
            }

            return true;
        }
    }
}
