using System;
using System.Diagnostics;

namespace Nokia.CareSuite.Framework.Diagnostics
{
   /// <summary>
  /// <para>
  /// Represents a tracing instrument which guarantees the thread-safety of the <see cref="TraceData(TraceEventType, object[])"/>
  /// operation.
  /// </para>
  /// <para>
  /// This tracing instrument wraps internally known tracing instrument and implements
  /// the <see cref="TraceData(TraceEventType, object[])"/> in a thread-safe manner.
  /// </para>
  /// </summary>
  /// <remarks>
  /// <para>
  /// NOTES:
  ///   - After the instance is closed by calling the <see cref="Close()"/> method (or 
  ///   by automatically by the Dispose() method invocation), the call of the 
  ///   <see cref="TraceData(TraceEventType, object[])"/> method throws the <see cref="ObjectDisposedException"/>
  ///   exception.
  /// </para>
  /// </remarks>
  public interface IThreadSafeTracer
  {
    /// <summary>
    /// <para>
    /// Traces an object array.
    /// </para>
    /// <para>
    /// It is important to note that this method should not assume that tracing is always started
    /// and that you can simply call this method regardless the tracing state. In fact, every class
    /// implementing this interface should perform a state check and perform tracing only if
    /// tracing is started when this method is called.
    /// </para>
    /// <example>
    /// This example traces an error with exception information.
    /// <code>
    /// try
    /// {
    ///   // Thread-safe tracer instance is assigned to a "tracer" variable of the class types implementing
    ///   // this interface.
    ///   // ...
    ///   
    ///   tracer.TraceData(TraceEventType.Error, "An exception occurred during method call on a Windows Mobile device ({0}).", e);
    /// }
    /// catch (Exception e)
    /// {
    ///   // ...
    /// }
    /// </code>
    /// </example>
    /// </summary>
    /// <param name="eventType">One of the <see cref="TraceEventType"/> enumeration values that specifies the event type of the tracing.</param>
    /// <param name="data">Array containing trace data objects.</param>
    void TraceData(TraceEventType eventType, params object[] data);

    /// <summary>
    /// Stops the tracing.
    /// </summary>
    void StopTracing();

    /// <summary>
    /// Starts the tracing.
    /// </summary>
    void StartTracing();

    /// <summary>
    /// Adds a new TraceListener to the list.
    /// </summary>
    void AddTraceListener(TraceListener traceListener);

    /// <summary>
    /// Closes the tracer.
    /// </summary>
    void Close();
  }
}
