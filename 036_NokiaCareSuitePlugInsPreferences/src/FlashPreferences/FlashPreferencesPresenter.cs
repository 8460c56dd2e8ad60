/*
 * Connects the flash preferences view to its model. Initialize shows the stored source and folder,
 * and the radio button handlers switch the folder button on or off and report a change. Saves are
 * passed straight to the model.
 */
namespace Nokia.CareSuite.PlugIns.PreferencesEditor.FlashPreferences
{
	public class FlashPreferencesPresenter
	{
		private readonly FlashPreferencesModel model;
		private readonly FlashPreferencesView view;

		public FlashPreferencesPresenter(FlashPreferencesModel model, 
			FlashPreferencesView view)
		{
			this.model = model;
			this.view = view;
		}

		public void SavePreferences(bool isFlashDirectoryReadFromRegistry, string txtFlashDirectoryLocation)
		{
			model.SavePreferences(isFlashDirectoryReadFromRegistry, txtFlashDirectoryLocation);
		}

		public void Initialize()
		{
			if (model.IsFlashDirectoryReadFromRegistry())
			{
				view.SetFlashDirectorySourceToRegistry();
				view.DisableSelectFolderButton();
			}
			else
			{
				view.SetFlashDirectorySourceToUserFolder();
				view.EnableSelectFolderButton();
			}

			// The user folder is shown even when the registry source is selected.
			view.SetUserFlashDirectory(model.GetUserFlashDirectory());
		}

		public void HandleUseFolderRadioButtonCheckedChanged(bool isChecked)
		{
			if (isChecked)
			{
			  view.EnableSelectFolderButton();
			}
			// The change is reported whether the button was checked or unchecked.
			view.OnPreferencesChanged();
		}

		public void HandleUseRegistryRadioButtonCheckedChanged(bool isChecked)
		{
			if (isChecked)
			{
                view.DisableSelectFolderButton();
			}
			view.OnPreferencesChanged();
		}

		public void HandleSelectFlashDirectoryButtonClick()
		{
			// The dialog starts from the stored folder, not from the text shown now, and whatever
			// it returns is put in the view.
			string path = view.SelectNewFlashDirectory(model.GetUserFlashDirectory());
			view.SetUserFlashDirectory(path);
		}
	}
}
