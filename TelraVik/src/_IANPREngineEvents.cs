namespace TelraVik
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch-only event source (InterfaceIsIDispatch), so events arrive by DispId, not vtable order.
    /// </summary>
    [Guid("50AC6D97-A68A-4FD0-AAEF-B407217CC580"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface _IANPREngineEvents
    {
        /// <summary>
        /// PreserveSig means no HRESULT translation; customData is passed back unchanged from the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void FrameProcessingCompleted([In] int customData, [In] bool bPlateDatected);
    }
}
