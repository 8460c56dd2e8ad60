namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties {
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if ((object.ReferenceEquals(resourceMan, null))) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		internal static string ALS_Calibration {
			get {
				return ResourceManager.GetString("ALS_Calibration", resourceCulture);
			}
		}
		
		internal static string ALS_Calibration_Failed {
			get {
				return ResourceManager.GetString("ALS_Calibration_Failed", resourceCulture);
			}
		}
		
		internal static string ALS_Calibration_Successful {
			get {
				return ResourceManager.GetString("ALS_Calibration_Successful", resourceCulture);
			}
		}
		
		internal static string ALS_CannotDetermineSensorConfiguration {
			get {
				return ResourceManager.GetString("ALS_CannotDetermineSensorConfiguration", resourceCulture);
			}
		}
		
		internal static string ALS_CannotDetermineSensorType {
			get {
				return ResourceManager.GetString("ALS_CannotDetermineSensorType", resourceCulture);
			}
		}
		
		internal static string ALS_CannotReadNodeValue {
			get {
				return ResourceManager.GetString("ALS_CannotReadNodeValue", resourceCulture);
			}
		}
		
		internal static string ALS_CannotReadValueFromSensor {
			get {
				return ResourceManager.GetString("ALS_CannotReadValueFromSensor", resourceCulture);
			}
		}
		
		internal static string ALS_ChangeProductMode {
			get {
				return ResourceManager.GetString("ALS_ChangeProductMode", resourceCulture);
			}
		}
		
		internal static string ALS_CharlieCalibrationInfo {
			get {
				return ResourceManager.GetString("ALS_CharlieCalibrationInfo", resourceCulture);
			}
		}
		
		internal static string ALS_CoefficientValueOutOfRange {
			get {
				return ResourceManager.GetString("ALS_CoefficientValueOutOfRange", resourceCulture);
			}
		}
		
		internal static string ALS_ComException_MessageFormat {
			get {
				return ResourceManager.GetString("ALS_ComException_MessageFormat", resourceCulture);
			}
		}
		
		internal static string ALS_CorrectionValueOutOfRange {
			get {
				return ResourceManager.GetString("ALS_CorrectionValueOutOfRange", resourceCulture);
			}
		}
		
		internal static string ALS_DataPackageNotAvailable {
			get {
				return ResourceManager.GetString("ALS_DataPackageNotAvailable", resourceCulture);
			}
		}
		
		internal static string ALS_DiproCalibrationInfo {
			get {
				return ResourceManager.GetString("ALS_DiproCalibrationInfo", resourceCulture);
			}
		}
		
		internal static string ALS_DisplayName {
			get {
				return ResourceManager.GetString("ALS_DisplayName", resourceCulture);
			}
		}
		
		internal static string ALS_GreymonCalibrationInfo {
			get {
				return ResourceManager.GetString("ALS_GreymonCalibrationInfo", resourceCulture);
			}
		}
		
		internal static string ALS_InvalidSensorType {
			get {
				return ResourceManager.GetString("ALS_InvalidSensorType", resourceCulture);
			}
		}
		
		internal static string ALS_PapiException_MessageFormat {
			get {
				return ResourceManager.GetString("ALS_PapiException_MessageFormat", resourceCulture);
			}
		}
		
		internal static string ALS_PoliwagCalibrationInfo {
			get {
				return ResourceManager.GetString("ALS_PoliwagCalibrationInfo", resourceCulture);
			}
		}
		
		internal static string ALS_ProductNotConnected {
			get {
				return ResourceManager.GetString("ALS_ProductNotConnected", resourceCulture);
			}
		}
		
		internal static string ALS_ProductWithoutSensor {
			get {
				return ResourceManager.GetString("ALS_ProductWithoutSensor", resourceCulture);
			}
		}
		
		internal static string ALS_PupumonCalibrationInfo {
			get {
				return ResourceManager.GetString("ALS_PupumonCalibrationInfo", resourceCulture);
			}
		}
		
		internal static string ALS_ReadConfiguration_Failed {
			get {
				return ResourceManager.GetString("ALS_ReadConfiguration_Failed", resourceCulture);
			}
		}
		
		internal static string ALS_ReadConfiguration_Successful {
			get {
				return ResourceManager.GetString("ALS_ReadConfiguration_Successful", resourceCulture);
			}
		}
		
		internal static string ALS_ReadCorrection_Failed {
			get {
				return ResourceManager.GetString("ALS_ReadCorrection_Failed", resourceCulture);
			}
		}
		
		internal static string ALS_ReadCorrection_Successful {
			get {
				return ResourceManager.GetString("ALS_ReadCorrection_Successful", resourceCulture);
			}
		}
		
		internal static string ALS_ReadLuminance_Failed {
			get {
				return ResourceManager.GetString("ALS_ReadLuminance_Failed", resourceCulture);
			}
		}
		
		internal static string ALS_ReadLuminance_Successful {
			get {
				return ResourceManager.GetString("ALS_ReadLuminance_Successful", resourceCulture);
			}
		}
		
		internal static string ALS_ReadParameters_Failed {
			get {
				return ResourceManager.GetString("ALS_ReadParameters_Failed", resourceCulture);
			}
		}
		
		internal static string ALS_ReadParameters_Successful {
			get {
				return ResourceManager.GetString("ALS_ReadParameters_Successful", resourceCulture);
			}
		}
		
		internal static string ALS_ReferenceValueOutOfRange {
			get {
				return ResourceManager.GetString("ALS_ReferenceValueOutOfRange", resourceCulture);
			}
		}
		
		internal static string ALS_ResistorCalibration_Failed {
			get {
				return ResourceManager.GetString("ALS_ResistorCalibration_Failed", resourceCulture);
			}
		}
		
		internal static string ALS_ResistorCalibration_Successful {
			get {
				return ResourceManager.GetString("ALS_ResistorCalibration_Successful", resourceCulture);
			}
		}
		
		internal static string ALS_WarningDialogTitle {
			get {
				return ResourceManager.GetString("ALS_WarningDialogTitle", resourceCulture);
			}
		}
		
		internal static string ALS_WriteCoefficient_Failed {
			get {
				return ResourceManager.GetString("ALS_WriteCoefficient_Failed", resourceCulture);
			}
		}
		
		internal static string ALS_WriteCoefficient_Successful {
			get {
				return ResourceManager.GetString("ALS_WriteCoefficient_Successful", resourceCulture);
			}
		}
		
		internal static string ALS_WriteCorrection_Failed {
			get {
				return ResourceManager.GetString("ALS_WriteCorrection_Failed", resourceCulture);
			}
		}
		
		internal static string ALS_WriteCorrection_Successful {
			get {
				return ResourceManager.GetString("ALS_WriteCorrection_Successful", resourceCulture);
			}
		}
		
		internal static string ALS_WriteMode_Failed {
			get {
				return ResourceManager.GetString("ALS_WriteMode_Failed", resourceCulture);
			}
		}
		
		internal static string ALS_WriteMode_Successful {
			get {
				return ResourceManager.GetString("ALS_WriteMode_Successful", resourceCulture);
			}
		}
		
		internal static System.Drawing.Bitmap Failed {
			get {
				object obj = ResourceManager.GetObject("Failed", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Icon Feature_Icon {
			get {
				object obj = ResourceManager.GetObject("Feature_Icon", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap Success {
			get {
				object obj = ResourceManager.GetObject("Success", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
}
