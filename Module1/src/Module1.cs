/*
 * Gathers in one static class the native entry points that a mixed managed and native
 * image-processing module calls, along with the managed code that starts and stops the module and
 * small accessors over native objects. The entry points come from the C runtime, the C++ standard
 * library, the cxcore image library and the module's own native filter, morphology, image and
 * matrix routines. Startup and shutdown share counters and flags: InitializeAppDomain raises
 * DomainCount, FinishAppExit and OnAppDomainExit lower it, and whichever caller brings it to zero
 * runs RunProcessExit. Native objects are reached through raw pointers at fixed byte offsets, with
 * pointer slots four bytes wide and many of them copied as int. Point and blob-pointer vectors
 * keep their first, last and end pointers at offsets 12, 16 and 20. Their checked iterators keep a
 * container word at offset 0 and an element pointer at offset 4, and call
 * _invalid_parameter_noinfo when a check fails.
 */
#pragma warning disable 109

using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one fixed address, so native code can
    /// hold a pointer to it. OnAppDomainExit swaps this guard to 1 with Interlocked.Exchange, so
    /// its exit body runs for only the first caller that finds it at 0. ResetAppExitGuard puts it
    /// back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int AppExitGuard;

    /// <summary>
    /// Progress state for the domain step. ResetDomainProgress is the only code shown that writes
    /// it, and it writes 0.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State DomainProgressState;

    /// <summary>
    /// Cleared to false by ResetExitCallbackFlag. Nothing in the methods shown sets it to true.
    /// </summary>
    [FixedAddressValueType]
    internal static bool ExitCallbackRegistered;

    /// <summary>
    /// Progress state for the initialization step. ResetInitProgress writes 0 to it.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State InitProgressState;

    /// <summary>
    /// OnAppDomainExit does nothing while this is 0, and in that case it also leaves AppExitGuard
    /// untouched. ResetAppExitRegistrations sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int AppExitRegistrations;

    /// <summary>
    /// Progress state for the registration step. ResetRegistrationProgress writes 0 to it.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State RegistrationProgressState;

    /// <summary>
    /// Progress state for the unload step. ResetUnloadProgress writes 0 to it.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State UnloadProgressState;

    /// <summary>
    /// Capacity of the app-domain exit list, counted in entries. _initatexit_app_domain sets it to
    /// 32 after allocating 128 bytes.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list. It is stored encoded through _encode_pointer, so any
    /// reader must decode it before following it.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End of the used part of the app-domain exit list, also stored encoded. It starts equal to
    /// the begin pointer, which marks the list as empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw value of a GCHandle that wraps the per-module thread data object. A null value means no
    /// thread data exists, and GetThreadData then returns null.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* ThreadDataHandle;

    /// <summary>
    /// Nesting depth of EnterThreadScope and EnsureThreadScope calls. ExitThreadScope and
    /// LeaveThreadScope lower it, and the one that reaches 0 calls FreeThreadData.
    /// </summary>
    [FixedAddressValueType]
    internal static int ThreadDataRefCount;

    /// <summary>
    /// Carries no DllImport, so it is not looked up by name in a DLL. The Unmanaged and PreserveSig
    /// flags mark it as native code whose return value is passed back unchanged.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// C runtime entry points use the Cdecl convention, in which the caller pops the arguments.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _amsg_exit(int p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void __security_init_cookie();

    /// <summary>
    /// Win32 Sleep, called with a delay in milliseconds. It uses StdCall, unlike the C runtime
    /// imports around it.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void Sleep(uint p0);

    /// <summary>
    /// InitializeAppDomain calls this with the message held in the support handle and the caught
    /// exception. The exception is null when the thrown object was not an Exception.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ReportFailure(string p0, Exception p1);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ReportFailureMessage(string p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ReleaseLocks();

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ChainException(Exception p0, Exception p1);

    /// <summary>
    /// RegisterForUnload passes OnAppDomainExit here, wrapped in an EventHandler.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void RegisterUnloadHandler(EventHandler p0);

    /// <summary>
    /// OnUnmanagedExit is the only caller shown, and it calls this only while CrtStarted is set.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _cexit();

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void terminate();

    /// <summary>
    /// Standard-library members imported with ThisCall take the object pointer as their first
    /// argument.
    /// </summary>
    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.locale.facet* ReleaseFacet(std.locale.facet* p0);

    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.StringHolder* AssignString(std.StringHolder* p0, std.StringHolder* p1);

    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ClearString(std.StringHolder* p0);

    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe sbyte* GetStringData(std.StringHolder* p0);

    /// <summary>
    /// Allocates the given number of bytes. RegisterFacet asks for 8, the size of one facet node.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* @new(uint p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void delete(void* p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void FreeBlock(void* p0);

    /// <summary>
    /// Takes a runtime lock chosen by the integer id. _Fac_tidy_m uses id 0 and pairs it with
    /// ReleaseLock on the same id.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void AcquireLock(int p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void ReleaseLock(int p0);

    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.exception* AssignException(std.exception* p0, std.exception* p1);

    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void DestroyException(std.exception* p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void abort();

    /// <summary>
    /// Encodes a pointer for storage. _initatexit_m and _initatexit_app_domain store their list
    /// pointers in this form.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _encode_pointer(void* p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* _encoded_null();

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.StringHolder* AssignString(std.StringHolder* p0, sbyte* p1);

    /// <summary>
    /// Takes the address of the image pointer rather than the pointer itself, so the library can
    /// release the image through that slot.
    /// </summary>
    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvReleaseImage(_IplImage** p0);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvChangeSeqBlock(void* p0, int p1);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvClearSeq(CvSeq* p0);

    /// <summary>
    /// Starts a reader over a sequence. The int selects the reading direction.
    /// </summary>
    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvStartReadSeq(CvSeq* p0, CvSeqReader* p1, int p2);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvFree_(void* p0);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvSetData(void* p0, void* p1, int p2);

    /// <summary>
    /// Allocates a matrix header together with its data. ConstructMatrix uses it when given only
    /// rows, columns and type.
    /// </summary>
    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CvMat* cvCreateMat(int p0, int p1, int p2);

    /// <summary>
    /// Takes the address of the storage field. ReleaseBlob passes the slot at blob offset 128.
    /// </summary>
    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvReleaseMemStorage(CvMemStorage** p0);

    /// <summary>
    /// Entry points from the module's own native library also use ThisCall, with the filter object
    /// pointer first.
    /// </summary>
    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReleaseMorphology(CvMorphology* p0);

    /// <summary>
    /// This overload takes a bool and a CvSize. The next overload takes an int and a kernel matrix
    /// instead.
    /// </summary>
    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitMorphology(CvMorphology* p0, int p1, int p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, CvSize p5, CvPoint p6, int p7, CvScalar p8);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitMorphology(CvMorphology* p0, int p1, int p2, int p3, int p4, CvMat* p5, CvSize p6, CvPoint p7, int p8, CvScalar p9);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ResetMorphology(CvMorphology* p0);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetMorphologyRange(CvMorphology* p0, CvSlice p1, int p2);

    /// <summary>
    /// Runs the morphology filter on a byte buffer. The four ints after the buffer are passed
    /// through unchanged.
    /// </summary>
    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int ApplyMorphology(CvMorphology* p0, byte* p1, int p2, int p3, int p4, int p5);

    /// <summary>
    /// Raises a native C++ exception from an object pointer and its throw description.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReleaseLaplaceFilter(CvLaplaceFilter* p0);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitLaplaceFilter(CvLaplaceFilter* p0, int p1, int p2, int p3, CvMat* p4, CvMat* p5, CvPoint p6, int p7, CvScalar p8);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitLaplaceFilter(CvLaplaceFilter* p0, int p1, int p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, CvSize p5, CvPoint p6, int p7, CvScalar p8);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitLaplaceFilter(CvLaplaceFilter* p0, int p1, int p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, int p5, int p6, CvScalar p7);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ResetLaplaceFilter(CvLaplaceFilter* p0);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CvMat* cvInitMatHeader(CvMat* p0, int p1, int p2, int p3, void* p4, int p5);

    /// <summary>
    /// The bool result reports whether loading worked. The ConstructImage overloads that call this
    /// ignore it, so callers must check IsImageLoaded afterwards.
    /// </summary>
    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool LoadImageFile(CvImage* p0, sbyte* p1, sbyte* p2, int p3);

    /// <summary>
    /// Reads an image by sequence index. The overload below reads it by map name instead.
    /// </summary>
    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool ReadImageFromStorage(CvImage* p0, CvFileStorage* p1, sbyte* p2, int p3);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool ReadImageFromStorage(CvImage* p0, CvFileStorage* p1, sbyte* p2, sbyte* p3);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvCreateSeqBlock(CvSeqWriter* p0);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvReleaseMat(CvMat** p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CvMat* cvCloneMat(CvMat* p0);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvLine(void* p0, CvPoint p1, CvPoint p2, CvScalar p3, int p4, int p5, int p6);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void _invalid_parameter_noinfo();

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvResetImageROI(_IplImage* p0);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvSetImageCOI(_IplImage* p0, int p1);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void _wassert(char* p0, char* p1, uint p2);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvStartAppendToSeq(CvSeq* p0, CvSeqWriter* p1);

    /// <summary>
    /// InitBlob calls this with 0 and stores the result at blob offset 128, before the sequence
    /// that lives inside it is created.
    /// </summary>
    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CvMemStorage* cvCreateMemStorage(int p0);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReleaseBaseFilter(CvBaseImageFilter* p0);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitBaseFilter(CvBaseImageFilter* p0, int p1, int p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, CvSize p5, CvPoint p6, int p7, CvScalar p8);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ResetBaseFilter(CvBaseImageFilter* p0);

    /// <summary>
    /// Applies a base filter from one matrix to another within the given rectangle and offset.
    /// </summary>
    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int ApplyBaseFilter(CvBaseImageFilter* p0, CvMat* p1, CvMat* p2, CvRect p3, CvPoint p4, int p5);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ClearBaseFilter(CvBaseImageFilter* p0);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetBaseFilterRange(CvBaseImageFilter* p0, CvSlice p1, int p2);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetBaseFilterSize(CvBaseImageFilter* p0, int p1, int p2, int p3);

    /// <summary>
    /// Native offset lookup over a byte buffer. None of the managed code shown calls it.
    /// </summary>
    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int FindBaseFilterOffset(CvBaseImageFilter* p0, byte* p1, int p2, int p3, int p4, int p5);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReleaseLinearFilter(CvLinearFilter* p0);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitLinearFilter(CvLinearFilter* p0, int p1, int p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, CvSize p5, CvPoint p6, int p7, CvScalar p8);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitLinearFilter(CvLinearFilter* p0, int p1, int p2, int p3, CvMat* p4, CvPoint p5, int p6, CvScalar p7);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ResetLinearFilter(CvLinearFilter* p0);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CvSeq* cvEndWriteSeq(CvSeqWriter* p0);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool LoadMatrixFile(CvMatrix* p0, sbyte* p1, sbyte* p2, int p3);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool ReadMatrixFromStorage(CvMatrix* p0, CvFileStorage* p1, sbyte* p2, int p3);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool ReadMatrixFromStorage(CvMatrix* p0, CvFileStorage* p1, sbyte* p2, sbyte* p3);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Creates an image of the given size, depth and channel count.
    /// </summary>
    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe _IplImage* cvCreateImage(CvSize p0, int p1, int p2);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvSetImageROI(_IplImage* p0, CvRect p1);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe _IplImage* cvCloneImage(_IplImage* p0);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReleaseSepFilter(CvSepFilter* p0);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitSepFilter(CvSepFilter* p0, int p1, int p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, CvSize p5, CvPoint p6, int p7, CvScalar p8);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitSepFilter(CvSepFilter* p0, int p1, int p2, int p3, CvMat* p4, CvMat* p5, CvPoint p6, int p7, CvScalar p8);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetSepFilterKernel(CvSepFilter* p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetSepFilterScale(CvSepFilter* p0, int p1, int p2, int p3, int p4, double p5);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ResetSepFilter(CvSepFilter* p0);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CvMat* cvCreateMatHeader(int p0, int p1, int p2);

    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.exception* AssignException(std.exception* p0, sbyte** p1);

    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.exception* AssignException(std.exception* p0);

    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe sbyte* GetExceptionMessage(std.exception* p0);

    /// <summary>
    /// InitBlob creates its sequence inside the blob's own storage, so the storage must already
    /// exist when this is called.
    /// </summary>
    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CvSeq* cvCreateSeq(int p0, int p1, int p2, CvMemStorage* p3);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern double atan2(double p0, double p1);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void InitBoxFilter(CvBoxFilter* p0, int p1, int p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4, CvSize p5, CvPoint p6, int p7, CvScalar p8);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ReleaseBoxFilter(CvBoxFilter* p0);

    [DllImport("Module1.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetBoxFilterRange(CvBoxFilter* p0, CvSlice p1, int p2);

    /// <summary>
    /// Copies bytes between buffers. For ranges that may overlap, the blob-range helpers use
    /// memmove_s instead.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);

    /// <summary>
    /// NewSubsume uses this to grow its int array by one element each time.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* realloc(void* p0, uint p1);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* memset(void* p0, int p1, uint p2);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CvRect cvGetImageROI(_IplImage* p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* malloc(uint p0);

    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void cvSetZero(void* p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void free(void* p0);

    /// <summary>
    /// Has no DllImport; like _getFiberPtrId it is bound to native code without a library lookup by
    /// name.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern unsafe void* AllocateAligned(uint p0);

    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern double sqrt(double p0);

    /// <summary>
    /// Copies bytes and allows the source and destination to overlap. The blob-range helpers pass
    /// the same byte count for both the destination size and the copy size.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

    /// <summary>
    /// Appends one element, copied from the pointer, to the end of a cxcore sequence.
    /// </summary>
    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe sbyte* cvSeqPush(CvSeq* p0, void* p1);

    [DllImport("msvcp140.dll", SetLastError=true, CallingConvention=CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe std.NativeRecordD* AssignGmValue(std.NativeRecordD* p0, std.NativeRecordD* p1);

    /// <summary>
    /// Copies the elements of a sequence slice into a flat array.
    /// </summary>
    [DllImport("cxcore100.dll", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void* cvCvtSeqToArray(CvSeq* p0, void* p1, CvSlice p2);

    /// <summary>
    /// uint.MaxValue is the value that this check and ShouldSkipCleanup treat as "no DllMain reason
    /// recorded".
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainActive()
    {
        return __native_dllmain_reason != uint.MaxValue;
    }

    /// <summary>
    /// Tests for reason 1, which ShouldSkipCleanup also accepts as a normal reason.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainAttach()
    {
        return __native_dllmain_reason == 1;
    }

    /// <summary>
    /// Tests for reason 0, the other reason that ShouldSkipCleanup accepts.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainDetach()
    {
        return __native_dllmain_reason == 0;
    }

    /// <summary>
    /// Uses the same uint.MaxValue sentinel as IsDllMainActive, but applied to the vcclrit reason.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVcclritActive()
    {
        return __native_vcclrit_reason != uint.MaxValue;
    }

    /// <summary>
    /// Reports true if any one of three conditions holds, so cleanup proceeds only when all three
    /// fail.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldSkipCleanup()
    {
        // The three conditions are: no DllMain reason recorded, a vcclrit reason recorded, or a
        // DllMain reason other than 1 or 0. Example: with a DllMain reason of 1 and a vcclrit
        // reason of uint.MaxValue, all three fail and the result is false. With a DllMain reason
        // of 2, the third condition holds and the result is true.
        return (__native_dllmain_reason == uint.MaxValue) || (__native_vcclrit_reason != uint.MaxValue) || ((__native_dllmain_reason != 1) && (__native_dllmain_reason != 0));
    }

    /// <summary>
    /// Never reads the cookie argument and always returns 0.
    /// </summary>
    internal static unsafe int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Reports pending startup in two cases. Per-process initializers exist and have not run. Or
    /// native initializers exist, have not run, and the native startup state is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupPending()
    {
        // OnUnmanagedExit clears InitializedPerProcess and InitializedNative and sets
        // __native_startup_state to 0. After it runs, this check can report pending again for a
        // module that has initializers.
        return (HasPerProcessInitializers() && !InitializedPerProcess) || (HasNativeInitializers() && !InitializedNative && __native_startup_state == 0);
    }

    /// <summary>
    /// Returns InitializedForDomain as it stands and has no other effect.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInitialized()
    {
        return InitializedForDomain;
    }

    /// <summary>
    /// This reset and the six after it each write exactly one static field back to zero or false
    /// and do nothing else.
    /// </summary>
    internal static void ResetAppExitRegistrations()
    {
        AppExitRegistrations = 0;
    }

    internal static void ResetAppExitGuard()
    {
        AppExitGuard = 0;
    }

    internal static void ResetExitCallbackFlag()
    {
        ExitCallbackRegistered = false;
    }

    internal static void ResetRegistrationProgress()
    {
        RegistrationProgressState = (CrtImplementationDetails.Progress.State)0;
    }

    internal static void ResetInitProgress()
    {
        InitProgressState = (CrtImplementationDetails.Progress.State)0;
    }

    internal static void ResetUnloadProgress()
    {
        UnloadProgressState = (CrtImplementationDetails.Progress.State)0;
    }

    internal static void ResetDomainProgress()
    {
        DomainProgressState = (CrtImplementationDetails.Progress.State)0;
    }

    /// <summary>
    /// The support pointer is read as a handle slot, so CreateLanguageSupportHandle must have
    /// filled it first.
    /// </summary>
    internal static unsafe void InitializeDefaultDomain(CrtImplementationDetails.LanguageSupport* support)
    {
        // The message is stored before the initializers run. If they fail, whoever reads the
        // handle target gets text that names this step.
        SetHandleTarget((HandleSlot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        // Runs only after the failure message is in place.
        RunDefaultDomainInitializers();
    }

    /// <summary>
    /// Same pattern as InitializeDefaultDomain: the slot's message is replaced first, and then the
    /// unload handler is registered.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void RegisterForUnload(CrtImplementationDetails.LanguageSupport* support)
    {
        SetHandleTarget((HandleSlot*)support, "The C++ module failed to load during registration for the unload events.\n");
        // After this call OnAppDomainExit may run when the domain unloads, so the counters it
        // reads must already be set.
        RegisterUnloadHandler(new EventHandler(OnAppDomainExit));
    }

    /// <summary>
    /// A plain wrapper. FinishAppExit calls it between its decrement of DomainCount and its check
    /// for the last domain.
    /// </summary>
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// _cexit runs only while CrtStarted is set, and CrtStarted is cleared after it. A second call skips it.
    /// </summary>
    internal static unsafe int OnUnmanagedExit(void* cookie)
    {
        // The exit callback runs before any flag is cleared, so it still sees the module as
        // initialized.
        _exit_callback();
        InitializedPerProcess = false;
        if (CrtStarted)
        {
            _cexit();
            // Sets the startup state back to 0, the value that IsStartupPending treats as not
            // started.
            __native_startup_state = 0;
            CrtStarted = false;
        }
        // InitializedNative is cleared whether or not _cexit ran.
        InitializedNative = false;
        return 0;
    }

    /// <summary>
    /// Unload handler passed to RegisterUnloadHandler. The constrained-execution attributes ask the
    /// runtime to prepare the method ahead of time, so it can run during unload without needing new
    /// preparation.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnAppDomainExit(object source, EventArgs arguments)
    {
        // The registration count is tested first. While it is 0, the Exchange never runs and the
        // guard stays 0. Once the count is nonzero, only the caller that swaps the guard from 0 to
        // 1 enters the body.
        if ((AppExitRegistrations != 0) && (Interlocked.Exchange(ref AppExitGuard, 1) == 0))
        {
            // Only the caller that brings DomainCount down to zero also calls RunProcessExit, after running its own
            // callback.
            var lastDomain = Interlocked.Decrement(ref DomainCount) == 0;
            _app_exit_callback();
            if (lastDomain)
            {
                RunProcessExit();
            }
        }
    }

    /// <summary>
    /// Undoes the DomainCount increment taken in InitializeAppDomain. Any exception thrown here is chained onto
    /// innerException rather than replacing it, so the first failure is still the one reported.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void FinishAppExit(CrtImplementationDetails.LanguageSupport* support, Exception innerException)
    {
        try
        {
            // The decrement happens before the callback. The last-domain decision therefore
            // reflects the count after this domain has left, even if the callback throws.
            var lastDomain = Interlocked.Decrement(ref DomainCount) == 0;
            RunAppExitCallback();
            if (lastDomain)
            {
                RunProcessExit();
            }
        }
        catch (Exception exception)
        {
            // The new failure is chained onto innerException, so the original exception from
            // InitializeAppDomain stays the one reported.
            ChainException(innerException, exception);
        }
        catch
        {
            // A thrown object that is not an Exception has nothing to chain, so null is passed in
            // its place.
            ChainException(innerException, null);
        }
    }

    /// <summary>
    /// Increments DomainCount and sets registered in the finally of an empty try inside a constrained
    /// region, so a thread abort cannot fall between the two. The catch blocks undo the count only
    /// when registered shows it was taken.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void InitializeAppDomain(CrtImplementationDetails.LanguageSupport* support)
    {
        var registered = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Stores the generic load-failure message. ReportFailure later reads whatever message
            // the handle holds when a failure is caught.
            SetHandleTarget((HandleSlot*)support, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref DomainCount);
                registered = true;
            }
            // Everything past the counted increment runs here. A throw from this call reaches the
            // catch blocks with registered already true.
            InitializeForDomain(support);
        }
        catch (Exception exception)
        {
            if (registered)
            {
                FinishAppExit(support, exception);
            }
            // GetHandleTarget reads the message at the time of failure, so the report names the
            // last step that stored a message.
            ReportFailure(GetHandleTarget((HandleSlot*)support), exception);
        }
        catch
        {
            if (registered)
            {
                FinishAppExit(support, null);
            }
            ReportFailure(GetHandleTarget((HandleSlot*)support), null);
        }
    }

    /// <summary>
    /// Allocates the GCHandle in the first word of the support block and returns the same pointer.
    /// This call must come before any SetHandleTarget, GetHandleTarget or FreeLanguageSupportHandle
    /// on that block.
    /// </summary>
    internal static unsafe CrtImplementationDetails.LanguageSupport* CreateLanguageSupportHandle(CrtImplementationDetails.LanguageSupport* support)
    {
        AllocateHandle((HandleSlot*)support);
        return support;
    }

    internal static unsafe void FreeLanguageSupportHandle(CrtImplementationDetails.LanguageSupport* support)
    {
        FreeHandle((HandleSlot*)support);
    }

    /// <summary>
    /// Creates a normal GCHandle with no target yet and writes its value, truncated to 32 bits,
    /// into the first four bytes of the slot.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe HandleSlot* AllocateHandle(HandleSlot* slot)
    {
        // A null target is allowed. SetHandleTarget fills in the string later.
        var handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)slot = (int)handle.ToPointer();
        return slot;
    }

    /// <summary>
    /// Rebuilds the handle from the slot's four bytes, frees it and then zeroes the slot. Until the
    /// slot is filled again, it no longer names a handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeHandle(HandleSlot* slot)
    {
        var pointer = new IntPtr(*(int*)slot);
        var handle = (GCHandle)pointer;
        handle.Free();
        *(int*)slot = 0;
    }

    /// <summary>
    /// Replaces the handle's target. The string stays reachable through the handle until it is
    /// replaced again or the handle is freed.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe HandleSlot* SetHandleTarget(HandleSlot* slot, string t)
    {
        var pointer = new IntPtr(*(int*)slot);
        var handle = (GCHandle)pointer;
        handle.Target = t;
        return slot;
    }

    /// <summary>
    /// Casts the target to string. Only strings are stored through SetHandleTarget, so the cast
    /// holds for slots filled here. A handle with no target yields null.
    /// </summary>
    internal static unsafe string GetHandleTarget(HandleSlot* slot)
    {
        var pointer = new IntPtr(*(int*)slot);
        var handle = (GCHandle)pointer;
        return (string)handle.Target;
    }

    /// <summary>
    /// Returns target unchanged and copies nothing from source.
    /// </summary>
    [SpecialName]
    internal static unsafe std._Container_base_aux* AssignContainerBase(std._Container_base_aux* target, std._Container_base_aux* source)
    {
        return target;
    }

    /// <summary>
    /// The string holder sits 12 bytes into the error object, and GetStringData returns its
    /// character data.
    /// </summary>
    internal static unsafe sbyte* GetLogicErrorWhat(std.logic_error* error)
    {
        return GetStringData((std.StringHolder*)(((nint)error) + 12));
    }

    /// <summary>
    /// Uses the same 12-byte offset as GetLogicErrorWhat.
    /// </summary>
    internal static unsafe sbyte* GetRuntimeErrorWhat(std.runtime_error* error)
    {
        return GetStringData((std.StringHolder*)(((nint)error) + 12));
    }

    /// <summary>
    /// Registers pf on the app-domain exit list. Any nonzero result from _atexit_m_appdomain aborts
    /// the process instead of continuing without the exit routine.
    /// </summary>
    internal static unsafe void _AtModuleExit_m(delegate*<void> pf)
    {
        if (_atexit_m_appdomain(pf) != 0)
        {
            abort();
        }
    }

    /// <summary>
    /// A facet node is two four-byte words: the next node at offset 0 and the facet at offset 4.
    /// RegisterFacet builds the same layout inline.
    /// </summary>
    internal static unsafe std._Fac_node* InitFacNode(std._Fac_node* node, std._Fac_node* _Nextarg, std.locale.facet* _Facptrarg)
    {
        *(std._Fac_node**)node = _Nextarg;
        *(std.locale.facet**)(((nint)node) + 4) = _Facptrarg;
        return node;
    }

    /// <summary>
    /// Empties the global facet list at module exit. RegisterFacet schedules it when the first
    /// facet is added.
    /// </summary>
    internal static unsafe void _Fac_tidy_m()
    {
        var lockId = 0;
        var locked = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The lock is taken in a finally block, which a thread abort cannot interrupt.
                // locked therefore matches whether the lock is held, and the outer finally
                // releases it only in that case.
                AcquireLock(lockId);
                locked = true;
            }
            // Pops nodes from the head: FacetList moves to the next node before the current one is
            // released with flag 1, which also deletes it. FacetList is null when the loop ends.
            while (FacetList != null)
            {
                var node = FacetList;
                FacetList = *(std._Fac_node**)FacetList;
                ReleaseFacNode(node, 1);
            }
        }
        finally
        {
            if (locked)
            {
                ReleaseLock(lockId);
            }
        }
    }

    /// <summary>
    /// Releases the node's facet and then frees the node itself only when bit 0 of flags is set.
    /// The return value is the node pointer even when that memory was just freed.
    /// </summary>
    internal static unsafe void* ReleaseFacNode(std._Fac_node* node, uint flags)
    {
        ReleaseNodeFacet(node);
        if ((flags & 1) != 0)
        {
            delete((void*)node);
        }
        return (void*)node;
    }

    /// <summary>
    /// Pushes a facet onto the head of FacetList. Example: with the list A then B, registering C
    /// gives C, A, B.
    /// </summary>
    internal static unsafe void RegisterFacet(std.locale.facet* facet)
    {
        if (FacetList == null)
        {
            // Scheduling happens only while the list is empty, so the tidy routine is registered
            // once per filling of the list and not once per facet.
            _AtModuleExit_m(&_Fac_tidy_m);
        }
        // Eight bytes hold one node: the next pointer and the facet pointer, four bytes each.
        var node = (std._Fac_node*)@new(8);
        var constructed = false;
        std._Fac_node* result;
        try
        {
            if (node != null)
            {
                *(std._Fac_node**)node = FacetList;
                *(std.locale.facet**)(((nint)node) + 4) = facet;
                result = node;
            }
            else
            {
                result = null;
            }
            // Set only after the node is filled in. If the try block exits early, the finally
            // frees the node; on normal completion it keeps it.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)node);
            }
        }
        FacetList = result;
    }

    /// <summary>
    /// Returns target without copying anything from source.
    /// </summary>
    [SpecialName]
    internal static unsafe std.NativeRecordA* AssignBd(std.NativeRecordA* target, std.NativeRecordA* source)
    {
        return target;
    }

    /// <summary>
    /// Wraps the stored handle value with GCHandle.FromIntPtr and returns that handle, boxed as a
    /// ValueType. It returns null when no handle is stored.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType GetThreadData()
    {
        if (ThreadDataHandle != null)
        {
            var handle = new IntPtr(ThreadDataHandle);
            return (ValueType)GCHandle.FromIntPtr(handle);
        }
        return null;
    }

    /// <summary>
    /// Clears the stored handle pointer before AllocateThreadData, so the new value gets a fresh
    /// handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void SetThreadData(object value)
    {
        ThreadDataHandle = null;
        AllocateThreadData(value);
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasThreadData()
    {
        return GetThreadDataObject() != null;
    }

    /// <summary>
    /// The first entry creates a new lock object and sets the count to 0, so the increment below
    /// leaves it at 1. Example: three entries give 3, and only the third matching ExitThreadScope
    /// frees the data.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void EnterThreadScope()
    {
        if (!HasThreadData())
        {
            var lockObject = new object();
            ThreadDataHandle = null;
            AllocateThreadData(lockObject);
            // Resetting here means a count left over from earlier data does not carry into the new
            // object.
            ThreadDataRefCount = 0;
        }
        ThreadDataRefCount = ThreadDataRefCount + 1;
    }

    /// <summary>
    /// FreeThreadData runs when the count returns to zero, so every exit must match exactly one earlier entry.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ExitThreadScope()
    {
        ThreadDataRefCount = ThreadDataRefCount - 1;
        if (ThreadDataRefCount == 0)
        {
            FreeThreadData();
        }
    }

    /// <summary>
    /// Monitor.Enter blocks until the lock is free. The same thread must call UnlockThreadData
    /// later, because Monitor.Exit from a thread that does not own the lock throws
    /// SynchronizationLockException.
    /// </summary>
    [DebuggerStepThrough]
    internal static void LockThreadData()
    {
        Monitor.Enter(GetThreadDataObject());
    }

    [DebuggerStepThrough]
    internal static void UnlockThreadData()
    {
        Monitor.Exit(GetThreadDataObject());
    }

    /// <summary>
    /// Returns false without locking when no thread data exists, and true after entering the
    /// monitor. A true result must be matched by an unlock.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryLockThreadData()
    {
        var locked = false;
        if (HasThreadData())
        {
            Monitor.Enter(GetThreadDataObject());
            locked = true;
        }
        return locked;
    }

    /// <summary>
    /// Exits the monitor only when thread data exists. That check does not show whether this thread
    /// holds the lock.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryUnlockThreadData()
    {
        var unlocked = false;
        if (HasThreadData())
        {
            Monitor.Exit(GetThreadDataObject());
            unlocked = true;
        }
        return unlocked;
    }

    /// <summary>
    /// Always raises the scope count through EnterThreadScope, even when it then reports no data.
    /// Each call therefore needs a matching LeaveThreadScope.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureThreadScope()
    {
        EnterThreadScope();
        return HasThreadData();
    }

    /// <summary>
    /// Same steps as ExitThreadScope. It pairs with EnsureThreadScope.
    /// </summary>
    [DebuggerStepThrough]
    internal static void LeaveThreadScope()
    {
        ThreadDataRefCount = ThreadDataRefCount - 1;
        if (ThreadDataRefCount == 0)
        {
            FreeThreadData();
        }
    }

    /// <summary>
    /// 128 bytes hold 32 four-byte function pointers. Begin and end are stored encoded and start
    /// equal, meaning an empty list, and __exit_list_size_m records the 32-entry capacity. Returns 1 only when
    /// EnsureThreadScope reports thread data; otherwise nothing is allocated and 0 is returned.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        var result = 0;
        if (EnsureThreadScope())
        {
            // Marshal.AllocHGlobal throws OutOfMemoryException if it cannot allocate, so it never
            // returns a null buffer.
            var buffer = Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)_encode_pointer(buffer.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size_m = 32;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Prepares the app-domain exit list the same way _initatexit_m prepares its list. Unlike
    /// _initatexit_m, it returns 1 even when EnsureThreadScope reports no data and nothing is
    /// allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (EnsureThreadScope())
        {
            var buffer = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(buffer.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        // The result does not say whether the list was allocated.
        return 1;
    }

    /// <summary>
    /// The handle of the module that defines ThisModule, which is the module containing this code.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Reads the pointer value as a metadata token, resolves it to a method in this module and
    /// returns that method's native entry address as a function pointer.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        IntPtr pointer;
        RuntimeMethodHandle method;
        var module = GetThisModuleHandle();
        // The cast to int keeps the low 32 bits, the width of a metadata token.
        method = module.ResolveMethodHandle((int)methodToken);
        pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }

    /// <summary>
    /// The first word of the auxiliary container holds its container pointer, and GetAuxContBase
    /// reads it back.
    /// </summary>
    internal static unsafe std._Aux_cont* InitAuxCont(std._Aux_cont* cont, std._Container_base_aux* _Pcont)
    {
        *(std._Container_base_aux**)cont = _Pcont;
        return cont;
    }

    /// <summary>
    /// Reads the word that InitAuxCont wrote, with no check.
    /// </summary>
    internal static unsafe std._Container_base_aux* GetAuxContBase(std._Aux_cont* cont)
    {
        return *(std._Container_base_aux**)cont;
    }

    internal static unsafe std._Container_base_aux* AssignContainerBase(std._Container_base_aux* container)
    {
        return container;
    }

    internal static unsafe void ReleaseContainerBase(std._Container_base_aux* container)
    {
    }

    /// <summary>
    /// A zero first word is what IteratorIsValid treats as not attached to any container.
    /// </summary>
    internal static unsafe std._Iterator_base_aux* ResetIteratorBase(std._Iterator_base_aux* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    /// <summary>
    /// Copies the container's first word into the iterator. Two iterators built from the same
    /// container then hold equal words, which is what IteratorEquals tests.
    /// </summary>
    internal static unsafe void InitIteratorBase(std._Iterator_base_aux* iterator, std._Container_base_aux* _Pcont)
    {
        *(int*)iterator = *(int*)_Pcont;
    }

    /// <summary>
    /// Compares only the container words, not the element positions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std._Iterator_base_aux* iterator, std._Iterator_base_aux* _Other)
    {
        return *(int*)iterator == *(int*)_Other;
    }

    /// <summary>
    /// A nonzero container word means the iterator was attached through InitIteratorBase.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorIsValid(std._Iterator_base_aux* iterator)
    {
        return *(int*)iterator != 0;
    }

    /// <summary>
    /// Placement form: allocates nothing and returns the address it was given.
    /// </summary>
    internal static unsafe void* @new(uint size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// The matching placement delete, which frees nothing.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* where)
    {
    }

    /// <summary>
    /// Both words of the image wrapper are zeroed. The first holds the IplImage pointer that
    /// IsImageLoaded tests and GetIplImage returns.
    /// </summary>
    internal static unsafe CvImage* ConstructImage(CvImage* image)
    {
        *(int*)image = 0;
        *(int*)(((nint)image) + 4) = 0;
        return image;
    }

    /// <summary>
    /// The image starts empty, so a failed load leaves it in whatever state LoadImageFile left it.
    /// Callers must check IsImageLoaded because the bool result is dropped.
    /// </summary>
    internal static unsafe CvImage* ConstructImage(CvImage* image, sbyte* filename, sbyte* imgname, int color)
    {
        *(int*)image = 0;
        *(int*)(((nint)image) + 4) = 0;
        // The load result is not kept.
        LoadImageFile(image, filename, imgname, color);
        return image;
    }

    /// <summary>
    /// Reads the image from a file storage map by name. As with the file overload, failure shows
    /// only through IsImageLoaded.
    /// </summary>
    internal static unsafe CvImage* ConstructImage(CvImage* image, CvFileStorage* fs, sbyte* mapname, sbyte* imgname)
    {
        *(int*)image = 0;
        *(int*)(((nint)image) + 4) = 0;
        ReadImageFromStorage(image, fs, mapname, imgname);
        return image;
    }

    internal static unsafe CvImage* ConstructImage(CvImage* image, CvFileStorage* fs, sbyte* seqname, int idx)
    {
        *(int*)image = 0;
        *(int*)(((nint)image) + 4) = 0;
        ReadImageFromStorage(image, fs, seqname, idx);
        return image;
    }

    /// <summary>
    /// ReleaseImage and DisposeImage make the same call, so running both on one image releases it
    /// twice through ReleaseIplImage.
    /// </summary>
    internal static unsafe void ReleaseImage(CvImage* image)
    {
        ReleaseIplImage(image);
    }

    internal static unsafe void DisposeImage(CvImage* image)
    {
        ReleaseIplImage(image);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsImageLoaded(CvImage* image)
    {
        return *(int*)image != 0;
    }

    /// <summary>
    /// Passes the stored IplImage pointer straight to cxcore with no null check, so the image must
    /// already be loaded. The ROI and COI methods below have the same precondition.
    /// </summary>
    internal static unsafe void SetImageRoi(CvImage* image, CvRect roi)
    {
        cvSetImageROI(*(_IplImage**)image, roi);
    }

    internal static unsafe void ResetImageRoi(CvImage* image)
    {
        cvResetImageROI(*(_IplImage**)image);
    }

    internal static unsafe void SetImageCoi(CvImage* image, int coi)
    {
        cvSetImageCOI(*(_IplImage**)image, coi);
    }

    /// <summary>
    /// GetIplImage and GetIplImageHandle both return the first word of the wrapper.
    /// </summary>
    internal static unsafe _IplImage* GetIplImage(CvImage* image)
    {
        return *(_IplImage**)image;
    }

    internal static unsafe _IplImage* GetIplImageHandle(CvImage* image)
    {
        return *(_IplImage**)image;
    }

    /// <summary>
    /// A zero header pointer is what IsMatrixValid reports as not valid.
    /// </summary>
    internal static unsafe CvMatrix* ConstructMatrix(CvMatrix* matrix)
    {
        *(int*)matrix = 0;
        return matrix;
    }

    /// <summary>
    /// The wrapper owns a header and data that cvCreateMat allocated.
    /// </summary>
    internal static unsafe CvMatrix* ConstructMatrix(CvMatrix* matrix, int rows, int cols, int type)
    {
        *(CvMat**)matrix = cvCreateMat(rows, cols, type);
        return matrix;
    }

    /// <summary>
    /// Uses the caller's header hdr, so that header must outlive the wrapper. The stored pointer is
    /// whatever cvInitMatHeader returns.
    /// </summary>
    internal static unsafe CvMatrix* ConstructMatrix(CvMatrix* matrix, int rows, int cols, int type, CvMat* hdr, void* data, int step)
    {
        *(CvMat**)matrix = cvInitMatHeader(hdr, rows, cols, type, data, step);
        return matrix;
    }

    /// <summary>
    /// Allocates only a header. The data stays with the caller, described by the step in bytes per
    /// row.
    /// </summary>
    internal static unsafe CvMatrix* ConstructMatrix(CvMatrix* matrix, int rows, int cols, int type, void* data, int step)
    {
        *(CvMat**)matrix = cvCreateMatHeader(rows, cols, type);
        // Points the new header at the caller's buffer without copying the data.
        cvSetData(*(void**)matrix, data, step);
        return matrix;
    }

    /// <summary>
    /// Stores m without AddMatrixReference, unlike the overload that copies another CvMatrix.
    /// </summary>
    internal static unsafe CvMatrix* ConstructMatrix(CvMatrix* matrix, CvMat* m)
    {
        *(CvMat**)matrix = m;
        return matrix;
    }

    /// <summary>
    /// Copies the source's header pointer into this matrix, then passes this matrix to AddMatrixReference.
    /// </summary>
    [SpecialName]
    internal static unsafe CvMatrix* ConstructMatrix(CvMatrix* matrix, CvMatrix* m)
    {
        *(int*)matrix = *(int*)m;
        AddMatrixReference(matrix);
        return matrix;
    }

    /// <summary>
    /// Starts with a zero header pointer. A failed load shows only through IsMatrixValid, because
    /// the bool result is dropped.
    /// </summary>
    internal static unsafe CvMatrix* ConstructMatrix(CvMatrix* matrix, sbyte* filename, sbyte* matname, int color)
    {
        *(int*)matrix = 0;
        LoadMatrixFile(matrix, filename, matname, color);
        return matrix;
    }

    internal static unsafe CvMatrix* ConstructMatrix(CvMatrix* matrix, CvFileStorage* fs, sbyte* mapname, sbyte* matname)
    {
        *(int*)matrix = 0;
        ReadMatrixFromStorage(matrix, fs, mapname, matname);
        return matrix;
    }

    internal static unsafe CvMatrix* ConstructMatrix(CvMatrix* matrix, CvFileStorage* fs, sbyte* seqname, int idx)
    {
        *(int*)matrix = 0;
        ReadMatrixFromStorage(matrix, fs, seqname, idx);
        return matrix;
    }

    /// <summary>
    /// Drops this wrapper's reference to its header through ReleaseMatrixReference.
    /// </summary>
    internal static unsafe void ReleaseMatrix(CvMatrix* matrix)
    {
        ReleaseMatrixReference(matrix);
    }

    /// <summary>
    /// ReleaseMatrixReference runs on the old header before the new pointer is stored. AddMatrixReference runs on the new header only
    /// when add_ref is set.
    /// </summary>
    internal static unsafe void AssignMatrix(CvMatrix* matrix, CvMat* m, [MarshalAs(UnmanagedType.U1)] bool add_ref)
    {
        ReleaseMatrixReference(matrix);
        *(CvMat**)matrix = m;
        // With add_ref false, this call gives the newly stored header no extra reference.
        if (add_ref)
        {
            AddMatrixReference(matrix);
        }
    }

    internal static unsafe void DisposeMatrix(CvMatrix* matrix)
    {
        ReleaseMatrixReference(matrix);
    }

    /// <summary>
    /// Tests only the first word, the header pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsMatrixValid(CvMatrix* matrix)
    {
        return *(int*)matrix != 0;
    }

    /// <summary>
    /// Repoints the existing header at new data. The header itself must already exist.
    /// </summary>
    internal static unsafe void SetMatrixData(CvMatrix* matrix, void* data, int step)
    {
        cvSetData(*(void**)matrix, data, step);
    }

    /// <summary>
    /// GetMat and GetMatHeader return the same first word.
    /// </summary>
    internal static unsafe CvMat* GetMat(CvMatrix* matrix)
    {
        return *(CvMat**)matrix;
    }

    internal static unsafe CvMat* GetMatHeader(CvMatrix* matrix)
    {
        return *(CvMat**)matrix;
    }

    /// <summary>
    /// The source goes through AddMatrixReference before the target goes through ReleaseMatrixReference. When matrix and _m are the
    /// same object, both calls act on one header, so this order must stay as it is.
    /// </summary>
    internal static unsafe CvMatrix* AssignMatrixFrom(CvMatrix* matrix, CvMatrix* _m)
    {
        AddMatrixReference(_m);
        ReleaseMatrixReference(matrix);
        *(int*)matrix = *(int*)_m;
        return matrix;
    }

    /// <summary>
    /// The base filter keeps its anchor x at 16, anchor y at 20 and flags at 24.
    /// </summary>
    internal static unsafe int GetFilterAnchorX(CvBaseImageFilter* filter)
    {
        return *(int*)(((nint)filter) + 16);
    }

    internal static unsafe int GetFilterAnchorY(CvBaseImageFilter* filter)
    {
        return *(int*)(((nint)filter) + 20);
    }

    internal static unsafe int GetFilterFlags(CvBaseImageFilter* filter)
    {
        return *(int*)(((nint)filter) + 24);
    }

    /// <summary>
    /// Subtracts the word at 168 from the word at 172. Example: 2 at 168 and 7 at 172 give 5.
    /// </summary>
    internal static unsafe int GetFilterSpan(CvBaseImageFilter* filter)
    {
        return *(int*)(((nint)filter) + 172) - *(int*)(((nint)filter) + 168);
    }

    /// <summary>
    /// Same pattern as ReleaseFacNode: always release, and free the memory only when bit 0 of flags
    /// is set.
    /// </summary>
    internal static unsafe void* DeleteBaseFilter(CvBaseImageFilter* filter, uint flags)
    {
        ReleaseBaseFilter(filter);
        if ((flags & 1) != 0)
        {
            delete((void*)filter);
        }
        return (void*)filter;
    }

    /// <summary>
    /// Separable-filter fields follow the base fields: x kernel at 184, y kernel at 188, anchor x
    /// at 192, anchor y at 196.
    /// </summary>
    internal static unsafe CvMat* GetSepKernelX(CvSepFilter* filter)
    {
        return *(CvMat**)(((nint)filter) + 184);
    }

    internal static unsafe CvMat* GetSepKernelY(CvSepFilter* filter)
    {
        return *(CvMat**)(((nint)filter) + 188);
    }

    /// <summary>
    /// The separable filter keeps its own anchor at 192 and 196, apart from the base anchor at 16
    /// and 20.
    /// </summary>
    internal static unsafe int GetSepAnchorX(CvSepFilter* filter)
    {
        return *(int*)(((nint)filter) + 192);
    }

    internal static unsafe int GetSepAnchorY(CvSepFilter* filter)
    {
        return *(int*)(((nint)filter) + 196);
    }

    /// <summary>
    /// CopyBaseFilterFields copies the base filter fields, then the four separable-filter words at 184 to 196 are
    /// copied by offset. Copying a word copies a pointer, not the matrix it points to.
    /// </summary>
    internal static unsafe CvSepFilter* AssignSepFilter(CvSepFilter* target, CvSepFilter* source)
    {
        CopyBaseFilterFields((CvBaseImageFilter*)target, (CvBaseImageFilter*)source);
        *(int*)(((nint)target) + 184) = *(int*)(((nint)source) + 184);
        *(int*)(((nint)target) + 188) = *(int*)(((nint)source) + 188);
        *(int*)(((nint)target) + 192) = *(int*)(((nint)source) + 192);
        *(int*)(((nint)target) + 196) = *(int*)(((nint)source) + 196);
        return target;
    }

    /// <summary>
    /// Same release-then-optionally-free pattern as DeleteBaseFilter.
    /// </summary>
    internal static unsafe void* DeleteSepFilter(CvSepFilter* filter, uint flags)
    {
        ReleaseSepFilter(filter);
        if ((flags & 1) != 0)
        {
            delete((void*)filter);
        }
        return (void*)filter;
    }

    /// <summary>
    /// The linear filter keeps its kernel at 184, a data pointer at 188 and an anchor at 192.
    /// </summary>
    internal static unsafe CvMat* GetLinearKernel(CvLinearFilter* filter)
    {
        return *(CvMat**)(((nint)filter) + 184);
    }

    /// <summary>
    /// Returns the stored data pointer itself, with no copy.
    /// </summary>
    internal static unsafe byte* GetLinearData(CvLinearFilter* filter)
    {
        return *(byte**)(((nint)filter) + 188);
    }

    internal static unsafe int GetLinearAnchor(CvLinearFilter* filter)
    {
        return *(int*)(((nint)filter) + 192);
    }

    /// <summary>
    /// After the copy, target and source point to the same kernel and data. Releasing one can leave
    /// the other holding freed pointers.
    /// </summary>
    internal static unsafe CvLinearFilter* AssignLinearFilter(CvLinearFilter* target, CvLinearFilter* source)
    {
        CopyBaseFilterFields((CvBaseImageFilter*)target, (CvBaseImageFilter*)source);
        *(int*)(((nint)target) + 184) = *(int*)(((nint)source) + 184);
        *(int*)(((nint)target) + 188) = *(int*)(((nint)source) + 188);
        *(int*)(((nint)target) + 192) = *(int*)(((nint)source) + 192);
        return target;
    }

    internal static unsafe void* DeleteLinearFilter(CvLinearFilter* filter, uint flags)
    {
        ReleaseLinearFilter(filter);
        if ((flags & 1) != 0)
        {
            delete((void*)filter);
        }
        return (void*)filter;
    }

    /// <summary>
    /// The box filter keeps a data pointer at 184, a word at 188, a normalize byte at 192 and a
    /// double scale at 200.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetBoxNormalize(CvBoxFilter* filter)
    {
        return *(byte*)(((nint)filter) + 192) != 0;
    }

    internal static unsafe double GetBoxScale(CvBoxFilter* filter)
    {
        return *(double*)(((nint)filter) + 200);
    }

    /// <summary>
    /// GetBoxData returns the stored pointer, while GetBoxDataPtr below returns the address of the
    /// word at 188.
    /// </summary>
    internal static unsafe byte* GetBoxData(CvBoxFilter* filter)
    {
        return *(byte**)(((nint)filter) + 184);
    }

    /// <summary>
    /// The result points into the filter object, so it is only usable while the filter lives.
    /// </summary>
    internal static unsafe int* GetBoxDataPtr(CvBoxFilter* filter)
    {
        return (int*)(((nint)filter) + 188);
    }

    /// <summary>
    /// The base fields are copied by CopyBaseFilterFields, then the box fields by offset. The double at 200 sits on
    /// an 8-byte boundary, so bytes 193 to 199 lie between fields and are not copied.
    /// </summary>
    internal static unsafe CvBoxFilter* AssignBoxFilter(CvBoxFilter* target, CvBoxFilter* source)
    {
        CopyBaseFilterFields((CvBaseImageFilter*)target, (CvBaseImageFilter*)source);
        *(int*)(((nint)target) + 184) = *(int*)(((nint)source) + 184);
        *(int*)(((nint)target) + 188) = *(int*)(((nint)source) + 188);
        *(byte*)(((nint)target) + 192) = *(byte*)(((nint)source) + 192);
        *(double*)(((nint)target) + 200) = *(double*)(((nint)source) + 200);
        return target;
    }

    internal static unsafe void* DeleteBoxFilter(CvBoxFilter* filter, uint flags)
    {
        ReleaseBoxFilter(filter);
        if ((flags & 1) != 0)
        {
            delete((void*)filter);
        }
        return (void*)filter;
    }

    /// <summary>
    /// The Laplace filter adds two flag bytes right after the separable fields, which end at 200:
    /// flag B at 200 and flag A at 201.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetLaplaceFlagA(CvLaplaceFilter* filter)
    {
        return *(byte*)(((nint)filter) + 201) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetLaplaceFlagB(CvLaplaceFilter* filter)
    {
        return *(byte*)(((nint)filter) + 200) != 0;
    }

    /// <summary>
    /// Copies the separable-filter fields, base fields included, and then the two flag bytes.
    /// </summary>
    internal static unsafe CvLaplaceFilter* AssignLaplaceFilter(CvLaplaceFilter* target, CvLaplaceFilter* source)
    {
        AssignSepFilter((CvSepFilter*)target, (CvSepFilter*)source);
        *(byte*)(((nint)target) + 200) = *(byte*)(((nint)source) + 200);
        *(byte*)(((nint)target) + 201) = *(byte*)(((nint)source) + 201);
        return target;
    }

    internal static unsafe void* DeleteLaplaceFilter(CvLaplaceFilter* filter, uint flags)
    {
        ReleaseLaplaceFilter(filter);
        if ((flags & 1) != 0)
        {
            delete((void*)filter);
        }
        return (void*)filter;
    }

    /// <summary>
    /// Morphology fields: data pointer at 184, size at 188, kernel at 192, anchor x at 196,
    /// iterations at 200.
    /// </summary>
    internal static unsafe CvMat* GetMorphKernel(CvMorphology* morphology)
    {
        return *(CvMat**)(((nint)morphology) + 192);
    }

    internal static unsafe int GetMorphAnchorX(CvMorphology* morphology)
    {
        return *(int*)(((nint)morphology) + 196);
    }

    internal static unsafe int GetMorphIterations(CvMorphology* morphology)
    {
        return *(int*)(((nint)morphology) + 200);
    }

    /// <summary>
    /// Returns the stored data pointer, with no copy.
    /// </summary>
    internal static unsafe byte* GetMorphData(CvMorphology* morphology)
    {
        return *(byte**)(((nint)morphology) + 184);
    }

    internal static unsafe int GetMorphSize(CvMorphology* morphology)
    {
        return *(int*)(((nint)morphology) + 188);
    }

    /// <summary>
    /// Copies the five words from 184 through 200 as plain values, so pointer fields end up shared
    /// between target and source.
    /// </summary>
    internal static unsafe CvMorphology* AssignMorphology(CvMorphology* target, CvMorphology* source)
    {
        CopyBaseFilterFields((CvBaseImageFilter*)target, (CvBaseImageFilter*)source);
        *(int*)(((nint)target) + 184) = *(int*)(((nint)source) + 184);
        *(int*)(((nint)target) + 188) = *(int*)(((nint)source) + 188);
        *(int*)(((nint)target) + 192) = *(int*)(((nint)source) + 192);
        *(int*)(((nint)target) + 196) = *(int*)(((nint)source) + 196);
        *(int*)(((nint)target) + 200) = *(int*)(((nint)source) + 200);
        return target;
    }

    /// <summary>
    /// Releases the morphology object and frees its memory only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteMorphology(CvMorphology* morphology, uint flags)
    {
        ReleaseMorphology(morphology);
        if ((flags & 1) != 0)
        {
            delete((void*)morphology);
        }
        return (void*)morphology;
    }

    /// <summary>
    /// Sets the blob's starting values: the ints at 0 and 32 become -1, the doubles at 80 and 96
    /// become int.MaxValue, and every other listed double becomes 0. It then creates a memory
    /// storage at 128 and a sequence inside it at 132. The storage must come first because
    /// cvCreateSeq takes the storage pointer.
    /// </summary>
    internal static unsafe CBlob* InitBlob(CBlob* blob)
    {
        *(int*)blob = -1;
        *(int*)(((nint)blob) + 4) = 0;
        *(double*)(((nint)blob) + 8) = 0.0;
        *(double*)(((nint)blob) + 16) = 0.0;
        *(int*)(((nint)blob) + 32) = -1;
        *(double*)(((nint)blob) + 80) = int.MaxValue;
        *(double*)(((nint)blob) + 88) = 0.0;
        *(double*)(((nint)blob) + 96) = int.MaxValue;
        *(double*)(((nint)blob) + 104) = 0.0;
        *(double*)(((nint)blob) + 40) = 0.0;
        *(double*)(((nint)blob) + 48) = 0.0;
        *(double*)(((nint)blob) + 56) = 0.0;
        *(double*)(((nint)blob) + 64) = 0.0;
        *(double*)(((nint)blob) + 72) = 0.0;
        *(double*)(((nint)blob) + 112) = 0.0;
        *(double*)(((nint)blob) + 120) = 0.0;
        *(double*)(((nint)blob) + 24) = 0.0;
        *(CvMemStorage**)(((nint)blob) + 128) = cvCreateMemStorage(0);
        *(CvSeq**)(((nint)blob) + 132) = cvCreateSeq(12, 88, 8, *(CvMemStorage**)(((nint)blob) + 128));
        return blob;
    }

    /// <summary>
    /// The blob's memory itself is not freed here. ReleaseBlobData does that when bit 0 of its
    /// flags is set.
    /// </summary>
    internal static unsafe void ReleaseBlob(CBlob* blob)
    {
        // The sequence is cleared while its storage still exists, because the sequence lives
        // inside that storage.
        cvClearSeq(*(CvSeq**)(((nint)blob) + 132));
        // Passes the address of the slot at 128 so cxcore can release the storage through it.
        cvReleaseMemStorage((CvMemStorage**)(((nint)blob) + 128));
    }

    /// <summary>
    /// Empties the sequence but keeps the storage, so the blob can be filled again.
    /// </summary>
    internal static unsafe void ClearBlobSequence(CBlob* blob)
    {
        cvClearSeq(*(CvSeq**)(((nint)blob) + 132));
    }

    /// <summary>
    /// The begin iterator starts at the first pointer, the word at 12.
    /// </summary>
    internal static unsafe std.PointIterator* BeginVector(std.PointVector* vector, std.PointIterator* iterator)
    {
        InitIterator(iterator, *(CvPoint**)(((nint)vector) + 12), (std._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// The end iterator starts at the last pointer, the word at 16, which is one past the final
    /// element.
    /// </summary>
    internal static unsafe std.PointIterator* EndVector(std.PointVector* vector, std.PointIterator* iterator)
    {
        InitIterator(iterator, *(CvPoint**)(((nint)vector) + 16), (std._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Detaches the iterator: the container word and the element pointer both become 0.
    /// </summary>
    internal static unsafe std.PointIterator* ResetIterator(std.PointIterator* iterator)
    {
        ResetPointerIterator((std.PointIteratorBase*)iterator);
        return iterator;
    }

    internal static unsafe CvPoint* GetIteratorValue(std.PointIterator* iterator)
    {
        return DerefPointerIterator((std.PointIteratorBase*)iterator);
    }

    /// <summary>
    /// PointerIteratorEquals reports invalid parameter when the two iterators belong to different
    /// containers, so both must come from one vector.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.PointIteratorBase* iterator, std.PointIteratorBase* _Right)
    {
        return !PointerIteratorEquals(iterator, _Right);
    }

    /// <summary>
    /// Passes the holder on as the vector value for TidyPointVector.
    /// </summary>
    internal static unsafe void ClearVector(std.PointVectorHolder* vector)
    {
        TidyPointVector((std.PointVectorValue*)vector);
    }

    /// <summary>
    /// Destroys the stored points, frees the buffer and zeroes the three pointers, so a second call
    /// finds 12 at 0 and skips the free.
    /// </summary>
    internal static unsafe void ResetVectorStorage(std.PointVector* vector)
    {
        if ((*(int*)(((nint)vector) + 12)) != 0)
        {
            DestroyRange(vector, *(CvPoint**)(((nint)vector) + 12), *(CvPoint**)(((nint)vector) + 16));
            // The element count handed to the free is the buffer length divided by 8, the size of
            // a CvPoint. Example: first at 0x1000 and end at 0x1028 give 40 bytes, or 5 points.
            FreeVectorBuffer((std.PointAllocator*)(((nint)vector) + 8), *(CvPoint**)(((nint)vector) + 12), (uint)((*(int*)(((nint)vector) + 20)) - (*(int*)(((nint)vector) + 12)) >> 3));
        }
        *(int*)(((nint)vector) + 12) = 0;
        *(int*)(((nint)vector) + 16) = 0;
        *(int*)(((nint)vector) + 20) = 0;
    }

    /// <summary>
    /// GetAllocator and AssignAllocator both return their first argument unchanged.
    /// </summary>
    internal static unsafe std.PointAllocator* GetAllocator(std.PointAllocator* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal static unsafe std.PointAllocator* AssignAllocator(std.PointAllocator* target, std.PointAllocator* source)
    {
        return target;
    }

    /// <summary>
    /// Attaches the iterator to the vector after ResetPointerIterator has range-checked the
    /// pointer.
    /// </summary>
    internal static unsafe std.PointIterator* InitIterator(std.PointIterator* iterator, CvPoint* _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetPointerIterator((std.PointIteratorBase*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Steps forward by one point, using the bounds check in IncrementPointerIterator.
    /// </summary>
    internal static unsafe std.PointIterator* AdvanceIterator(std.PointIterator* iterator)
    {
        IncrementPointerIterator((std.PointIteratorBase*)iterator);
        return iterator;
    }

    internal static unsafe std.PointIterator* OffsetIterator(std.PointIterator* iterator, int _Off)
    {
        OffsetPointerIterator((std.PointIteratorBase*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Moving back n is moving forward -n, with the same bounds check.
    /// </summary>
    internal static unsafe std.PointIterator* OffsetIteratorBack(std.PointIterator* iterator, int _Off)
    {
        return OffsetIterator(iterator, -(_Off));
    }

    /// <summary>
    /// Clears the container word through the base chain, then clears the element pointer at offset
    /// 4.
    /// </summary>
    internal static unsafe std.PointIteratorBase* ResetPointerIterator(std.PointIteratorBase* iterator)
    {
        ResetIterBase((std.PointRandomIterator*)iterator);
        *(int*)(((nint)iterator) + 4) = 0;
        return iterator;
    }

    /// <summary>
    /// Both checks call _invalid_parameter_noinfo on failure. The second compares unsigned, so an
    /// iterator at or past the vector's last pointer cannot be dereferenced.
    /// </summary>
    internal static unsafe CvPoint* DerefPointerIterator(std.PointIteratorBase* iterator)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        // The word at 16 of the container is its last pointer. Example: with last at 0x120, an
        // iterator at 0x118 passes and one at 0x120 fails.
        if ((uint)(*(int*)(((nint)iterator) + 4)) >= (uint)(*(int*)(((nint)GetIteratorContainer((std._Iterator_base_aux*)iterator)) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        return *(CvPoint**)(((nint)iterator) + 4);
    }

    /// <summary>
    /// Both iterators must be valid and attached to the same container before their positions are
    /// compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PointerIteratorEquals(std.PointIteratorBase* iterator, std.PointIteratorBase* _Right)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iterator) || !IteratorEquals((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        // Equality is then just equal element pointers.
        return *(int*)(((nint)iterator) + 4) == *(int*)(((nint)_Right) + 4);
    }

    /// <summary>
    /// This and ResetIterBaseTwo only forward down to ResetIteratorBase, which zeroes the container
    /// word.
    /// </summary>
    internal static unsafe std.PointRandomIterator* ResetIterBase(std.PointRandomIterator* iterator)
    {
        ResetIterBaseTwo((std.PointIteratorRoot*)iterator);
        return iterator;
    }

    internal static unsafe std.PointIteratorRoot* ResetIterBaseTwo(std.PointIteratorRoot* iterator)
    {
        ResetIteratorBase((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    /// <summary>
    /// Zeroes the three pointers first. A zero capacity returns false and leaves the vector empty
    /// with nothing allocated.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveVector(std.PointVector* vector, uint _Capacity)
    {
        *(int*)(((nint)vector) + 12) = 0;
        *(int*)(((nint)vector) + 16) = 0;
        *(int*)(((nint)vector) + 20) = 0;
        bool reserved;
        // On success, first and last are equal and end is first plus 8 bytes per point. Example:
        // capacity 4 at 0x2000 gives end 0x2020.
        if (_Capacity == 0)
        {
            reserved = false;
        }
        else
        {
            // A request above the accepted maximum goes to ThrowPointVectorTooLong instead of allocating.
            if (GetVectorCapacity(vector) < _Capacity)
            {
                ThrowPointVectorTooLong();
            }
            else
            {
                *(CvPoint**)(((nint)vector) + 12) = AllocatePoints((std.PointAllocator*)(((nint)vector) + 8), _Capacity);
                *(int*)(((nint)vector) + 16) = *(int*)(((nint)vector) + 12);
                *(int*)(((nint)vector) + 20) = *(int*)(((nint)vector) + 12) + (int)_Capacity * 8;
            }
            reserved = true;
        }
        return reserved;
    }

    /// <summary>
    /// Passes the allocator, stored at vector offset 8, on to DestroyPoints.
    /// </summary>
    internal static unsafe void DestroyRange(std.PointVector* vector, CvPoint* _First, CvPoint* _Last)
    {
        DestroyPoints(_First, _Last, (std.PointAllocator*)(((nint)vector) + 8));
    }

    /// <summary>
    /// Returns the position just past the filled points. Example: 3 points from 0x3000 return
    /// 0x3018.
    /// </summary>
    internal static unsafe CvPoint* FillRange(std.PointVector* vector, CvPoint* _Ptr, uint _Count, CvPoint* _Val)
    {
        FillPoints(_Ptr, _Count, _Val, (std.PointAllocator*)(((nint)vector) + 8));
        return (CvPoint*)(((nint)_Ptr) + _Count * 8);
    }

    /// <summary>
    /// Frees with delete. The allocator and count arguments are not read.
    /// </summary>
    internal static unsafe void FreeVectorBuffer(std.PointAllocator* allocator, CvPoint* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void FreeAuxBuffer(std.AuxAllocator* allocator, std._Aux_cont* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The pointer must lie from first to last inclusive, so the end position is allowed. A null
    /// vector also fails the check.
    /// </summary>
    internal static unsafe std.PointIteratorBase* ResetPointerIterator(std.PointIteratorBase* iterator, CvPoint* _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetIterBase((std.PointRandomIterator*)iterator);
        // Bounds come from the vector's words at 12 and 16, compared as unsigned.
        if ((_Pvector == null) || ((uint)(*(int*)(((nint)_Pvector) + 12))) > ((nuint)_Ptr) || !((nuint)_Ptr <= (uint)(*(int*)(((nint)_Pvector) + 16))))
        {
            _invalid_parameter_noinfo();
        }
        InitIteratorBase((std._Iterator_base_aux*)iterator, _Pvector);
        *(CvPoint**)(((nint)iterator) + 4) = _Ptr;
        return iterator;
    }

    /// <summary>
    /// Refuses to step from the last position, then advances 8 bytes, one CvPoint.
    /// </summary>
    internal static unsafe std.PointIteratorBase* IncrementPointerIterator(std.PointIteratorBase* iterator)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)(((nint)iterator) + 4)) >= (uint)(*(int*)(((nint)GetIteratorContainer((std._Iterator_base_aux*)iterator)) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)(((nint)iterator) + 4) = *(int*)(((nint)iterator) + 4) + 8;
        return iterator;
    }

    /// <summary>
    /// The target position must stay from first to last inclusive. Example: first 0x100, last 0x120
    /// and position 0x108 allow an offset of 3, reaching 0x120, while an offset of 4 reaches 0x128
    /// and fails.
    /// </summary>
    internal static unsafe std.PointIteratorBase* OffsetPointerIterator(std.PointIteratorBase* iterator, int _Off)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        // The target is computed once for each bound, and both sides are compared as unsigned.
        if ((((uint)(*(int*)(((nint)iterator) + 4) + _Off * 8)) > ((uint)(*(int*)(((nint)GetIteratorContainer((std._Iterator_base_aux*)iterator)) + 16)))) || (((uint)(*(int*)(((nint)iterator) + 4) + _Off * 8)) < ((uint)(*(int*)(((nint)GetIteratorContainer((std._Iterator_base_aux*)iterator)) + 12)))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)(((nint)iterator) + 4) = *(int*)(((nint)iterator) + 4) + _Off * 8;
        return iterator;
    }

    /// <summary>
    /// Returns the allocator limit from GetMaxSize, not the size of the current buffer.
    /// ReserveVector compares requests against it.
    /// </summary>
    internal static unsafe uint GetVectorCapacity(std.PointVector* vector)
    {
        return GetMaxSize((std.PointAllocator*)(((nint)vector) + 8));
    }

    /// <summary>
    /// The allocator argument is not read. NewPoints gets the count and a null typed pointer.
    /// </summary>
    internal static unsafe CvPoint* AllocatePoints(std.PointAllocator* allocator, uint _Count)
    {
        return NewPoints(_Count, (CvPoint*)null);
    }

    internal static unsafe std._Aux_cont* AllocateAux(std.AuxAllocator* allocator, uint _Count)
    {
        return NewAuxConts(_Count, (std._Aux_cont*)null);
    }

    /// <summary>
    /// The limit is a positive constant, so the first branch is always taken and 1 is never
    /// returned. 536870911 points of 8 bytes take 4294967288 bytes, which still fits in a uint for
    /// the capacity times 8 in ReserveVector.
    /// </summary>
    internal static unsafe uint GetMaxSize(std.PointAllocator* allocator)
    {
        var limit = 536870911u;
        uint size;
        if (0 < limit)
        {
            size = limit;
        }
        else
        {
            size = 1;
        }
        return size;
    }

    internal static unsafe std.AuxAllocator* AssignVectorBuffer(std.AuxAllocator* target, std.PointAllocator* source)
    {
        return target;
    }

    /// <summary>
    /// Passes the iterator on as its base type.
    /// </summary>
    internal static unsafe int GetIteratorDistance(std.PointIterator* iterator, std.PointIteratorBase* _Right)
    {
        return IteratorDifference((std.PointIteratorBase*)iterator, _Right);
    }

    internal static unsafe int IteratorDifference(std.PointIteratorBase* iterator, std.PointIteratorBase* _Right)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iterator) || !IteratorEquals((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        // Divides the byte distance by 8, keeping the sign. Example: positions 0x130 and 0x108
        // give 40 bytes, or 5.
        return (*(int*)(((nint)iterator) + 4)) - (*(int*)(((nint)_Right) + 4)) >> 3;
    }

    /// <summary>
    /// Returns the raw point pointer. The tag only selects the UnwrapDifferent overload.
    /// </summary>
    internal static unsafe CvPoint* UnwrapIterator(std.PointIterator* _It)
    {
        CvPoint* pointer;
        std._Different_checked_iterator_base_type_tag tag;
        pointer = UnwrapDifferent(_It, tag);
        return pointer;
    }

    /// <summary>
    /// The tag selects the overload that dereferences the pointer-to-pointer without any check.
    /// </summary>
    internal static unsafe CvPoint* UnwrapCheckedPointer(CvPoint** _It)
    {
        CvPoint* pointer;
        std._Unchanged_checked_iterator_base_type_tag tag;
        pointer = UnwrapCheckedPointer(_It, tag);
        return pointer;
    }

    /// <summary>
    /// Tag selectors return or create an empty tag value whose only use is choosing an overload.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* SelectRandomAccessTag(std.random_access_iterator_tag* tag, CvPoint** first, CvPoint** second)
    {
        return tag;
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag SelectPointerTag(CvPoint** first, CvPoint** second)
    {
        std._Nonscalar_ptr_iterator_tag result, tag;
        result = tag;
        return result;
    }

    internal static unsafe void ConstructRange(CvPoint* _First, CvPoint* _Last, std.PointAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        while (_First != _Last)
        {
            DestroyElement(_Al, _First);
            _First = (CvPoint*)(((nint)_First) + 8);
        }
    }

    /// <summary>
    /// Forwards to ConstructPoint. The allocator is not read.
    /// </summary>
    internal static unsafe void ConstructElement(std.PointAllocator* allocator, CvPoint* _Ptr, CvPoint* _Val)
    {
        ConstructPoint(_Ptr, _Val);
    }

    /// <summary>
    /// DestroyPointer has an empty body, so destroying a point does nothing.
    /// </summary>
    internal static unsafe void DestroyElement(std.PointAllocator* allocator, CvPoint* _Ptr)
    {
        DestroyPointer(_Ptr);
    }

    /// <summary>
    /// Reads the element pointer at offset 4 with none of the checks in DerefPointerIterator.
    /// </summary>
    internal static unsafe CvPoint* UnwrapDifferent(std.PointIterator* _It, std._Different_checked_iterator_base_type_tag tag)
    {
        return GetPointerValue(_It);
    }

    /// <summary>
    /// NullPoint only selects the overload of HeapSortPoints; the value it passes is always null.
    /// </summary>
    internal static unsafe void SortPoints(CvPoint* _First, CvPoint* _Last, CBlob.comparaCvPoint _Pred)
    {
        HeapSortPoints(_First, _Last, _Pred, NullPoint(_First));
    }

    internal static unsafe CvPoint* UnwrapCheckedPointer(CvPoint** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal static unsafe void DestroyPointer(CvPoint* _Ptr)
    {
    }

    /// <summary>
    /// Raw read of the element pointer, with no checks.
    /// </summary>
    internal static unsafe CvPoint* GetPointerValue(std.PointIterator* iterator)
    {
        return *(CvPoint**)(((nint)iterator) + 4);
    }

    /// <summary>
    /// Writes the two pointers into the pair's first and second words.
    /// </summary>
    internal static unsafe std.PointPointerPair* AssignPointerPair(std.PointPointerPair* pair, CvPoint** _Val1, CvPoint** _Val2)
    {
        *(int*)pair = *(int*)_Val1;
        *(int*)(((nint)pair) + 4) = *(int*)_Val2;
        return pair;
    }

    /// <summary>
    /// _Last here is an element that OrderThreePoints reads, not one past the end.
    /// </summary>
    internal static unsafe void MedianOfThree(CvPoint* _First, CvPoint* _Mid, CvPoint* _Last, CBlob.comparaCvPoint _Pred)
    {
        if (40 < (((nint)_Last) - ((nint)_First)) >> 3)
        {
            // Above 40 elements, nine samples are taken step apart. Example: a span of 80 gives
            // step (80 + 1) / 8 = 10, so the samples sit at first, +10, +20, mid-10, mid, mid+10,
            // last-20, last-10 and last.
            var step = (uint)((((((nint)_Last) - ((nint)_First)) >> 3) + 1) / (((nint)8)));
            OrderThreePoints(_First, (CvPoint*)(((nint)_First) + step * 8), (CvPoint*)(((nint)_First) + step * 2 * 8), _Pred);
            OrderThreePoints((CvPoint*)(((nint)_Mid) - step * 8), _Mid, (CvPoint*)(((nint)_Mid) + step * 8), _Pred);
            OrderThreePoints((CvPoint*)(((nint)_Last) - step * 2 * 8), (CvPoint*)(((nint)_Last) - step * 8), _Last, _Pred);
            OrderThreePoints((CvPoint*)(((nint)_First) + step * 8), _Mid, (CvPoint*)(((nint)_Last) - step * 8), _Pred);
        }
        else
        {
            // Forty elements or fewer order just the three points first, mid and last.
            OrderThreePoints(_First, _Mid, _Last, _Pred);
        }
    }

    /// <summary>
    /// Exchanges two points through ExchangePoints.
    /// </summary>
    internal static unsafe void SwapPoints(CvPoint* _Left, CvPoint* _Right)
    {
        ExchangePoints(_Left, _Right);
    }

    /// <summary>
    /// Always returns null and never reads its argument.
    /// </summary>
    internal static unsafe int* NullIntPointer(CvPoint* point)
    {
        return (int*)0;
    }

    internal static unsafe CvPoint* NullPoint(CvPoint* point)
    {
        return (CvPoint*)0;
    }

    /// <summary>
    /// Calls PopPointHeap on the whole remaining range, then drops one point from the back, until only one
    /// point is left. An empty or single-point range does nothing.
    /// </summary>
    internal static unsafe void SortPointHeap(CvPoint* _First, CvPoint* _Last, CBlob.comparaCvPoint _Pred)
    {
        while (1 < (((nint)_Last) - ((nint)_First)) >> 3)
        {
            PopPointHeap(_First, _Last, _Pred);
            _Last = (CvPoint*)(((nint)_Last) - 8);
        }
    }

    /// <summary>
    /// Always releases the blob's sequence and storage, and frees the blob itself only when bit 0
    /// of flags is set.
    /// </summary>
    internal static unsafe void* ReleaseBlobData(CBlob* blob, uint flags)
    {
        ReleaseBlob(blob);
        if ((flags & 1) != 0)
        {
            delete((void*)blob);
        }
        return (void*)blob;
    }

    /// <summary>
    /// Grows an int array to hold index index_subsume and zeroes that slot. For any index above 0,
    /// subsumed must come from an earlier call.
    /// </summary>
    internal static unsafe int* NewSubsume(int* subsumed, int index_subsume)
    {
        if (index_subsume == 0)
        {
            // At index 0 a fresh 4-byte block is allocated and the incoming pointer is not read.
            subsumed = (int*)malloc(4);
        }
        else
        {
            // Later calls resize to index + 1 ints, keeping the earlier values. Example: index 2
            // resizes to 12 bytes and zeroes slot 2.
            subsumed = (int*)realloc(subsumed, ((uint)((index_subsume + 1) * 4)));
        }

        // Only the newly added slot is cleared.
        subsumed[index_subsume] = 0;

        return subsumed;
    }

    /// <summary>
    /// Measures the outer-edge contribution of one run of pixels, from start to end, on the given
    /// row. Touching the image border counts first: a run reaching column 0 adds one, and so does a
    /// run reaching the last column. When an outline image is given and the row has a row above it,
    /// the signed bytes of row - 1 under the run are added, taking in one extra column on the right.
    /// </summary>
    internal static unsafe double GetExternPerimeter(int start, int end, int row, int width, int height, _IplImage* imatgePerimetreExtern)
    {
        double externPerimeter = 0;
        int c;
        sbyte* imextern;


        // One run can add both border counts. Example: start 0 and end width - 1 add 2.
        if (start <= 0) externPerimeter++;
        if (end >= width - 1) externPerimeter++;
        // These adds apply start - end directly. Example: row 0, start 2 and end 5 add -3.
        if (row <= 1) externPerimeter += start - end;
        // With a small height both row tests can hold at once. Example: height 2 and row 1 apply
        // both adds.
        if (row >= height - 1)	externPerimeter += start - end;

        if (imatgePerimetreExtern != null)
        {
            if (row > 0 && row < height)
            {
                // A negative start is moved to 1, which makes the loop's first byte sit at column
                // 1 instead of before the row.
                if (start < 0) start = 1;
                // Capping end at width - 2 keeps the extra column, end + 1, inside the row: at
                // most width - 1.
                if (end >= width) end = width - 2;
                // The pointer starts at column start of row - 1, with widthStep bytes per row.
                imextern = (sbyte*)(((nint)imatgePerimetreExtern->imageData) + (row - 1) * imatgePerimetreExtern->widthStep + start);
                // The loop runs from start - 1 to end, one byte a step from the pointer, so it reads
                // columns start through end + 1. Example: start 3 and end 5 read columns 3, 4, 5
                // and 6 of the row above, four bytes in all.
                for (c = start - 1; c <= end; c++)
                {
                    externPerimeter += imextern[0];
                    imextern++;
                }
            }
        }

        return externPerimeter;
    }

    /// <summary>
    /// The begin iterator starts at the vector's first pointer, the word at 12. The next method
    /// builds the end iterator from the word at 16.
    /// </summary>
    internal static unsafe std.BlobIteratorBase* ConstructBlobVector(std.BlobVector* vector, std.BlobIteratorBase* iterator)
    {
        InitBlobIterator(iterator, *(CBlob***)(((nint)vector) + 12), (std._Container_base_aux*)vector);
        return iterator;
    }

    internal static unsafe std.BlobIteratorBase* ConstructBlobVectorFromEnd(std.BlobVector* vector, std.BlobIteratorBase* iterator)
    {
        InitBlobIterator(iterator, *(CBlob***)(((nint)vector) + 16), (std._Container_base_aux*)vector);
        return iterator;
    }

    /// <summary>
    /// Returns the address of slot _Pos, checked against the count from words 12 and 16. Example:
    /// with 3 pointers stored, _Pos 3 fails.
    /// </summary>
    internal static unsafe CBlob** GetBlobAt(std.BlobVector* vector, uint _Pos)
    {
        // Compares unsigned, so a position past the stored pointers is reported.
        if (_Pos >= GetBlobCapacity(vector))
        {
            _invalid_parameter_noinfo();
        }
        return *(CBlob***)(((nint)vector) + 12) + _Pos;
    }

    internal static unsafe std.BlobIteratorBase* ResetBlobIterator(std.BlobIteratorBase* iterator)
    {
        ResetBlobIteratorBase((std.BlobIterator*)iterator);
        return iterator;
    }

    internal static unsafe CBlob** GetBlobIteratorValue(std.BlobIteratorBase* iterator)
    {
        return DerefBlobIterator((std.BlobIterator*)iterator);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BlobIteratorNotEqual(std.BlobIterator* iterator, std.BlobIterator* _Right)
    {
        return !BlobIteratorEquals(iterator, _Right);
    }

    /// <summary>
    /// Measures from the first pointer at 12 to the end pointer at 20, in 4-byte slots, and returns
    /// 0 when no buffer exists.
    /// </summary>
    internal static unsafe uint GetBlobCount(std.BlobVector* vector)
    {
        long count;

        if ((nint)(*(CBlob***)(((nint)vector) + 12)) == (nint)0)
        {
            count = 0;
        }
        else
        {
            // Example: first 0x4000 and end 0x4040 give 64 bytes, or 16 slots.
            count = ((*(int*)(((nint)vector) + 20)) - (*(int*)(((nint)vector) + 12))) >> 2;
        }

        return (uint)count;
    }

    /// <summary>
    /// Measures from the first pointer at 12 to the last pointer at 16. Example: 12 bytes give 3
    /// stored blob pointers.
    /// </summary>
    internal static unsafe uint GetBlobCapacity(std.BlobVector* vector)
    {
        return (uint)((((*(int*)(((nint)vector) + 16)) - (*(int*)(((nint)vector) + 12))) >> 2));
    }

    /// <summary>
    /// Passes the allocator at vector offset 8 on to DestroyBlobPointers.
    /// </summary>
    internal static unsafe void DestroyBlobRange(std.BlobVector* vector, CBlob** _First, CBlob** _Last)
    {
        DestroyBlobPointers(_First, _Last, (std.BlobAllocator*)(((nint)vector) + 8));
    }

    /// <summary>
    /// Returns the slot just past the filled ones, 4 bytes per pointer. Example: 5 pointers from
    /// 0x5000 return 0x5014.
    /// </summary>
    internal static unsafe CBlob** FillBlobRange(std.BlobVector* vector, CBlob** _Ptr, uint _Count, CBlob** _Val)
    {
        FillNewBlobPointers(_Ptr, _Count, _Val, (std.BlobAllocator*)(((nint)vector) + 8));
        return (CBlob**)(((nint)_Ptr) + _Count * 4);
    }

    /// <summary>
    /// Delegates the range check and the attach to InitBlobIteratorBase.
    /// </summary>
    internal static unsafe std.BlobIteratorBase* InitBlobIterator(std.BlobIteratorBase* iterator, CBlob** _Ptr, std._Container_base_aux* _Pvector)
    {
        InitBlobIteratorBase((std.BlobIterator*)iterator, _Ptr, _Pvector);
        return iterator;
    }

    internal static unsafe std.BlobIteratorBase* AdvanceBlobIterator(std.BlobIteratorBase* iterator)
    {
        IncrementBlobIterator((std.BlobIterator*)iterator);
        return iterator;
    }

    internal static unsafe std.BlobIteratorBase* OffsetBlobIterator(std.BlobIteratorBase* iterator, int _Off)
    {
        OffsetBlobIteratorBase((std.BlobIterator*)iterator, _Off);
        return iterator;
    }

    /// <summary>
    /// Detaches the iterator: the container word and the element pointer both become 0.
    /// </summary>
    internal static unsafe std.BlobIterator* ResetBlobIteratorBase(std.BlobIterator* iterator)
    {
        ResetBlobIterBase((std.BlobRandomIterator*)iterator);
        *(int*)(((nint)iterator) + 4) = 0;
        return iterator;
    }

    /// <summary>
    /// The same two checks as DerefPointerIterator: the iterator must be valid and must sit before
    /// the vector's last pointer.
    /// </summary>
    internal static unsafe CBlob** DerefBlobIterator(std.BlobIterator* iterator)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)(((nint)iterator) + 4)) >= (uint)(*(int*)(((nint)GetIteratorContainer((std._Iterator_base_aux*)iterator)) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        return *(CBlob***)(((nint)iterator) + 4);
    }

    /// <summary>
    /// Both iterators must be valid and from the same container. Equality then means equal slot
    /// pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BlobIteratorEquals(std.BlobIterator* iterator, std.BlobIterator* _Right)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iterator) || !IteratorEquals((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)(((nint)iterator) + 4) == *(int*)(((nint)_Right) + 4);
    }

    internal static unsafe std.BlobRandomIterator* ResetBlobIterBase(std.BlobRandomIterator* iterator)
    {
        ResetBlobIterBaseTwo((std.BlobIteratorRoot*)iterator);
        return iterator;
    }

    internal static unsafe std.BlobIteratorRoot* ResetBlobIterBaseTwo(std.BlobIteratorRoot* iterator)
    {
        ResetIteratorBase((std._Iterator_base_aux*)iterator);
        return iterator;
    }

    internal static unsafe std.BlobIteratorBase* OffsetBlobIteratorBack(std.BlobIteratorBase* iterator, int _Off)
    {
        return OffsetBlobIterator(iterator, -(_Off));
    }

    /// <summary>
    /// The slot pointer must lie from the first pointer to the last pointer inclusive, and a null
    /// vector fails the check.
    /// </summary>
    internal static unsafe std.BlobIterator* InitBlobIteratorBase(std.BlobIterator* iterator, CBlob** _Ptr, std._Container_base_aux* _Pvector)
    {
        ResetBlobIterBase((std.BlobRandomIterator*)iterator);
        if ((_Pvector == null) || ((uint)(*(int*)(((nint)_Pvector) + 12))) > ((nuint)_Ptr) || !((nuint)_Ptr <= (uint)(*(int*)(((nint)_Pvector) + 16))))
        {
            _invalid_parameter_noinfo();
        }
        InitIteratorBase((std._Iterator_base_aux*)iterator, _Pvector);
        *(CBlob***)(((nint)iterator) + 4) = _Ptr;
        return iterator;
    }

    /// <summary>
    /// Refuses to step from the last position, then advances 4 bytes, one pointer slot.
    /// </summary>
    internal static unsafe std.BlobIterator* IncrementBlobIterator(std.BlobIterator* iterator)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        if ((uint)(*(int*)(((nint)iterator) + 4)) >= (uint)(*(int*)(((nint)GetIteratorContainer((std._Iterator_base_aux*)iterator)) + 16)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)(((nint)iterator) + 4) = *(int*)(((nint)iterator) + 4) + 4;
        return iterator;
    }

    /// <summary>
    /// The target slot must stay from first to last inclusive. Example: first 0x100, last 0x110 and
    /// position 0x104 allow an offset of 3 but not 4.
    /// </summary>
    internal static unsafe std.BlobIterator* OffsetBlobIteratorBase(std.BlobIterator* iterator, int _Off)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iterator))
        {
            _invalid_parameter_noinfo();
        }
        // The target position is computed once for each bound and compared as unsigned.
        if ((((uint)(*(int*)(((nint)iterator) + 4) + _Off * 4)) > ((uint)(*(int*)(((nint)GetIteratorContainer((std._Iterator_base_aux*)iterator)) + 16)))) || (((uint)(*(int*)(((nint)iterator) + 4) + _Off * 4)) < ((uint)(*(int*)(((nint)GetIteratorContainer((std._Iterator_base_aux*)iterator)) + 12)))))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)(((nint)iterator) + 4) = *(int*)(((nint)iterator) + 4) + _Off * 4;
        return iterator;
    }

    /// <summary>
    /// Divides the byte distance by 4, keeping the sign. Example: 0x114 minus 0x100 gives 5.
    /// </summary>
    internal static unsafe int BlobIteratorDifference(std.BlobIterator* iterator, std.BlobIterator* _Right)
    {
        if (!IteratorIsValid((std._Iterator_base_aux*)iterator) || !IteratorEquals((std._Iterator_base_aux*)iterator, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        return ((*(int*)(((nint)iterator) + 4)) - (*(int*)(((nint)_Right) + 4))) >> 2;
    }

    /// <summary>
    /// Returns the fixed allocator limit from GetBlobMaxCount, not the number of pointers stored.
    /// </summary>
    internal static unsafe uint GetBlobMaxSize(std.BlobVector* vector)
    {
        return GetBlobMaxCount((std.BlobAllocator*)(((nint)vector) + 8));
    }

    internal static unsafe void FreeBlobBuffer(std.BlobAllocator* allocator, CBlob** _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe CBlob** AllocateBlobs(std.BlobAllocator* allocator, uint _Count)
    {
        return NewBlobPointers(_Count, (CBlob**)null);
    }

    /// <summary>
    /// The limit is a positive constant, so 1 is never returned. 1073741823 slots of 4 bytes still
    /// fit in a uint.
    /// </summary>
    internal static unsafe uint GetBlobMaxCount(std.BlobAllocator* allocator)
    {
        var limit = 1073741823u;
        uint size;
        if (0 < limit)
        {
            size = limit;
        }
        else
        {
            size = 1;
        }
        return size;
    }

    /// <summary>
    /// Copies the pointer range to _Ptr through CopyBlobPointers, using the vector's allocator.
    /// </summary>
    internal static unsafe CBlob** MoveBlobs(std.BlobVector* vector, CBlob** _First, CBlob** _Last, CBlob** _Ptr)
    {
        return CopyBlobPointers(_First, _Last, _Ptr, (std.BlobAllocator*)(((nint)vector) + 8));
    }

    internal static unsafe CBlob** UnwrapBlobIterator(CBlob*** _It)
    {
        CBlob** pointer;
        std._Unchanged_checked_iterator_base_type_tag tag;
        pointer = UnwrapBlobIterator(_It, tag);
        return pointer;
    }

    internal static unsafe std.random_access_iterator_tag* SelectBlobRandomTag(std.random_access_iterator_tag* tag, CBlob*** first, CBlob*** second)
    {
        return tag;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag SelectBlobPointerTag(CBlob*** first, CBlob*** second)
    {
        std._Scalar_ptr_iterator_tag result, tag;
        result = tag;
        return result;
    }

    /// <summary>
    /// Copies pointer slots forward and returns the slot just past the copied ones. Example: 3
    /// pointers into 0x6000 return 0x600C. An empty range copies nothing and returns _Dest.
    /// </summary>
    internal static unsafe CBlob** CopyBlobs(CBlob** _First, CBlob** _Last, CBlob** _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        var count = (int)(((nint)_Last) - ((nint)_First)) >> 2;
        CBlob** result;
        var end = (CBlob**)(((nint)_Dest) + count * 4);
        if (count > 0)
        {
            // memmove_s allows the source and destination to overlap.
            memmove_s((void*)_Dest, (uint)(count * 4), (void*)_First, (uint)(count * 4));
        }
        result = end;
        return result;
    }

    internal static unsafe void DestroyBlobsNoop(CBlob** _First, CBlob** _Last, std.BlobAllocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void FillBlobsSimple(CBlob** _First, uint _Count, CBlob** _Val, std.BlobAllocator* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        FillBlobPointers(_First, _Count, _Val);
    }

    /// <summary>
    /// Writes the same pointer value, read once per slot from _Val, into every slot from _First up
    /// to _Last.
    /// </summary>
    internal static unsafe void AssignBlobRange(CBlob** _First, CBlob** _Last, CBlob** _Val)
    {
        while (_First != _Last)
        {
            *(int*)_First = (int)(*(CBlob***)_Val);
            _First = (CBlob**)(((nint)_First) + 4);
        }
    }

    internal static unsafe std._Undefined_move_tag SelectMoveTag(CBlob*** iterator)
    {
        std._Undefined_move_tag result, tag;
        result = tag;
        return result;
    }

    internal static unsafe CBlob** UnwrapBlobIterator(CBlob*** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal static unsafe CBlob** MoveBlobRange(CBlob** _First, CBlob** _Last, CBlob** _Dest, std.BlobAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
    {
        return MoveBlobPointers(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// _Dest marks the end of the destination, and the range is placed so that it ends there.
    /// Example: 4 pointers with _Dest at 0x7020 are copied to 0x7010, which is returned.
    /// </summary>
    internal static unsafe CBlob** MoveBlobsBackward(CBlob** _First, CBlob** _Last, CBlob** _Dest, std.random_access_iterator_tag iteratorTag, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        var count = (int)(((nint)_Last) - ((nint)_First)) >> 2;
        var start = (CBlob**)(((nint)_Dest) - count * 4);
        if (count > 0)
        {
            // One overlapping-safe copy replaces a backward element loop, so shifting a range to
            // the right inside one buffer stays correct.
            memmove_s((void*)start, (uint)(count * 4), (void*)_First, (uint)(count * 4));
        }
        return start;
    }

    internal static unsafe std.random_access_iterator_tag* SelectBlobRandomTagOne(std.random_access_iterator_tag* tag, CBlob*** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Stores the pointer held at _Val into _Count slots, one after another.
    /// </summary>
    internal static unsafe void FillBlobCount(CBlob** _First, uint _Count, CBlob** _Val, std._Range_checked_iterator_tag tag)
    {
        while (0 < _Count)
        {
            *(int*)_First = (int)(*(CBlob***)_Val);
            _Count = _Count - 1;
            _First = (CBlob**)(((nint)_First) + 4);
        }
    }

    /// <summary>
    /// Same as CopyBlobs except that the count is computed as an unsigned value.
    /// </summary>
    internal static unsafe CBlob** MoveBlobsCount(CBlob** _First, CBlob** _Last, CBlob** _Dest, std.BlobAllocator* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        var count = (uint)(int)(((nint)_Last) - ((nint)_First)) >> 2;
        CBlob** result;
        var end = (CBlob**)(((nint)_Dest) + count * 4);
        if (count > 0)
        {
            memmove_s((void*)_Dest, (uint)(count * 4), (void*)_First, (uint)(count * 4));
        }
        result = end;
        return result;
    }

    /// <summary>
    /// Flags 0 release the sequence and storage but keep the blob's own memory.
    /// </summary>
    internal static unsafe void CvClearBlob(CBlob* blob)
    {
        ReleaseBlobData(blob, 0);
    }

    /// <summary>
    /// Returns the result of ComputeBlobFeatures, typed as BlobFeatures.
    /// </summary>
    internal static unsafe BlobFeatures* CvGetBlobFeatures(CBlob* blob)
    {
        return (BlobFeatures*)ComputeBlobFeatures(blob);
    }

    internal static unsafe void CvBlobFeaturesRelease(BlobFeatures* features)
    {
        delete((void*)features);
    }

    /// <summary>
    /// Forwards to PaintBlob with the same arguments, offsets included.
    /// </summary>
    internal static unsafe void CvFillBlob(CBlob* blob, _IplImage* image, CvScalar color, int offsetX, int offsetY)
    {
        PaintBlob(blob, image, color, offsetX, offsetY);
    }

    /// <summary>
    /// Treats the map as the tree it wraps and clears that tree.
    /// </summary>
    internal static unsafe void ClearFeatureMap(std.FeatureMap* map)
    {
        ClearFeatureTree((std.FeatureTree*)map);
    }

    /// <summary>
    /// Works like ReserveVector but with 4-byte pointer slots. Example: capacity 5 at 0x8000 gives
    /// end 0x8014.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveBlobVector(std.BlobVector* vector, uint _Capacity)
    {
        *(int*)(((nint)vector) + 12) = 0;
        *(int*)(((nint)vector) + 16) = 0;
        *(int*)(((nint)vector) + 20) = 0;
        bool reserved;
        if (_Capacity == 0)
        {
            reserved = false;
        }
        else
        {
            if (GetBlobMaxSize(vector) < _Capacity)
            {
                ThrowBlobVectorTooLong();
            }
            else
            {
                *(CBlob***)(((nint)vector) + 12) = AllocateBlobs((std.BlobAllocator*)(((nint)vector) + 8), _Capacity);
                *(int*)(((nint)vector) + 16) = *(int*)(((nint)vector) + 12);
                *(int*)(((nint)vector) + 20) = *(int*)(((nint)vector) + 12) + (int)_Capacity * 4;
            }
            reserved = true;
        }
        return reserved;
    }

    /// <summary>
    /// Destroys the pointer range and frees the buffer, then zeroes all three pointers, so a second
    /// call frees nothing.
    /// </summary>
    internal static unsafe void ResetBlobVector(std.BlobVector* vector)
    {
        if ((*(int*)(((nint)vector) + 12)) != 0)
        {
            DestroyBlobRange(vector, *(CBlob***)(((nint)vector) + 12), *(CBlob***)(((nint)vector) + 16));
            FreeBlobBuffer((std.BlobAllocator*)(((nint)vector) + 8), *(CBlob***)(((nint)vector) + 12), (uint)((*(int*)(((nint)vector) + 20)) - (*(int*)(((nint)vector) + 12)) >> 2));
        }
        *(int*)(((nint)vector) + 12) = 0;
        *(int*)(((nint)vector) + 16) = 0;
        *(int*)(((nint)vector) + 20) = 0;
    }

    /// <summary>
    /// This and the two assignment helpers after it return their first argument unchanged.
    /// </summary>
    internal static unsafe std.BlobAllocator* GetBlobAllocator(std.BlobAllocator* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal static unsafe std.BlobAllocator* AssignBlobAllocator(std.BlobAllocator* target, std.BlobAllocator* source)
    {
        return target;
    }

    internal static unsafe std.AuxAllocator* AssignBlobContainer(std.AuxAllocator* target, std.BlobAllocator* source)
    {
        return target;
    }

    /// <summary>
    /// The tag only selects UnwrapBlobChecked, which returns the raw slot pointer.
    /// </summary>
    internal static unsafe CBlob** UnwrapBlobPointer(std.BlobIteratorBase* _It)
    {
        CBlob** pointer;
        std._Different_checked_iterator_base_type_tag tag;
        pointer = UnwrapBlobChecked(_It, tag);
        return pointer;
    }

    internal static unsafe std.random_access_iterator_tag* SelectBlobPointerRandomTag(std.random_access_iterator_tag* tag, std.BlobIteratorBase* iterator, CBlob*** pointer)
    {
        return tag;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag SelectBlobScalarTag(std.BlobIteratorBase* iterator, CBlob*** pointer)
    {
        std._Scalar_ptr_iterator_tag result, tag;
        result = tag;
        return result;
    }

    internal static unsafe CBlob** UnwrapBlobChecked(std.BlobIteratorBase* _It, std._Different_checked_iterator_base_type_tag tag)
    {
        return GetBlobPointerValue(_It);
    }

    /// <summary>
    /// Reads the slot pointer at offset 4 with none of the checks in DerefBlobIterator.
    /// </summary>
    internal static unsafe CBlob** GetBlobPointerValue(std.BlobIteratorBase* iterator)
    {
        return *(CBlob***)(((nint)iterator) + 4);
    }
}
