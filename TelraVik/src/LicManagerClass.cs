/*
 * Creatable class for the licensing COM object. The Guid identifies the class that COM
 * instantiates. Each extern method is an InternalCall stub with no managed body, which the runtime
 * routes to the same-numbered DispId on the COM object. The members implement ILicManager, so
 * calls through either the class or the interface reach the same COM methods.
 */
#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ANPR engine registration and licensing management tool
    /// </summary>
    [ComImport()]
    [Guid("9C01C32C-16D2-4024-8A5F-77452571D2F3")]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    public class LicManagerClass : ILicManager, LicManager
    {
        
        /// <summary>
        /// The DispId values must stay identical to those in ILicManager; a mismatch would send
        /// calls to a different COM method.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddLicenseKey([MarshalAs(UnmanagedType.BStr)] string licenseKey);
        
        /// <summary>
        /// The COM call writes back through the ref errorMessage, so the caller's variable may be
        /// replaced after the call.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ActivateLicenseOnline([MarshalAs(UnmanagedType.BStr)] string licenseKey, [MarshalAs(UnmanagedType.BStr)] ref string errorMessage);
        
        /// <summary>
        /// ActivationLink is filled in by the COM side through the ref parameter.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetActivationLink([MarshalAs(UnmanagedType.BStr)] string licenseKey, [MarshalAs(UnmanagedType.BStr)] ref string ActivationLink);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetActivationCode([MarshalAs(UnmanagedType.BStr)] string ActivationCode);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDeveloperLicenseKey([MarshalAs(UnmanagedType.BStr)] string devLicKey);
        
        /// <summary>
        /// The date comes back from COM and is marshalled into a managed DateTime.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern System.DateTime GetRuntimeLicenseExpDate();
        
        /// <summary>
        /// The BSTR return value becomes a managed string.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string RequestTrialLicenseKey();
        
        /// <summary>
        /// licenseKey is an out parameter, so the caller's variable is always assigned on return;
        /// email is input only.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestTrialLicenseKeyEmail([MarshalAs(UnmanagedType.BStr)] out string licenseKey, [MarshalAs(UnmanagedType.BStr)] [In] string email);
    }
}

#pragma warning restore CS1591
