using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Nokia.CareSuite.PlugIns.QuattroAccelerometerTest.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal static Icon AccelerometerTestIcon
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("AccelerometerTestIcon", Resources.resourceCulture);
				return (Icon)@object;
			}
		}

		internal static string AccelerometerTestInstruction
		{
			get
			{
				return Resources.ResourceManager.GetString("AccelerometerTestInstruction", Resources.resourceCulture);
			}
		}

		internal static Bitmap AccelerometrTestImage
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("AccelerometrTestImage", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static string ClearResultText
		{
			get
			{
				return Resources.ResourceManager.GetString("ClearResultText", Resources.resourceCulture);
			}
		}

		internal static string DeviceDoesNotResponse
		{
			get
			{
				return Resources.ResourceManager.GetString("DeviceDoesNotResponse", Resources.resourceCulture);
			}
		}

		internal static string Feature_DisplayName
		{
			get
			{
				return Resources.ResourceManager.GetString("Feature_DisplayName", Resources.resourceCulture);
			}
		}

		internal static string OverviewHeaderText
		{
			get
			{
				return Resources.ResourceManager.GetString("OverviewHeaderText", Resources.resourceCulture);
			}
		}

		internal static string OverviewText
		{
			get
			{
				return Resources.ResourceManager.GetString("OverviewText", Resources.resourceCulture);
			}
		}

		internal static string ProductDisconnectedMessage
		{
			get
			{
				return Resources.ResourceManager.GetString("ProductDisconnectedMessage", Resources.resourceCulture);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Resources.resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("Nokia.CareSuite.PlugIns.QuattroAccelerometerTest.Properties.Resources", typeof(Resources).Assembly);
					Resources.resourceMan = resourceManager;
				}
				return Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}
	}
}
