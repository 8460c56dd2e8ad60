/*
 * Wraps the SIM chip interface of a test connection: the constructor creates and initializes it,
 * and Release frees it. Each reader goes through ReadFromDevice, which tries once, reinitializes
 * the chip on failure and tries again. The readers turn a second failure into NotExecuted rather
 * than an exception.
 */
namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
	using System;
	using System.IO;
	using Chi.Product.Sim;
	using Fuse;
	using Nokia.CareSuite.ProductAdaptation;

	public class Sim
	{
		private const int Slot = 1;
		private const int SimIfType = 1;

		private readonly IChiSim chiSim; 

		[CLSCompliant(false)]
		public Sim(IChiTest chi)
		{
			var chiConnection = chi.GetConnection();
			this.chiSim = ChiSim.CreateInstance(chiConnection);
			// A null instance is reported with the localized initialization failure message before
			// Initialize is reached.
			if (this.chiSim == null)
            {
                throw new InvalidOperationException(Properties.Resources.ChiSimInitializationFailed);
            }
			this.chiSim.Initialize();
		}

		public void Release()
		{
			if (this.chiSim != null)
			{
				this.chiSim.Release();
			}
		}

        public SimPresenceStatus ReadSimPresenceStatus()
		{
			try
			{
				var isSimInserted = this.ReadFromDevice(
					() => this.chiSim.IsSimInserted(Slot, SimIfType),
					Properties.Resources.OperationFailure);

				return isSimInserted ? SimPresenceStatus.SimPresent : SimPresenceStatus.SimNotFound;
			}
			catch (InvalidOperationException)
			{
			}

			return SimPresenceStatus.NotExecuted;
		}

		public SimTestStatus ReadSimTestStatus()
		{
			try
			{
				var simTestStatus = this.ReadFromDevice(
					() => this.chiSim.GetDualSimStatus(Slot, SimIfType),
					Properties.Resources.OperationFailure);

				// Only 0 gives Ok; any nonzero status, such as 3, reads as NotOk.
				return simTestStatus == 0 ? SimTestStatus.SimTestSucceeded : SimTestStatus.SimTestFailed;
			}
			catch (InvalidOperationException)
			{
			}

			return SimTestStatus.NotExecuted;
		}

		/// <summary>
		/// Only the five exception types caught below count as a failed send. Any other exception
		/// passes up to the caller.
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
            catch (TimeoutException)
            {
                return false;
            }
            catch (InvalidDataException)
            {
                return false;
            }

			return true;
		}

        private T ReadFromDevice<T>(Func<T> command, string failMessage)
        {
            T result;
            if (TrySendCommand(command, out result))
            {
                return result;
            }

            // If Initialize itself throws, the exception is not caught here, and the readers catch
            // only InvalidOperationException.
            this.chiSim.Initialize();

            if (!TrySendCommand(command, out result))
            {
                throw new InvalidOperationException(failMessage);
            }

            return result;
        }
	}
}
