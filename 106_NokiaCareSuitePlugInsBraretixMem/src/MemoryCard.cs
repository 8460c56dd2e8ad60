/*
 * Performs single memory card operations on the device, each over a connection that is opened and
 * closed within the call. Both methods get an ISI connectivity provider, wrap it in a Braretix
 * connection, initialize it, issue one command and translate the integer reply into an enum. Any
 * failure is rethrown as InvalidOperationException. An access-denied error gets the localized
 * could-not-open message.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Braretix.Product.Connections;

namespace Nokia.CareSuite.PlugIns.BraretixMemoryCardTest
{
    public class MemoryCard
    {
        private IBraretixIsi braretix;

        public MemoryCard(IBraretixIsi braretix)
        {
            this.braretix = braretix;
        }

        public CardStatus ReadMemoryCardSwitchState(MMCardType cardType)
        {
            IBraretixConnections connection = null;
            ConnectivityProvider cp = null;

            try
            {
                cp = braretix.GetIsiConnectivity();
                connection = BraretixConnections.CreateInstance(cp.Connection);
                connection.Initialize();

                int switchState = connection.HotSwapSwitchState(cardType);
                // A reply of 0 means Removed; any other value, for example 1, is taken as
                // Inserted.
                return switchState == 0 ? CardStatus.Removed : CardStatus.Inserted;
            }
            catch (Exception exc)
            {
                // An access-denied Win32Exception, thrown directly or wrapped in a
                // TargetInvocationException, means the connection could not be opened and gets the
                // localized message. Other errors keep their own text after a fixed prefix.
                if ((exc is Win32Exception && exc.Message.Contains("Access is denied")) ||
                    (exc is TargetInvocationException && exc.InnerException is Win32Exception && exc.InnerException.Message.Contains("Access is denied")))
                {
                    throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpen);
                }

                throw new InvalidOperationException("Couldn't read memory card switch state from device." + Environment.NewLine + exc.Message);
            }
            finally
            {
                // Cleanup runs on success and failure alike. The connection is released first and
                // the provider disposed after it, each only if it was created before the failure.
                if (connection != null)
                {
                    connection.Release();
                }

                if (cp != null)
                {
                    try
                    {
                        cp.Dispose();    
                    }
                    catch (InvalidOperationException)
                    {
                        // An InvalidOperationException from Dispose is rethrown from the finally
                        // block, which replaces both the value being returned and any exception
                        // already propagating.
                        throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpen);    
                    }
                    
                }
            }
        }
        public MemoryCardStatus TestMemoryCard(MMCardType cardType)
        {
            IBraretixConnections connection = null;
            ConnectivityProvider cp = null;
            try
            {
                cp = braretix.GetIsiConnectivity();
                connection = BraretixConnections.CreateInstance(cp.Connection);
                connection.Initialize();

                // Here 0 is the passing result, the reverse of the switch read where 0 meant
                // Removed; any nonzero reply counts as a failed test.
                return connection.MMCProductionTest(cardType) == 0 ? MemoryCardStatus.CardTestSucceeded : MemoryCardStatus.CardTestFailed;
            }
            catch (Exception exc)
            {
                if ((exc is Win32Exception && exc.Message.Contains("Access is denied")) ||
                    (exc is TargetInvocationException && exc.InnerException is Win32Exception && exc.InnerException.Message.Contains("Access is denied")))
                {
                    throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpen);
                }

                throw new InvalidOperationException("Couldn't perform memory card test in device." + Environment.NewLine + exc.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Release();
                }

                if (cp != null)
                {
                    try
                    {
                        cp.Dispose();
                    }
                    catch (InvalidOperationException)
                    {
                        throw new InvalidOperationException(Properties.Resources.ConnectionCouldNotOpen);
                    }
                }
            }
        }
    }
}
