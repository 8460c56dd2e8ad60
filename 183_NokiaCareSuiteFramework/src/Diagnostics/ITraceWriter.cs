using System.Diagnostics;

namespace Nokia.CareSuite.Framework.Diagnostics
{
  public interface ITraceWriter
  {
    string LogFilePath { get; }
    bool IsClosed { get; }
    /// <summary>
    /// <para>
    /// Traces an object array.
    /// </para>
    /// <para>
    /// All custom .NET trace listeners that support traceOutputOptions, and all Trace Event Sessions listeners, will write the call stack,
    /// logical operation stack, process, and process identity, regardless of the trace output options.
    /// </para>
    /// </summary>
    void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data);
    void SetLogFolder(string newPath);
    void ChangeLogFolder(string newPath);
  } 
}
