/*
 * Stand-in for the Chi connections test library (Nokia.Chi.Product.Connections, which sends the
 * test server messages to the phone): switch states and the memory card test answer from the
 * simulated phone (STANDIN_PHONE, chi.* keys in stubs/README.md) through FuseLib.ChiPhone.
 */
using System;
using FuseLib;
using Nokia.Chi.Connectivity;

namespace Nokia.Chi.Product.Connections
{
    /// <summary>
    /// State of one switch of the product.
    /// </summary>
    public struct SwitchStateInfoStruct
    {
        public int SwitchId;
        public bool Status;
    }

    /// <summary>
    /// Connection (switch and memory card) tests of a Chi product.
    /// </summary>
    public interface IChiConnections : IInitializable, IReleasable
    {
        /// <summary>Runs the memory card test of a card slot; returns its status (0 = OK, 255 = failed).</summary>
        int MemoryCardStatus(int cardnumber);

        /// <summary>Reads the state of a switch.</summary>
        SwitchStateInfoStruct[] SwitchStateRead(int switchId);

        /// <summary>Reads whether a plug is in the AV (headset) connector (1 = detected, 0 = not).</summary>
        int AvPlugStatus();
    }

    /// <summary>
    /// Connection tests of a Chi product on a Chi connection.
    /// </summary>
    public class ChiConnections : IChiConnections
    {
        private bool initialized;

        protected ChiConnections(IChiConnection chiConnection)
        {
            if (chiConnection == null)
            {
                throw new ArgumentNullException("chiConnection");
            }
        }

        /// <summary>
        /// Creates the connection tests on a Chi connection.
        /// </summary>
        [CLSCompliant(false)]
        public static IChiConnections CreateInstance(IChiConnection chiConnection)
        {
            return new ChiConnections(chiConnection);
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

        public int MemoryCardStatus(int cardnumber)
        {
            CheckInitialized();
            return ChiPhone.ReadInt("chi.memorycard" + cardnumber + ".status");
        }

        public SwitchStateInfoStruct[] SwitchStateRead(int switchId)
        {
            CheckInitialized();
            return new[] { new SwitchStateInfoStruct { SwitchId = switchId, Status = ChiPhone.ReadInt("chi.switch." + switchId) != 0 } };
        }

        public int AvPlugStatus()
        {
            CheckInitialized();
            return ChiPhone.ReadInt("chi.avplug");
        }

        private void CheckInitialized()
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }
        }
    }
}
