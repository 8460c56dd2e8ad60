/*
 * Shows test pictures on the handset's display through an IChiUserInterface created from the test
 * adaptation's connection. The constructor creates and initializes that interface. SetTestPattern
 * relies on it, and Release ends its use.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.Chi.Product.UserInterface;
using Nokia.Fuse;

namespace Nokia.CareSuite.PlugIns.ChiDisplayTest
{
	public class Display
	{
		/// <summary>
		/// Display index passed to DisplayTestPicture for every pattern.
		/// </summary>
		private const int MainDisplay = 0;

		private IChiUserInterface chiUserInterface;

		[CLSCompliant(false)]
		public Display(ProductAdaptation.IChiTest chi)
		{
			var connection = chi.GetConnection();
			chiUserInterface = ChiUserInterface.CreateInstance(connection);

			if (chiUserInterface == null)
			    throw new InvalidOperationException("Could not initialize ChiUserInterface.");

			// Initialize runs before any picture request; SetTestPattern calls it again only to
			// recover from a failed attempt.
			chiUserInterface.Initialize();
		}

        /// <summary>
        /// Display releasing.
        /// </summary>
        public void Release()
        {
            // The null check makes a second Release do nothing.
            if (chiUserInterface != null)
            {
                chiUserInterface.Release();
                chiUserInterface = null;
            }
        }

		public void SetTestPattern(DisplayPattern pattern)
		{
			// Makes at most two attempts: if the first times out, the interface is reinitialized
			// and tried once more, and a second failure becomes an InvalidOperationException.
			if (!TrySetTestPattern(pattern))
			{
				chiUserInterface.Initialize();

				if (!TrySetTestPattern(pattern))
				{
					throw new InvalidOperationException("Could not set display pattern.");
				}
			}
		}

		/// <summary>
		/// Turns only the five listed exception types into false; any other exception reaches the
		/// caller of SetTestPattern.
		/// </summary>
		private bool TrySetTestPattern(DisplayPattern pattern)
		{
			try
			{
				chiUserInterface.DisplayTestPicture(MainDisplay, pattern);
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
			catch (System.IO.InvalidDataException)
			{
				return false;
			}
			return true;
		}
	}
}
