/// <summary>
/// Represents the method that will handle an <see cref="CrashFileService.crashUploadCompleted"/> event.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
public delegate void crashUploadCompletedEventHandler(object sender, crashUploadCompletedEventArgs e);

/// <summary>
/// Provides data for the <see cref="CrashFileService.crashUploadCompleted"/> event.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class crashUploadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    internal crashUploadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
    }
}
