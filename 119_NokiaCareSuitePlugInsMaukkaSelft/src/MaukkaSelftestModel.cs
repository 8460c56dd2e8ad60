/*
 * Drives the selftest plug-in: it watches the AT connection state, keeps the view's result list in
 * step with it, and runs the chosen tests when asked. Activate subscribes to state changes and
 * replays the current state at once. Each state change rebuilds the list with one checked row per
 * test, and adds the TE-line row only when the product's type designator matches. OnRunTest resets
 * the rows to Not run and reads the check marks back by position. It then runs each checked test
 * over the shared AT connection and writes Passed or Failed into that test's row. Rows are found
 * by their test-name text, so the names used when adding and when updating rows must match.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Nokia.CareSuite.ProductAdaptation;
using Nokia.Sirrah.Info;
using Nokia.Sirrah;

namespace Nokia.CareSuite.PlugIns.MaukkaSelftest
{
	/// <summary>
	/// Provides the implementation for the selftest plugin.
	/// </summary>
    public class MaukkaSelftestModel : IActivatable
	{
        /// <summary>
        /// AT connection that raises the state events and is handed to every test object this class
        /// creates.
        /// </summary>
        private ISirrahAt sirrahAt;
        /// <summary>
        /// Used only to reach the ISI connectivity from which the type designator is read.
        /// </summary>
        private ISirrahIsi sirrahIsi;
		private IMaukkaSelftestView view;

        /// <summary>
		/// Initializes a new instance of the MaukkaSelftestModel class.
		/// </summary>
		[CLSCompliant( false )]
        public MaukkaSelftestModel( ISirrahAt sirrahAt, ISirrahIsi sirrahIsi, IMaukkaSelftestView view )
		{
            // All three references are required; a null one stops construction with
            // ArgumentNullException naming that parameter.
            if (sirrahAt == null)
            {
                throw new ArgumentNullException("sirrahAt");
            }
            if (sirrahIsi == null)
            {
                throw new ArgumentNullException("sirrahIsi");
            }

            if ( view == null )
			{
				throw new ArgumentNullException( "view" );
			} // end of if

            this.sirrahAt = sirrahAt;
            this.sirrahIsi = sirrahIsi;
            this.view = view;
		}

        /// <summary>
        /// Activates PlugIn - registers events.
        /// </summary>
        public void Activate()
        {
            // Subscribe first, then replay the current state as both the old and the new state, so
            // the list and controls match the connection without waiting for the next change.
            this.sirrahAt.StateChanged += this.OnSirrahStateChanged;
            OnSirrahStateChanged(this, new SirrahStateChangedEventArgs(this.sirrahAt.GetState(), this.sirrahAt.GetState()));
        }

        /// <summary>
        /// Deactivates PlugIn - unregisters events.
        /// </summary>
        public void Deactivate()
        {
            // Only stops further rebuilds on state changes; the view keeps whatever it last
            // showed.
            this.sirrahAt.StateChanged -= this.OnSirrahStateChanged;
        }

        /// <summary>
        /// Reads the product's type designator over ISI, creating and initializing a fresh reader
        /// on every call. Any of the four caught exceptions yields an empty string, which contains
        /// none of the substrings IsRivendell looks for, so a failed read is handled as a product
        /// without the TE-line test.
        /// </summary>
        public string GetTypeDesignator()
        {
            string typeDesignator;
            try
            {
                // get TDSCR
                ISirrahInfoIsi sirrahInfo = Nokia.Sirrah.Info.SirrahInfo.CreateInstance(this.sirrahIsi.GetIsiConnectivity());
                sirrahInfo.Initialize();
                typeDesignator = sirrahInfo.ReadTypeDesignator();
            }
            catch (System.ArgumentNullException)
            {
                // happens if product is unsupported one
                return string.Empty;
            }
            catch (Nokia.Sirrah.InvalidResponseException)
            {
                return string.Empty;
            }
            catch (System.InvalidOperationException)
            {
                // cannot connect product
                return string.Empty;
            }
            catch (System.TimeoutException)
            {
                return string.Empty;
            }

            return typeDesignator;
        }

		/// <summary>
		/// Starts the selftest.
		/// </summary>
        public void OnRunTest()
		{
			// Hide any earlier error and lock the checkboxes, list and Run button for the run;
			// they are unlocked again at the end of this method.
			this.view.SetWarningVisible( false );
			this.view.EnableControls( false );

            // Every row first shows Not run in black with empty details, so a test left unchecked
            // or cut short by an exception keeps that text.
            view.UpdateResult("ST_CAMERA_IF_TEST", "Not run", string.Empty, Color.Black);
            view.UpdateResult("ST_DISPLAY_TEST", "Not run", string.Empty, Color.Black);
            view.UpdateResult("ST_KEYBOARD_SHORT_CIRCUIT_TEST", "Not run", string.Empty, Color.Black);
            view.UpdateResult("ST_MEMORY_CARD_SHORT_CIRCUIT_TEST", "Not run", string.Empty, Color.Black);
            view.UpdateResult("ST_SIM_2_SHORT_CIRCUIT_TEST", "Not run", string.Empty, Color.Black);
            // IsRivendell reads the type designator from the product again, so each check costs
            // another round trip.
            if (IsRivendell())
            {
                view.UpdateResult("ST_DISPLAY_TE_LINE_TEST", "Not run", string.Empty, Color.Black);
            }
            
            // Check marks come back in row order, so indexes 0 to 5 follow the order in which
            // OnSirrahStateChanged added the rows: camera, display, keyboard, memory card, SIM,
            // then TE-line.
            IList<bool> selected = this.view.SelectedItems();

            // An exception from any test ends the run there; tests after it keep Not run.
            try
            {
                // Camera
                if (selected[0])
                {
                    MaukkaSelftestCamera test = new MaukkaSelftestCamera( this.sirrahAt );
                    // Any status other than Ok counts as a failure; a failed row gets empty
                    // details, while a passed row shows the test's DetailedResult.
                    if ( test.Run() == MaukkaTestStatus.Ok )
                    {
                        view.UpdateResult("ST_CAMERA_IF_TEST", "Passed", test.DetailedResult, Color.DarkGreen);
                    }
                    else
                    {
                        view.UpdateResult("ST_CAMERA_IF_TEST", "Failed", string.Empty, Color.Red);
                    }
                }

                // display
                if (selected[1])
                {
                    MaukkaSelftestDisplay test = new MaukkaSelftestDisplay( this.sirrahAt );
                    if ( test.Run() == MaukkaTestStatus.Ok )
                    {
                        view.UpdateResult("ST_DISPLAY_TEST", "Passed", test.DetailedResult, Color.DarkGreen);
                    }
                    else
                    {
                        view.UpdateResult("ST_DISPLAY_TEST", "Failed", string.Empty, Color.Red);
                    }
                }

                // keyboard
                if (selected[2])
                {
                    MaukkaSelftestKeyboard test = new MaukkaSelftestKeyboard( this.sirrahAt );
                    if ( test.Run() == MaukkaTestStatus.Ok )
                    {
                        view.UpdateResult("ST_KEYBOARD_SHORT_CIRCUIT_TEST", "Passed", test.DetailedResult, Color.DarkGreen);
                    }
                    else
                    {
                        view.UpdateResult("ST_KEYBOARD_SHORT_CIRCUIT_TEST", "Failed", string.Empty, Color.Red);
                    }
                }

                // memory card
                if (selected[3])
                {
                    MaukkaSelftestMemoryCard test = new MaukkaSelftestMemoryCard( this.sirrahAt );
                    if ( test.Run() == MaukkaTestStatus.Ok )
                    {
                        view.UpdateResult("ST_MEMORY_CARD_SHORT_CIRCUIT_TEST", "Passed", test.DetailedResult, Color.DarkGreen);
                    }
                    else
                    {
                        view.UpdateResult("ST_MEMORY_CARD_SHORT_CIRCUIT_TEST", "Failed", string.Empty, Color.Red);
                    }
                }

                // SIM
                if (selected[4])
                {
                    MaukkaSelftestSim test = new MaukkaSelftestSim( this.sirrahAt );
                    if ( test.Run() == MaukkaTestStatus.Ok )
                    {
                        view.UpdateResult("ST_SIM_2_SHORT_CIRCUIT_TEST", "Passed", test.DetailedResult, Color.DarkGreen);
                    }
                    else
                    {
                        view.UpdateResult("ST_SIM_2_SHORT_CIRCUIT_TEST", "Failed", string.Empty, Color.Red);
                    }
                }

                // Display TE-line
                if (selected.Count > 5 && IsRivendell() && selected[5])
                {
                    // Reached only when the product matched on this call and the sixth row is
                    // checked; because the row count is tested first, selected[5] is never read for
                    // a product that was given only five rows.
                    MaukkaSelftestTeLine test = new MaukkaSelftestTeLine(this.sirrahAt);
                    if (test.Run() == MaukkaTestStatus.Ok)
                    {
                        view.UpdateResult("ST_DISPLAY_TE_LINE_TEST", "Passed", test.DetailedResult, Color.DarkGreen);
                    }
                    else
                    {
                        view.UpdateResult("ST_DISPLAY_TE_LINE_TEST", "Failed", string.Empty, Color.Red);
                    }
                }
            }
            catch (System.InvalidOperationException ioex)
            {
                // The message goes to the warning note and execution continues to re-enable the
                // controls below.
                OnErrorOccured("Error occured: " + ioex);
            }
            catch (Nokia.Fuse.FuseException fuseex)
            {
                // Only the inner exception is shown; if it is null, string concatenation leaves
                // just the prefix.
                OnErrorOccured("Error occured: " + fuseex.InnerException);
            }
            catch (System.TimeoutException tex)
            {
                OnErrorOccured("Error occured: " + tex);
            }
            catch (Nokia.Sirrah.InvalidResponseException irex)
            {
                OnErrorOccured("Error occured: " + irex);
            }

			// Enable controls
			this.view.EnableControls( true );
		}

        /// <summary>
        /// Returns true if the type designator of the current product is one that supports the TE-line test.
        /// </summary>
        private bool IsRivendell()
        {
            // Matches substrings anywhere in the designator, so any designator containing one of
            // the three digit groups qualifies, and an empty designator never does.
            string typeDesignator = GetTypeDesignator();
            if (typeDesignator.Contains("969") || typeDesignator.Contains("970") || typeDesignator.Contains("971"))
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// Invoked for while selftest is running error will occur.
		/// </summary>
		/// <param name="message">Error message to show.</param>
		private void OnErrorOccured( string message )
		{
			// Shows the message in the overview's warning note and leaves the controls as they
			// are.
			this.view.SetWarningVisible( true );
			this.view.SetWarningText( message );
		}

        /// <summary>
        /// Invoked when connection state changes.
        /// </summary>
        private void OnSirrahStateChanged(object sender, SirrahStateChangedEventArgs args)
        {
            // Rebuilds the list from scratch on every state change, so earlier results are lost;
            // all rows start checked with empty status and details, whatever the select-all box
            // shows.
            view.ClearResults();
            view.AddResult("ST_CAMERA_IF_TEST", string.Empty, string.Empty, true);
            view.AddResult("ST_DISPLAY_TEST", string.Empty, string.Empty, true);
            view.AddResult("ST_KEYBOARD_SHORT_CIRCUIT_TEST", string.Empty, string.Empty, true);
            view.AddResult("ST_MEMORY_CARD_SHORT_CIRCUIT_TEST", string.Empty, string.Empty, true);
            view.AddResult("ST_SIM_2_SHORT_CIRCUIT_TEST", string.Empty, string.Empty, true);
		    // Controls open only when the product is both connected and ready; otherwise the five
		    // rows stay visible but disabled under the no-product warning.
		    if (args.NewState.IsProductConnected && args.NewState.IsReady)
		    {
		        // Enable controls
		        this.view.EnableControls( true );
		        this.view.SetWarningVisible( false );

                // The TE-line row is added last so that its position matches index 5 in OnRunTest.
                if (IsRivendell())
		        {
                    view.AddResult("ST_DISPLAY_TE_LINE_TEST", string.Empty, string.Empty, true);
		        }
		    }
            else
		    {
                // Disable controls
                this.view.EnableControls( false );
                this.view.SetWarningVisible( true );
                this.view.SetWarningText( MaukkaSelftest.Properties.Resources.NoProductConnected );
            }
        }
    } // end of class MaukkaSelftestModel
}
