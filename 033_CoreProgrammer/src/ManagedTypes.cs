/*
 * Declares callback signatures for diagnostic text, progress counts and message send/receive calls
 * on IMessageWrapper objects, plus two read-only EventArgs carriers for a diagnostic message and
 * for progress values.
 */
using System;
using System.Runtime.InteropServices;
using CoreProgrammer;


public delegate void DiagnosticErrorDelegate(string ErrorText);
public delegate void DiagnosticDelegate(string DiagInfoText);
public delegate void ProgressDelegate(int Total, int Current);

/// <summary>
/// MarshalAs U1 makes the bool cross interop as one byte instead of the default four-byte Win32
/// BOOL.
/// </summary>
public delegate int ReceiveEmergencyDelegate(IMessageWrapper Wparsed, [MarshalAs(UnmanagedType.U1)] bool bApplyTransodeRules);
public delegate int SendDelegate(IMessageWrapper Wparsed);
public delegate int SendEmergencyDelegate(IMessageWrapper Wparsed, [MarshalAs(UnmanagedType.U1)] bool bApplyTransodeRules);
public delegate int SendAndReceiveDelegate(IMessageWrapper Wparsed, IMessageWrapper Rxparsed);
public delegate int SendAndReceiveEmergencyDelegate(IMessageWrapper Wparsed, IMessageWrapper Rxparsed, [MarshalAs(UnmanagedType.U1)] bool bApplyTransodeRulesTX, [MarshalAs(UnmanagedType.U1)] bool bApplyTransodeRulesRX);

public class DiagnosticEventArgs : EventArgs
{
    private string message;
    public DiagnosticEventArgs(string message)
    {
        this.message = message;
    }
    public string Message
    {
        get { return this.message; }
    }
}
public class ManagedProgressEventArgs : EventArgs
{
    /// <summary>
    /// Held as ValueType, so an int passed in is boxed and readers must cast it back, e.g.
    /// (int)args.Total.
    /// </summary>
    private ValueType total;
    private ValueType current;
    public ManagedProgressEventArgs(ValueType total, ValueType current)
    {
        this.total = total;
        this.current = current;
    }
    public ValueType Total
    {
        get { return total; }
    }
    public ValueType Current
    {
        get { return current; }
    }
}
