/// <summary>
/// Represents the method that will handle an <see cref="CrashFileService.crashUploadCompleted"/> event.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
public delegate void crashUploadCompletedEventHandler(object sender, crashUploadCompletedEventArgs e);
