/*
 * Builds a diagnostic log writer and registers it with the trace manager when
 * Application_PreCreate is called, using a log directory and file-name prefix that can be changed
 * only before that call. Once Application_PreCreate has run, a flag set there makes both property
 * setters throw.
 */
using System;
using System.IO;
using Nokia.CareSuite.Framework.ApplicationModel.Primitives;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.Framework.Primitives;

namespace Nokia.CareSuite.Framework.ApplicationModel
{
  public class DiagnosticLoggingModule: ApplicationModuleBase
  {
    /// <summary>
    /// Defaults to a Diagnostic logs folder under the machine-wide common application data folder.
    /// </summary>
    private string logDirectoryPath = Path.Combine(
      Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
      @"Nokia\Nokia Care Suite\Logs\Diagnostic\");

    private string logFileNamePrefix = string.Empty;
    /// <summary>
    /// Set at pre-create and never cleared, so the settings stay fixed for the rest of this
    /// instance's life.
    /// </summary>
    private bool diagnosticLoggingInitialized;

    public string LogDirectoryPath
    {
      get { return this.logDirectoryPath; }
      protected internal set
      {
        this.VerifyState();
        this.logDirectoryPath = value;
      }
    }
    public string LogFileNamePrefix
    {
      get { return this.logFileNamePrefix; }
      protected internal set
      {
        this.VerifyState();
        this.logFileNamePrefix = value;
      }
    }

    public void Application_PreCreate(object sender, EventArgs args)
    {
      // The flag is set before the writer is built, so property changes are refused even if
      // construction or registration then throws.
      this.diagnosticLoggingInitialized = true;

      DiagnosticLogTextWriter logWriter = new DiagnosticLogTextWriter(LogDirectoryPath, LogFileNamePrefix);
      CareSuiteTraceManager.RegisterDiagnosticTrace(logWriter);
    }

    private void VerifyState()
    {
      if (this.diagnosticLoggingInitialized)
        throw new InvalidOperationException(string.Format(
          Nokia.CareSuite.Framework.Properties.Resources.InvalidOperationException_Message_PropertiesOfDiagnosticLoggingModuleShouldBeChangeBeforeApplicationHasRun,
          this));
    }
  }
}
