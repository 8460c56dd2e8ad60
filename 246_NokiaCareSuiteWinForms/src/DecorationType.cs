using System.Drawing;
namespace Nokia.CareSuite.WinForms
{
	/// <summary>
	/// Represents the decoration type that will be used for drawing the skinned components.
	/// </summary>
	public enum DecorationType
	{
		#region Public members
		//NOTE: When creating a new component your have to add the value for it here
		/// <summary>
		/// Component is not skinned.
		/// </summary>
		NotDecorated = -1,
		/// <summary>
		/// Unknown Decoration type.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Window decorated component type.
		/// </summary>
		Window = 1,
		/// <summary>
		/// Window Frame decorated component type.
		/// </summary>
		WindowFrame = 2,
		/// <summary>
		/// TextBox decorated component type.
		/// </summary>
		EditField = 3,
		/// <summary>
		/// Button decorated component type.
		/// </summary>
		PushButton = 4,
		/// <summary>
		/// ScrollBar decorated component type.
		/// </summary>
		ScrollBar = 5,
		/// <summary>
		/// CheckBox decorated component type.
		/// </summary>
		CheckBox = 6,
		/// <summary>
		/// RadioButton decorated component type.
		/// </summary>
		RadioButton = 7,
		/// <summary>
		/// GroutBox decorated component type.
		/// </summary>
		GroupBox = 8,
		/// <summary>
		/// Slider decorated component type.
		/// </summary>
		Slider = 9,
		/// <summary>
		/// Tab decorated component type.
		/// </summary>
		TabControl = 10,
		/// <summary>
		/// ToolBar component type.
		/// </summary>
		Toolbar = 11,
		/// <summary>
		/// StatusBar component type.
		/// </summary>
		StatusBar = 12,
		/// <summary>
		/// ComboBar component type.
		/// </summary>
		ComboBox = 13,
		/// <summary>
		/// ListBar component type.
		/// </summary>
		ListBox = 14,
		/// <summary>
		/// ListView component type.
		/// </summary>
		ListControl = 15,
		/// <summary>
		/// MainMenu component type.
		/// </summary>
		Menu = 16,
		/// <summary>
		/// Spin component type.
		/// </summary>
		Spin = 17,
		/// <summary>
		/// ProgressBar component type.
		/// </summary>
		ProgressBar = 18,
		/// <summary>
		/// Tree component type.
		/// </summary>
		TreeControl = 19,
		/// <summary>
		/// Header component type.
		/// </summary>
		HeaderControl = 20,
		/// <summary>
		/// Label component type.
		/// </summary>
		StaticText = 21,
		/// <summary>
		/// MDIClient form component type.
		/// </summary>
		MDIClient = 23,
		/// <summary>
		/// Mdi child form component type.
		/// </summary>
		MDIChildFrame = 24,
		/// <summary>
		/// Dialog component type.
		/// </summary>
		DialogBackground = 25,
		/// <summary>
		/// Icon component type.
		/// </summary>
		StaticIcon = 26,
		/// <summary>
		/// Transparent window component type.
		/// </summary>
		TransparentWindow = 100,
		/// <summary>
		/// CustomSkinning component type.
		/// </summary>
		CustomSkinning = 1001
		#endregion
	}
}
