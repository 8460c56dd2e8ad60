namespace Nokia.CareSuite.PlugIns.ChiDualSimTest {

    using System;
    using System.IO;
    using Nokia.CareSuite.PlugIns.ChiDualSimTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Chi.Connectivity;
    using Nokia.Chi.Product.Sim;
    using Nokia.Fuse;

    /// <summary>
    /// Provides functions to communicate with the sim layer via the Castor.Chi.dll (CHI) library.
    /// </summary>
    public class Sim {
        
        /// <summary>
        /// SIM interface type index
        /// </summary>
        private const int SimIfType = 1;

        /// <summary>
        /// CHI interface to device
        /// </summary>
        private IChiSim chiSim;

        /// <summary>
        /// Initializes a new instance of the <see cref="Sim"/> class.
        /// </summary>
        /// <param name="chi">A chi class for sim devices</param>
        [System.CLSCompliant(false)]
        public Sim(IChiTest chi) {
            IChiConnection chiConnection = chi.GetConnection();
            this.chiSim = ChiSim.CreateInstance(chiConnection);

            if (this.chiSim == null) {
                throw new InvalidOperationException(Resources.ChiSimInitializationFailed);
            }

            this.chiSim.Initialize();
            this.chiSim.ResponseTimeout = TimeSpan.FromSeconds(7);
        }

        /// <summary>
        /// Releases this instance.
        /// </summary>
        public void Release() {
            if (this.chiSim != null) {
                this.chiSim.Release();
                this.chiSim = null;
            }
        }

        /// <summary>
        /// Gets the sim presence status.
        /// </summary>
        /// <param name="slot">X- slot 0 = Left (primary) / slot 1 = Right (secondary) SIM card slot</param>
        /// <returns>Sim presence status from device</returns>
        public SimPresenceStatus ReadSimPresenceStatus(int slot) {
            bool insertStatus;
            try {
                Func<bool> method = () => this.chiSim.IsSimInserted(slot, Sim.SimIfType);
                insertStatus = this.ReadFromDevice(method, Resources.OperationFailure);
                return insertStatus == true ? SimPresenceStatus.SimPresent : SimPresenceStatus.SimNotFound;
            } catch (InvalidOperationException) {
            }
            return SimPresenceStatus.NotExecuted;
        }

        /// <summary>
        /// Gets the sim test status.
        /// </summary>
        /// <param name="slot">X- slot 0 = Left (primary) / slot 1 = Right (secondary) SIM card slot</param>
        /// <returns>Sim test status from device</returns>
        public SimTestStatus ReadSimTestStatus(int slot) {
            int testStatus;
            try {
                Func<int> method = () => this.chiSim.GetDualSimStatus(slot, Sim.SimIfType);
                testStatus = this.ReadFromDevice(method, Resources.OperationFailure);
                return testStatus == 0 ? SimTestStatus.SimTestSucceeded : SimTestStatus.SimTestFailed;
            } catch (InvalidOperationException) {
            }
            return SimTestStatus.NotExecuted;
        }

        /// <summary>
        /// Method to check if the given method throws an exception. If exception thrown returns false
        /// </summary>
        /// <typeparam name="T">type of method result eg.boolean,integer,string... etc</typeparam>
        /// <param name="method">method whose return value to be checked</param>
        /// <param name="methodResult">value of called method's return result</param>
        /// <returns>true if success, false if failure</returns>
        private static bool TrySendCommand<T>(Func<T> method, out T methodResult) {
            methodResult = default(T);
            try {
                methodResult = method();
            } catch (ChiDeviceAuthenticationException) {
                return false;
            } catch (ChiDeviceException) {
                return false;
            } catch (MessagingException) {
                return false;
            } catch (InvalidOperationException) {
                return false;
            } catch (NullReferenceException) {
                return false;
            } catch (TimeoutException) {
                return false;
            } catch (InvalidDataException) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a value from given method. If method fails to return value, exception is thrown.
        /// </summary>
        /// <typeparam name="T">type of method result eg.boolean,integer,string... etc</typeparam>
        /// <param name="command">method whose return value to be checked</param>
        /// <param name="failMessage">this message is given to exception</param>
        /// <returns>method return value. Type depending on given method</returns>
        private T ReadFromDevice<T>(Func<T> command, string failMessage) {
            T result;
            if (TrySendCommand(command, out result)) {
                return result;
            }

            throw new InvalidOperationException(failMessage);
        }
    }
}
