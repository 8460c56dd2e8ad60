/*
 * Talks to a memory card through CHI connections built from the test product's connection. The
 * constructor creates and initializes those connections and throws InvalidOperationException when
 * none can be created; Release frees them. Each reading goes through ReadFromDevice, which tries
 * the command, re-initializes the connections once on failure and retries. When both attempts
 * fail, the public methods return a NotExecuted status instead of throwing.
 */
namespace Nokia.CareSuite.PlugIns.ChiMemoryCardTest
{
    using System;
    using System.IO;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.ChiMemoryCardTest.Properties;
    using Nokia.Chi;
    using Nokia.Chi.Connectivity;
    using Nokia.Chi.Product.Connections;
    using Nokia.Fuse;

    /// <summary>
    /// Represents memory card.
    /// </summary>
    public class MemoryCard
    {
        /// <summary>
        /// Card index passed to MemoryCardStatus in TestMemoryCard.
        /// </summary>
        private const int CardNumber = 1;
        private readonly IChiConnections chiConnections;

        /// <summary>
        /// Initializes a new instance of the MemoryCard class.
        /// </summary>
        /// <param name="chi">Test product.</param>
        /// <exception cref="InvalidOperationException">CHI connections creation failed or product
        /// is not in TEST mode.</exception>
        [CLSCompliant(false)]
        public MemoryCard(IChiTest chi)
        {
            var connection = chi.GetConnection();
            chiConnections = ChiConnections.CreateInstance(connection);
            if (chiConnections == null)
            {
                throw new InvalidOperationException(Resources.ChiConnectionsInitializationFailed);
            }
            // Must succeed before any reading; an exception thrown here escapes the constructor,
            // and the model catches only InvalidOperationException.
            chiConnections.Initialize();
        }

        /// <summary>
        /// Releases CHI connections if they were initialized.
        /// </summary>
        public void Release()
        {
            if (chiConnections != null)
            {
                chiConnections.Release();
            }
        }
        
        /// <summary>
        /// Reads memory card's switch state.
        /// </summary>
        /// <returns>Memory card switch state reading result.</returns>
        public SwitchStatus ReadMemoryCardSwitchState()
        {           
            try
            {
                var readMemoryCardSwitch = ReadFromDevice(() => chiConnections.SwitchStateRead(2048), 
                    Resources.OperationFailure);
                // Only the first entry counts: a true status gives CardPresent, false gives
                // NoCard, and a null or empty result falls through to NotExecuted.
                if (readMemoryCardSwitch != null && readMemoryCardSwitch.Length > 0)
                {
                    return readMemoryCardSwitch[0].Status ? SwitchStatus.CardPresent : SwitchStatus.NoCard; 
                }
            }
            catch (InvalidOperationException)
            {
            }
            return SwitchStatus.NotExecuted;
        }

        /// <summary>
        /// Tests memory card.
        /// </summary>
        /// <returns>Memory card test result.</returns>
        public MemoryCardStatus TestMemoryCard()
        {
            try
            {
                var status = ReadFromDevice(() => chiConnections.MemoryCardStatus(CardNumber), Resources.OperationFailure);

                // Only the codes 255 and 0 map to a result; any other returned value ends in
                // CardTestNotExecuted, as does a failed read.
                if (status == 255)
                {
                    return MemoryCardStatus.CardTestFailed;
                }

                if (status == 0)
                {
                    return MemoryCardStatus.CardTestSucceeded;                    
                }
            }
            catch (InvalidOperationException)
            {
            }
            return MemoryCardStatus.CardTestNotExecuted;
        }

        /// <summary>
        /// Returns false and leaves methodResult at default(T) when the command throws one of the
        /// five listed exception types; any other exception passes through to the caller.
        /// </summary>
        private static bool TrySendCommand<T>(Func<T> method, out T methodResult)
        {
            methodResult = default(T);

            try
            {
                methodResult = method.Invoke();
            }
            catch (MessagingException)
            {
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
            catch (InvalidDataException)
            {
                return false;
            }
            catch (TimeoutException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// For example, a first attempt that times out triggers Initialize and a second attempt; if
        /// that succeeds its value is returned, otherwise failMessage is thrown as
        /// InvalidOperationException, which both public readers catch. Exceptions from Initialize
        /// itself are not caught here.
        /// </summary>
        private T ReadFromDevice<T>(Func<T> command, string failMessage)
        {
            T result;
            if (TrySendCommand(command, out result))
            {
                return result;
            }
            chiConnections.Initialize();

            if (!TrySendCommand(command, out result))
            {
                throw new InvalidOperationException(failMessage);
            }
            return result;
        }
    }
}
