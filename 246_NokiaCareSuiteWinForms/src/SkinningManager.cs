/*
 * Wraps one SkinCrafter engine in a single shared object that callers reach through Instance().
 * Calls must go in order: Initialize starts the engine, registers licence keys and sets up
 * decoration; LoadSkin reads a skin from a file or stream and applies it; only then do the
 * Decorate and DoNotDecorate methods pass window handles to the engine. Every public method reads
 * the _managerState field first, so a call out of order throws before reaching the engine.
 * Deinitialize shuts the engine down and resets the state so the cycle can start again. Unexpected
 * engine errors are wrapped in the program's own exception types.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using DMSoft;
using Nokia.CareSuite.WinForms;

namespace Nokia.CareSuite.WinForms
{
    /// <summary>
    /// SkinningManager class provides methods for initializing skin component, loading skin and
    /// decorating framework's controls to use the skin. The class is implemented using Singleton
    /// design pattern since there should not be more than one instace of this class in one application instance.
    /// </summary>
    public sealed class SkinningManager
    {
        #region Data_Members
        /// <summary>
        /// Created by Initialize and used by every load and decorate call; Deinitialize does not
        /// clear it, so it keeps pointing at the last engine object.
        /// </summary>
        private SkinCrafter _skinCrafter;

        /// <summary>
        /// The one shared instance, created by the first call to Instance().
        /// </summary>
        private static SkinningManager _instance;

        /// <summary>
        /// Lifecycle flag: Initialize sets InitializationDoneSkinNotLoaded, a successful LoadSkin
        /// sets Initialized, Deinitialize sets NotInitialized, and a wrapped failure sets
        /// Malfunction.
        /// </summary>
        private SkinningManagerState _managerState;
        #endregion

        #region Properties
        /// <summary>
        /// SkinningManager's readable and writable state property.
        /// </summary>
        public SkinningManagerState State
        {
            get { return _managerState; }
            // Writing the state skips the lifecycle steps; every later call is judged only by the
            // stored value.
            set { _managerState = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default and only constructor of SkinningManager class.
        /// </summary>
        private SkinningManager()
        {
            // Instance is created when somebody calls Instance()-method.
            Trace.WriteLine( "CS: "
                    + Thread.CurrentThread.Name
                    + ". SkinningManager: Constructor." );
        }
        #endregion

        #region Public_Methods
        /// <summary>
        /// This method returns an singleton instance of SkinningManager class.
        /// </summary>
        /// <returns>
        /// SkinningManager class singleton instance.
        /// </returns>
        public static SkinningManager Instance()
        {
            // The first call creates the instance and every later call returns that same object,
            // so the state and the engine are shared by all callers.
            if (_instance == null)
            {   
                _instance = new SkinningManager();
            }

            return _instance;
        }

        /// <summary>
        /// This method loads skin from skin file which can be compressed.
        /// </summary>
        /// <param name="skinFile">
        /// String that must contain skin's path + file name that is loaded i.e. "C:\\applications\\skins\\cstheme.skin"
        /// </param>
        /// <exception cref="ArgumentException">
        /// Thrown if the parameter is null or an empty string "".
        /// </exception>
        /// <exception cref="SkinningManagerNotInitializedException">
        /// Thrown if SkinningManager is not initialized of and/or the skin component
        /// has not been initialized, i.e. don't know which skin to be used.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown if skin is already loaded and SkinningManager tries to load skin file again.
        /// </exception>
        /// <exception cref="SkinningManagerMalfunctionedException">
        /// Thrown if an error occurred while loading skin from a file.
        /// </exception>
        public void LoadSkin( String skinFile )
        {
            try
            {
                // Argument checks come before state checks, so a null or empty path fails with
                // ArgumentException even when the manager has not been initialized.
                if(String.IsNullOrEmpty(skinFile))
                {
                    throw new ArgumentException("When loading skin from file, the file name cannot be null or empty.", "skinFile");
                }
                
                if(_managerState == SkinningManagerState.NotInitialized)
                {
                    throw new SkinningManagerNotInitializedException("Skin cannot be loaded before the SkinningManager has been initialized.");
                }

                // Only one load is accepted per initialization; after a successful load this
                // throws until Deinitialize and Initialize have run again.
                if( _managerState == SkinningManagerState.Initialized )
                {
                    throw new InvalidOperationException("Skin already loaded.");
                }

                Trace.WriteLine( "CS: "
                    + Thread.CurrentThread.Name
                    + ". SkinningManager: Loading skin from file." );

                // File is opened from file system
                if( _skinCrafter.LoadSkinFromFile( skinFile ) != 0 )
                {
                	// A nonzero load result is only traced; execution still goes on to ApplySkin
                	// and the state still becomes Initialized.
                	Trace.WriteLine( "CS: "
                    + Thread.CurrentThread.Name
                    + ". SkinningManager: Load skin from file failed." );
                }

                // Skin is applied to skin decoration component
                if( _skinCrafter.ApplySkin() == 1 )  //SkinCrafter.S_FALSE == 1
                {
                    // Like the load result, an S_FALSE from ApplySkin is only logged and does not
                    // stop the state change below.
                    Trace.WriteLine("CS: "
                        + Thread.CurrentThread.Name
                        + ". SkinningManager: No skin loaded as ApplySkin return S_FALSE.");
                }

                // Reached when neither engine call threw; from here the Decorate methods accept
                // calls.
                _managerState = SkinningManagerState.Initialized;
            }
            catch (SkinningManagerNotInitializedException)
            {
                // The errors raised by the checks above are rethrown unchanged and leave the state
                // as it was, so only unexpected failures reach the general handler.
                throw;
            }
            catch(InvalidOperationException)
            {
                throw;
            }            
            catch(ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Any other exception, such as one from the engine, sets Malfunction, so Decorate
                // then rejects calls; the cause is kept as the inner exception.
                _managerState = SkinningManagerState.Malfunction;
                throw new SkinningManagerMalfunctionedException("An error occurred while skin file was loaded from stream and applied to skin component.", e);
            }
        }
        
        /// <summary>
        /// This method loads skin from stream.
        /// </summary>
        /// <param name="stream">Stream that allows you to read skin from a .skin/.dll-file.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if stream is null.
        /// </exception>
        /// <exception cref="SkinningManagerNotInitializedException">
        /// Thrown if SkinningManager is not initialized of and/or the skin component
        /// has not been initialized, i.e. don't know which skin to be used.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown if skin is already loaded and SkinningManager tries to load skin file again.
        /// </exception>
        /// <exception cref="SkinningManagerMalfunctionedException">
        /// Thrown if an error occurred while loading skin from a stream.
        /// </exception>
        public void LoadSkin( Stream stream )
        {
            try
            {
                // Unlike the file overload, only null is rejected here, with
                // ArgumentNullException.
                if (stream == null)
                {
                    throw new ArgumentNullException("stream", "Skin cannot be loaded from null-stream.");
                }

                if (_managerState == SkinningManagerState.NotInitialized)
                {
                    throw new SkinningManagerNotInitializedException("Skin cannot be loaded before the SkinningManager has been initialized.");
                }

                if (_managerState == SkinningManagerState.Initialized)
                {
                    throw new InvalidOperationException("Skin already loaded.");
                }

                Trace.WriteLine("CS: "
                    + Thread.CurrentThread.Name
                    + ". SkinningManager: Loading skin from stream.");

                // The return values of both engine calls are ignored, so only a thrown exception
                // keeps the state from becoming Initialized.
                _skinCrafter.LoadSkinFromStream(stream);
                _skinCrafter.ApplySkin();

                _managerState = SkinningManagerState.Initialized;
            }
            catch (ArgumentNullException)
            {
                // ArgumentNullException is caught before ArgumentException because it derives from
                // it; any ArgumentException, including one raised inside the engine calls, leaves
                // unwrapped and does not change the state.
                throw;
            }
            catch (SkinningManagerNotInitializedException)
            {
                throw;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                // As in the file overload, the state becomes Malfunction and the cause is kept as
                // the inner exception.
                _managerState = SkinningManagerState.Malfunction;
                throw new SkinningManagerMalfunctionedException("An error occurred while skin file was loaded from stream and applied to skin component.", e);
            }
		}

        /// <summary>
        /// Method decorates the specified Control with default decoration.
        /// </summary>
        /// <param name="control">Control that to be decorated with skin(default skin).</param>
        /// <param name="includeChildren">"true" inluces all the given WndObj's child controls
        /// to decoration process, "false" otherwise.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if control is null.
        /// </exception>
        /// <exception cref="SkinningManagerNotInitializedException">
        /// Thrown if SkinningManager is not initialized of and/or the skin component
        /// has not been initialized, i.e. don't know which skin to be used.
        /// </exception>
		public void Decorate( Control control, Boolean includeChildren )
		{           
            try
            {
                // The state check runs before the null check, so a null control on a manager
                // without a loaded skin reports SkinningManagerNotInitializedException.
                if (_managerState != SkinningManagerState.Initialized)
                {
                    throw new SkinningManagerNotInitializedException("You must initialize the SkinningManager and load skin before trying to decorate controls.");
                }
                if (control == null)
                {
                    throw new ArgumentNullException("control", "When applying decoration to a control, it cannot be null.");
                }


				// An unnamed thread has a null Name, which adds nothing to the traced text.
				Trace.WriteLine( string.Format( 
                                "CS: "
								+ Thread.CurrentThread.Name 
								+ ". SkinningManager: Decorating {0} with default decoration, "
                                + "children included boolean value = {1}.",
								control, includeChildren ) );


				// IncludeWnd parameters:
				// First: the window handle that we want to include in the skinning.
				// Second: indicates whether or not to include the children of this window.
                _skinCrafter.IncludeWnd(control.Handle.ToInt32(), includeChildren);
            }
            catch(ArgumentNullException)
            {
                throw;
            }
            catch(SkinningManagerNotInitializedException)
            {
                throw;
            }
            catch (Exception e )
            {
                // Reaching this handler means both checks passed, so control is not null when
                // ToString() builds the message. Reading control.Handle creates the window handle
                // if it does not exist yet, so an error while creating it also ends up here.
                throw new DecorationFailedException( 
                    string.Format( "An error occurred while trying to decorate control {0}", control.ToString() ), e );
            }
		}
        
        /// <summary>
        /// Method decorates the specified Control with specified type of decoration.
        /// </summary>
        /// <param name="control">Control that to be decorated with skin.</param>
        /// <param name="type">DecorationType</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if control is null.
        /// </exception>
        /// <exception cref="SkinningManagerNotInitializedException">
        /// Thrown if SkinningManager is not initialized of and/or the skin component
        /// has not been initialized, i.e. don't know which skin to be used.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown if DecorationType would be DecorationType.CustomSkinning .
        /// </exception>
		public void Decorate( Control control, DecorationType type )
		{
			try
			{
                if (_managerState != SkinningManagerState.Initialized)
                {
                    throw new SkinningManagerNotInitializedException("You must initialize the SkinningManager and load skin before trying to decorate controls.");
                }
                if (control == null)
                {
                    throw new ArgumentNullException("control", "When applying decoration to a control, it cannot be null.");
                }
                // CustomSkinning needs a skin name, so it is refused here and callers must use the
                // overload that takes a string.
                if (type == DecorationType.CustomSkinning)
                {
                    throw new InvalidOperationException("When applying custom skin to a control, use Decorate(Control control, String customSkinName)-method.");
                }

                Trace.WriteLine( string.Format( 
                                    "CS: " 
									+ Thread.CurrentThread.Name 
                                    + ". SkinningManager: Decorating {0} with {1}.",
									control, type ) );

				// None goes to DoDecorate; every other value is passed to DecorateAs as the result
				// of the enum value's GetHashCode.
				if( type == DecorationType.Default ) //SkinCrafter.UNDECORATED == 0
					_skinCrafter.DoDecorate( control.Handle.ToInt32() );
				else
					_skinCrafter.DecorateAs( control.Handle.ToInt32(), type.GetHashCode() );
			}
            catch(SkinningManagerNotInitializedException)
            {
                throw;
            }
            catch(ArgumentNullException)
            {
                throw;
            }
            catch(InvalidOperationException)
            {
                // Rethrown so the CustomSkinning refusal reaches callers as itself rather than as
                // DecorationFailedException.
                throw;
            }
            catch (Exception e )
            {
                throw new DecorationFailedException( 
                    string.Format( "An error occurred while trying to decorate control {0}", control.ToString() ), e );
            }
		}
		
        /// <summary>
        /// Method decorates the specified Control with specified custom skin.
        /// </summary>
        /// <param name="control">Control that to be decorated with skin.</param>
        /// <param name="customSkinName">Custom skin's name that is specified with CareSuite Skinning TemplateFileEditor.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if control is null.
        /// </exception>
        /// <exception cref="SkinningManagerNotInitializedException">
        /// Thrown if SkinningManager is not initialized of and/or the skin component
        /// has not been initialized, i.e. don't know which skin to be used.
        /// </exception>
		public void Decorate( Control control, String customSkinName )
		{
			try
			{
                if (_managerState != SkinningManagerState.Initialized)
                {
                    throw new SkinningManagerNotInitializedException("You must Initialize the SkinningManager and load before trying to decorate controls.");
                }
                if (control == null)
                {
                    throw new ArgumentNullException("control", "When applying decoration to a control, it cannot be null.");
                }
                // An empty name is refused the same way as null, both as ArgumentNullException.
                if (string.IsNullOrEmpty(customSkinName))
                {
                    throw new ArgumentNullException("customSkinName", "Custom skin name must be specified.");
                }

                Trace.WriteLine( string.Format( 
                                    "CS: " 
									+ Thread.CurrentThread.Name 
                                    + ". SkinningManager: Custom decorating {0} with {1}.",
									control, customSkinName ) );	

				// The name is passed to the engine as given; nothing here checks that the loaded
				// skin defines it.
				_skinCrafter.SetCustomSkinWnd( control.Handle.ToInt32(), customSkinName, false );
			}
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (SkinningManagerNotInitializedException)
            {
                throw;
            }
			catch( Exception e )
			{
                throw new DecorationFailedException( 
                    string.Format( "An error occurred while trying to decorate control {0}", control.ToString() ), e );
			}
        }
                
        /// <summary>
        /// Method changes the specified control's(System.Windows.Forms.Control) decoration to be undecorated.
		/// MSDN2 example: This example excludes BootButton and removes it from decoration, if it was included into decoration.
		/// <str>_skinCrafter.ExcludeWnd( controlHandle, true )</str>
        /// </summary>
        /// <param name="control">Control that to be undecorated.</param>
        /// <param name="includeChildControls">
        ///         True: includes the children of the wndObj to be excluded as well.
        ///         False: Only exclude the wndObj, children as specified.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if control is null.
        /// </exception>
        /// <exception cref="SkinningManagerNotInitializedException">
        /// Thrown if SkinningManager is not initialized of and/or the skin component
        /// has not been initialized, i.e. don't know which skin to be used.
        /// </exception>
		public void DoNotDecorate( Control control, Boolean includeChildControls )
		{
			try
			{
                // Excluding also needs a loaded skin, so controls cannot be excluded before
                // LoadSkin has run.
                if (_managerState != SkinningManagerState.Initialized)
                {
                    throw new SkinningManagerNotInitializedException("You must Initialize the SkinningManager and load skin before excluding control from decoration.");
                }
                if (control == null)
                {
                    throw new ArgumentNullException("control", "When excluding control from skinning, it cannot be null.");
                }

                Trace.WriteLine( string.Format( 
                                    "CS: " 
									+ Thread.CurrentThread.Name 
                                    + ". SkinningManager: Excluding {0} from decoration.",
                                    control ) );
				// includeChildControls is passed through, so true also excludes the control's
				// child windows.
				_skinCrafter.ExcludeWnd( control.Handle.ToInt32(), includeChildControls );
			}
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (SkinningManagerNotInitializedException)
            {
                throw;
            }
			catch( Exception e )
			{
                // Exclusion errors are reported with the same exception type and message as
                // decoration errors.
                throw new DecorationFailedException( 
                    string.Format( "An error occurred while trying to decorate control {0}", control.ToString() ), e );
			}
		}

        /// <summary>
        /// Initializes skin, reads licence keys and initializes SkinningManager.
        /// </summary>
        /// <exception cref="SkinningManagerMalfunctionedException">
        /// Thrown if initializing SkinningManager throws an exception.
        /// </exception>
        public void Initialize()
        {
            try
            {
                // Skipped only when a skin is already loaded; in any other state, including
                // Malfunction and InitializationDoneSkinNotLoaded, the whole setup runs again and
                // a new engine object replaces the old one.
                if (_managerState != SkinningManagerState.Initialized)
                {
                    Trace.WriteLine("CS: "
                        + Thread.CurrentThread.Name
                        + ". SkinningManager: Initializing SkinningManager.");

	                // The static Init runs before an engine object is created; its return value is
	                // only traced, so an error code does not stop initialization.
	                Trace.WriteLine("CS: "
                        + Thread.CurrentThread.Name
                        + ". SkinningManager: Skincrafter init returned " 
                        + SkinCrafter.Init());

                    _skinCrafter = new SkinCrafter();

                    // Licence registration on the new object is likewise only logged; a failing
                    // return value does not stop the steps below.
                    Trace.WriteLine("CS: "
                        + Thread.CurrentThread.Name
                        + ". SkinningManager: InitLicenKeys returned " 
                        + _skinCrafter.InitLicenKeys("Example User", "Example Organization",
                        "license.user@example.example", "YOUR_SKINCRAFTER_LICENSE_KEY"));

					// Decoration setup is the last step; only after all three calls return without
					// throwing does the state move on and let LoadSkin proceed.
					Trace.WriteLine("CS: "
						+ Thread.CurrentThread.Name
						+ ". SkinningManager: InitDecoration returned " 
						+ _skinCrafter.InitDecoration(true));

                    _managerState = SkinningManagerState.InitializationDoneSkinNotLoaded;
                }
            }
            catch (Exception e)
            {
                // Any exception during setup leaves the state as Malfunction, so Decorate refuses
                // calls until Initialize and LoadSkin later succeed.
                _managerState = SkinningManagerState.Malfunction;
                throw new SkinningManagerMalfunctionedException("Error occurred while trying to initialize the SkinningManager.", e);
            }
        }

        /// <summary>
        /// Deinitializes skin and SkinningManager.
        /// </summary>
        /// <exception cref="SkinningManagerMalfunctionedException">
        /// Thrown if deinitializing SkinningManager throws an exception.
        /// </exception>
        public void Deinitialize()
        {
            try
            {
                Trace.WriteLine( "CS: "
                    + Thread.CurrentThread.Name
                    + ". SkinningManager: Deinitializing." );

                // DeInitDecoration runs whenever an engine object exists, whatever the state,
                // because _skinCrafter is kept from an earlier Initialize.
                if (_skinCrafter != null)
                {
                    _skinCrafter.DeInitDecoration();
                }
                // The static Terminate runs only when the state shows Init completed, so after a
                // failure or on a repeated Deinitialize it is not called.
                if(_managerState == SkinningManagerState.InitializationDoneSkinNotLoaded || _managerState == SkinningManagerState.Initialized)
                {
                    SkinCrafter.Terminate();
                }   

                // NotInitialized makes LoadSkin and Decorate throw until Initialize runs its full
                // setup again.
                _managerState = SkinningManagerState.NotInitialized;
            }
            catch (Exception e)
            {
                // An error during shutdown leaves the state as Malfunction, and in that state
                // Initialize runs its whole setup again.
                _managerState = SkinningManagerState.Malfunction;
                throw new SkinningManagerMalfunctionedException("An error occurred while attempting to deinitialize the SkinningManager.", e);
            }
        }
        #endregion
    }
}
