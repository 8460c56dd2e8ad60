/*
 * Declares the native functions and fixed-address static fields that the managed side calls
 * straight into. The functions cover C runtime stream I/O, SHA-256 context functions, Win32 text
 * conversion and pointer encoding, timing, memory and string helpers, C++ allocation and exception
 * support, and member functions called with the this-call convention on native objects. The static
 * value-type fields are pinned at fixed addresses, so native code can hold pointers to them across
 * garbage collections. No method here has a managed body: every call crosses directly into native
 * code. Argument widths, bool sizes and calling conventions must therefore match the native side
 * exactly, or the stack and registers are left wrong after the call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using b;
using std;

internal partial class Module1
{
    /// <summary>
    /// The Progress.State value stays at one address for its whole lifetime, so a native pointer
    /// taken to this field remains valid even when the garbage collector compacts the heap. Without
    /// the attribute, such a pointer could go stale. The same holds for every fixed-address field
    /// below.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State cjj;

    [FixedAddressValueType]
    internal static Progress.State cjg;

    [FixedAddressValueType]
    internal static Progress.State cjb;

    /// <summary>
    /// A managed bool occupies one byte in memory, so native code that reads or writes it through a
    /// pointer must treat it as a single byte, not a four-byte BOOL.
    /// </summary>
    [FixedAddressValueType]
    internal static bool ciy;

    [FixedAddressValueType]
    internal static Progress.State ciw;

    /// <summary>
    /// A signed 32-bit value: a 64-bit result from a function such as _ftelli64 must be narrowed
    /// before being stored here, and a position of 3221225472 would not fit.
    /// </summary>
    [FixedAddressValueType]
    internal static int cke;

    [FixedAddressValueType]
    internal static int cjd;

    [FixedAddressValueType]
    internal static int cit;

    /// <summary>
    /// Points to an array of parameterless native function pointers; the delegate*&lt;void&gt;*
    /// type lets each element be invoked directly, with no arguments and no marshalling.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Same element type as __onexitbegin_app_domain; subtracting one pointer from the other gives
    /// an element count only when both point into the same array.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// An untyped native pointer at a fixed address; the declaration carries no target type, so
    /// every use must cast it to the right one.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void* ckd;

    /// <summary>
    /// Unsigned 32-bit, so decrementing it past zero wraps to 4294967295 rather than going
    /// negative.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// This Win32 pair converts a pointer into a process-specific encoded value and back again. A
    /// stored value is only usable after its encoded form has been passed through DecodePointer in
    /// the same process. The reliability contract lets both calls appear inside constrained
    /// execution regions, where the runtime expects them to succeed without corrupting state.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer", ExactSpelling = false)]
    public unsafe static extern void* DecodePointer(void* Ptr);

    /// <summary>
    /// The encoded form of a pointer differs from the pointer itself, including for null, so
    /// comparisons must be made on decoded values.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer", ExactSpelling = false)]
    public unsafe static extern void* EncodePointer(void* Ptr);

    /// <summary>
    /// Under this-call, the first argument is the object the native member works on, so p0 must
    /// point at live locale.id storage. A calling-convention mismatch here would leave the stack or
    /// registers wrong after the call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe locale.id* fld(locale.id* p0, uint p1);

    /// <summary>
    /// Global C++ allocation of p0 bytes. This form reports failure with a native exception rather
    /// than a null return, unlike the nothrow overload further down. The size is 32 bits, so a
    /// request of 4294967296 bytes or more cannot be expressed. Memory obtained here must be
    /// released with delete, never with a managed or different allocator.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// SuppressUnmanagedCodeSecurity skips the per-call permission stack walk for unmanaged code.
    /// SetLastError makes the runtime save the thread's last Win32 error right after the call, so
    /// Marshal.GetLastWin32Error can read it before later calls overwrite it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Returns nonzero when the exception data passed in is a rethrow of the exception already
    /// being handled, so a handler does not treat the same exception as a new one.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// Raises a native C++ exception: p0 is the thrown object and p1 the throw information
    /// describing its type. It uses the StdCall convention, unlike its Cdecl neighbours, and does
    /// not return normally to its caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Counterpart of __CxxRegisterExceptionObject below. Each registration must be followed by
    /// exactly one unregistration with the same storage, or the exception object is leaked or
    /// released twice.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// Decides whether a native C++ exception matches a catch clause. The int result is used as a
    /// structured exception filter value: 1 runs the handler and 0 keeps searching outer frames.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fle(void* p0);

    /// <summary>
    /// Win32 conversion from UTF-16 to a multibyte code page. p0 is the code page, p1 the flags, p2
    /// and p3 the source and its length in chars, and p4 and p5 the target and its size in bytes. A
    /// p5 of 0 returns the size needed instead of converting. A p3 of -1 treats the source as
    /// null-terminated and counts the terminator, so "abc" needs 4 bytes in a single-byte code
    /// page. A zero result means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Takes a 32-bit unsigned size and returns an untyped native pointer. A second overload with a
    /// nothrow_t argument appears further down, and the two bind separate native entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* flf(uint p0);

    /// <summary>
    /// Copies p2 bytes from p1 to p0 and returns p0. It gives the right result even when the ranges
    /// overlap, as when shifting a buffer's contents 10 bytes left within itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    /// <summary>
    /// Copies a captured native exception pointer from p1 into p0, so that both refer to the same
    /// captured exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void flg(sbyte* p0);

    /// <summary>
    /// Uses this-call with p0 as the _Lockit object acted on and p1 as a plain int argument; p0
    /// must point at storage sized for a _Lockit.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _Lockit* flh(_Lockit* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fli(_Lockit* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void flj(sbyte* p0);

    /// <summary>
    /// Uses this-call with two exception pointers: p0 is the object acted on and p1 an ordinary
    /// argument, so both must point at valid exception storage.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe exception* flk(exception* p0, exception* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fll(exception* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void flm();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fln(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* flo(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void flp(_Container_base0* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint flq(locale.id* p0);

    /// <summary>
    /// The U1 return marshalling reads a one-byte native bool. Without it, the runtime would read
    /// four bytes, so a native false of 0 in the low byte, with 0x01 left in a higher byte of the
    /// register, would come back as true.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool flr(codecvt_base* p0);

    /// <summary>
    /// Same one-byte bool return marshalling as flr.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool fls(ios_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int flt(ios_base* p0);

    /// <summary>
    /// Overloaded by parameter count with flu(ios_base*, int) further down. Each overload binds its
    /// own native entry, so choosing the argument count also chooses which native function runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int flu(ios_base* p0, int p1, int p2);

    /// <summary>
    /// Both flv overloads return a 64-bit long, one taking only the ios_base pointer and the other
    /// an extra long. The width lets values above 2147483647 pass unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long flv(ios_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long flv(ios_base* p0, long p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void flw(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void flx(cs* p0);

    /// <summary>
    /// The bool argument is marshalled as one byte, so the callee sees exactly 0 or 1 in the byte
    /// it reads.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fly(cs* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ck* flz(cs* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bz* fma(bz* p0, ck* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fmb(bz* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fmc(bz* p0);

    /// <summary>
    /// fmd is overloaded for ushort, uint, int, ulong and ck* arguments, each binding a different
    /// native entry and all returning a bz pointer. C# picks the overload by the static argument
    /// type: passing 5 calls the int form while 5u calls the uint form. Adding or removing a cast
    /// therefore changes which native function runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bz* fmd(bz* p0, ushort p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bz* fmd(bz* p0, uint p1);

    /// <summary>
    /// Takes a byte pointer and a 64-bit length, so counts past 2147483647 can be expressed here,
    /// unlike in the int-sized C stream calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bz* fme(bz* p0, sbyte* p1, long p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bz* fmf(bz* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fmg(bv* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fmh(cy* p0);

    /// <summary>
    /// An eight-argument this-call form with sbyte** parameters. The double pointers let the callee
    /// write back to the caller's own pointer variables, so callers must pass the addresses of
    /// those variables, not the pointers themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fmi(cj* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fmj(cj* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fmk(ck* p0, sbyte p1);

    /// <summary>
    /// Returns a 64-bit count for a byte pointer and 64-bit length on a ck object, so large sizes
    /// are not truncated to int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long fml(ck* p0, sbyte* p1, long p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fmm(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fmn(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fmo(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fmp(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fmq(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fmr(ck* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fms(ck* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fmt(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fmu(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fmv(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fmw(ck* p0, int p1);

    /// <summary>
    /// The fmx overloads differ by one sbyte* argument, and the three-pointer and four-pointer
    /// forms bind separate native entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fmx(ck* p0, sbyte* p1, sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fmx(ck* p0, sbyte* p1, sbyte* p2, sbyte* p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fmy(ck* p0);

    /// <summary>
    /// Same parameter list as fly, but the name selects a different native entry, so the two are
    /// not interchangeable despite matching types.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fmz(cs* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte fna(cs* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cs* fnb(cs* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe cy* fnc(cy* p0, ck* p1, int p2);

    /// <summary>
    /// A five-argument variant of the fmi and fmj shape, ending with a single sbyte** the callee
    /// can write through.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fnd(cj* p0, int* p1, sbyte* p2, sbyte* p3, sbyte** p4);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ck* fne(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe locale* fnf(ck* p0, locale* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fng(ck* p0);

    /// <summary>
    /// fng has a one-argument form and this seven-argument form, whose sbyte** and int* parameters
    /// give the callee the caller's variables to write into.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fng(ck* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bz* fnh(cs* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fni(bz* p0);

    /// <summary>
    /// Uses Cdecl, unlike the this-call members around it, so the caller removes the arguments from
    /// the stack. p0 is a pointer to a facet pointer the callee can fill.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint fnj(locale.facet** p0, locale* p1);

    /// <summary>
    /// Returns the current time as 64-bit seconds since the Unix epoch, and also stores it through
    /// p0 when p0 is not null. The 64-bit width avoids the overflow of a signed 32-bit count, which
    /// tops out at 2147483647 seconds.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long _time64(long* p0);

    /// <summary>
    /// Flushes and closes the stream, returning 0 on success and EOF on failure. The _iobuf pointer
    /// is invalid afterwards even when closing fails, so it must not be closed or used again.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fclose(_iobuf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fox(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Writes up to p2 items of p1 bytes each and returns how many whole items were written; a
    /// short count signals an error. Writing 4096 one-byte items and getting 4000 back means 96
    /// bytes did not reach the stream. The 32-bit sizes keep a single call below 4 GiB.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

    /// <summary>
    /// MethodImplOptions.Unmanaged with no DllImport marks the body as native code. This completes
    /// a hash begun by sha256_init and fed by sha256_update, writing the SHA-256 result to p1. p1
    /// needs room for 256 bits, that is, eight uint values. The context must not be fed again
    /// without a fresh sha256_init.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sha256_final(NC_SHA256_CTX* p0, uint* p1);

    /// <summary>
    /// Copies p3 bytes from p2 into p0 only if p1, the destination size, is at least p3. Otherwise
    /// it returns a nonzero error code and zeroes the destination instead of overflowing it, so
    /// copying 64 bytes into a 32-byte buffer fails. A zero return means the copy happened.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int memcpy_s(void* p0, uint p1, void* p2, uint p3);

    /// <summary>
    /// Adds p2 bytes at p1 to the running hash. It may be called any number of times between init
    /// and final: feeding 10 bytes in one call, or as 4 then 6, gives the same digest. The uint
    /// length caps a single call, so larger inputs are hashed in chunks.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sha256_update(NC_SHA256_CTX* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Reads up to p2 items of p1 bytes into p0 and returns the number of whole items read. A count
    /// below p2 means end of file or an error, told apart with feof. Reading 4096 one-byte items
    /// from a stream with 1000 bytes left returns 1000.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

    /// <summary>
    /// Must run on a context before its first sha256_update, and again before the context is reused
    /// for another input, since update and final rely on the state it sets.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sha256_init(NC_SHA256_CTX* p0);

    /// <summary>
    /// Locks the stream for the calling thread so that a sequence of calls on it is not interleaved
    /// with other threads. Every _lock_file needs a matching _unlock_file from the same thread, or
    /// other threads using the stream block.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _lock_file(_iobuf* p0);

    /// <summary>
    /// Sets the stream's buffer (p1, or an internal one when null), its mode p2 and its size p3. It
    /// must be called after opening and before any other operation on the stream, and returns
    /// nonzero for a bad mode or size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int setvbuf(_iobuf* p0, sbyte* p1, int p2, uint p3);

    /// <summary>
    /// Opens the file named by p0 in mode p1, both narrow C strings. It returns null on failure, so
    /// the result must be checked before it reaches any stream function here. Binary modes such as
    /// "rb" leave bytes untranslated, while text modes convert line endings on Windows.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _iobuf* fopen(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Splits p0 on any of the delimiter bytes in p1, writing a terminator over each delimiter it
    /// stops at, so the input must be writable. Later calls pass null as p0 to continue the same
    /// string from saved state: for "a,b" split on ",", calls return "a", then "b", then null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* strtok(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Restores a position previously stored by fgetpos on the same stream; a value from elsewhere
    /// gives no defined position. Returns 0 on success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fsetpos(_iobuf* p0, long* p1);

    /// <summary>
    /// The argument must be an unsigned char value or EOF. A byte read as sbyte -23 must be passed
    /// as 233, because negative values other than EOF fall outside the allowed range.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int tolower(int p0);

    /// <summary>
    /// Returns the next byte as 0 to 255, or EOF (-1) at end of file or on error. The int return
    /// keeps byte 255 distinct from EOF; narrowing the result to sbyte first would merge them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fgetc(_iobuf* p0);

    /// <summary>
    /// Writes buffered output to the file, returning 0, or EOF on error. Data passed to fwrite may
    /// sit in the buffer until this call or fclose runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fflush(_iobuf* p0);

    /// <summary>
    /// Searches the first p2 bytes at p0 for the byte p1, compared as unsigned char, and returns
    /// the first match or null. It never reads past p2 bytes, so the buffer need not be terminated.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memchr(void* p0, int p1, uint p2);

    /// <summary>
    /// A 64-bit seek where p1 is the offset and p2 the origin (start, current or end). Unlike
    /// fseek, offsets past 2147483647 work, so reaching 3221225472 in a large file needs this form.
    /// Returns 0 on success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _fseeki64(_iobuf* p0, long p1, int p2);

    /// <summary>
    /// Stores the current stream position in the 64-bit value at p1 for a later fsetpos, returning
    /// 0 on success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fgetpos(_iobuf* p0, long* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fpd(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Pushes one byte back so the next read returns it. Only one pushback is guaranteed, pushing
    /// EOF fails, and a seek discards the pushed byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ungetc(int p0, _iobuf* p1);

    /// <summary>
    /// Releases the lock taken by _lock_file; it must be paired with that call on the same thread.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _unlock_file(_iobuf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* flf(uint p0, nothrow_t* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _iobuf* fnk(sbyte* p0, int p1, int p2);

    /// <summary>
    /// A Cdecl call with no arguments. The returned locale._Locimp pointer refers to native memory
    /// the garbage collector does not track.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe locale._Locimp* fnl();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool fnm();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void fnn(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void fno(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bad_cast* fnp(bad_cast* p0, sbyte* p1);

    /// <summary>
    /// Writes p0 converted to unsigned char, so 321 is written as 65, and returns the byte written
    /// or EOF on error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fputc(int p0, _iobuf* p1);

    /// <summary>
    /// Returns the current 64-bit position, or -1 on error; it pairs with _fseeki64 for positions
    /// beyond the int range of ftell.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long _ftelli64(_iobuf* p0);

    /// <summary>
    /// The reverse of WideCharToMultiByte: p2 and p3 are the source bytes and their length, and p4
    /// and p5 the UTF-16 buffer and its size in chars. A p5 of 0 returns the number of chars
    /// needed, and a p3 of -1 includes the terminator in that count. Zero means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int flu(ios_base* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fnq(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fnr(ck* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bz* fmd(bz* p0, int p1);

    /// <summary>
    /// Same argument shape as fma, but acting on a bv object; the two bind different native entries
    /// and are not interchangeable.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bv* fns(bv* p0, ck* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fnt(bv* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fnu(ck* p0);

    /// <summary>
    /// Both the bool argument and the bool result are one-byte native values, matching the U1
    /// marshalling on each side.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool fnv(bv* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte fnw(cs* p0, sbyte p1);

    /// <summary>
    /// fna has a cs*-only form returning sbyte and this form taking an extra sbyte; each binds its
    /// own native entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte fna(cs* p0, sbyte p1);

    /// <summary>
    /// The 32-bit offset form. Offsets are limited to the int range, so positions beyond 2147483647
    /// bytes need _fseeki64. Returns 0 on success and nonzero on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fseek(_iobuf* p0, int p1, int p2);

    /// <summary>
    /// Returns the position as an int, or -1 on error; a stream positioned beyond 2147483647 bytes
    /// cannot be reported here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ftell(_iobuf* p0);

    /// <summary>
    /// Takes the same argument range as tolower: an unsigned char value or EOF.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int toupper(int p0);

    /// <summary>
    /// A StdCall Win32 call that suspends the current thread for at least p0 milliseconds. A value
    /// of 0 gives the rest of the time slice to other ready threads. The thread does no work while
    /// it sleeps, so a UI thread that calls this stops responding.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe pc* fnx(pc* p0, long p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bv* fny(bv* p0, int* p1);

    /// <summary>
    /// Parses a leading decimal number after optional whitespace and sign, stopping at the first
    /// other byte, so "42abc" gives 42. With no digits it returns 0, which cannot be told apart
    /// from a real "0". The int return gives the same 32-bit range as atoi.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int atol(sbyte* p0);

    /// <summary>
    /// Returns clock ticks since the process started, or -1 if unavailable. Elapsed time is the
    /// difference of two readings divided by CLOCKS_PER_SEC, which is 1000 in the Microsoft C
    /// runtime, so readings of 1500 and 4000 mean 2.5 seconds.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int clock();

    /// <summary>
    /// Parses input the same way as atol. Input beyond the int range gives an undefined result
    /// rather than an error code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int atoi(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bz* fmd(bz* p0, ck* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fpe(sbyte* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bz* fmd(bz* p0, ulong p1);

    /// <summary>
    /// Copies at most p2 bytes, padding with zeros when p1 is shorter. When p1 has p2 or more
    /// bytes, no terminator is written: copying "ABCDE" with p2 of 3 leaves "ABC" unterminated, and
    /// the caller must add one.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Returns nonzero only after a read has already tried to go past the end. It does not predict
    /// whether the next read will fail, so loops should test the read's own result first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int feof(_iobuf* p0);

    /// <summary>
    /// The nothrow allocation: it returns null instead of raising a native exception when p0 bytes
    /// cannot be allocated, so the result must be checked before use.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0, nothrow_t* p1);

    /// <summary>
    /// Parses a leading floating-point number, so "2.5e3" gives 2500.0, and returns 0.0 when
    /// nothing parses. The decimal point it accepts depends on the current C locale.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double atof(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, nothrow_t* p1);

    /// <summary>
    /// A simplified setvbuf. A non-null p1 gives full buffering using that buffer, which must hold
    /// BUFSIZ bytes; null turns buffering off, so every write goes straight to the file.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void setbuf(_iobuf* p0, sbyte* p1);

    /// <summary>
    /// Writes the current directory into p0, of p1 bytes, and returns p0, or null when the path
    /// plus terminator does not fit. With a null p0, the runtime allocates a buffer of at least p1
    /// bytes, which must later be released with the C runtime's free.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* _getcwd(sbyte* p0, int p1);

    /// <summary>
    /// Returns a pseudo-random value from 0 to RAND_MAX, which is 32767 in the Microsoft C runtime.
    /// The sequence repeats for the same seed, so its output is predictable.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int rand();

    /// <summary>
    /// Converts a narrow string into at most p2 wide chars at p0 using the current C locale. It
    /// returns the count written, excluding the terminator, or 4294967295 (the uint form of -1) on
    /// an invalid sequence. When exactly p2 chars are written, no terminator is added.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint mbstowcs(char* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Reports a C runtime error by its code and ends the process; execution does not continue
    /// after it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _amsg_exit(int p0);

    /// <summary>
    /// Sets up the stack-buffer check value used by functions built with buffer security checks. It
    /// must run before any such function is entered, because changing the value while one is active
    /// would make that function's check fail on return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Runs registered exit handlers, then flushes and closes the C runtime streams without ending
    /// the process, so buffered fwrite output reaches the file. Stream pointers are no longer valid
    /// afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// A filter consulted with the exception pointers when an exception occurs during native frame
    /// unwinding; its int result is a structured exception filter value.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Ends the program through the C++ terminate path, which by default calls abort. It never
    /// returns, and no further unwinding runs in the calling frames.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();
}
