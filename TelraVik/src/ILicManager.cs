/*
 * Declares the dispatch members of the licensing COM interface. Each member is bound to a fixed
 * DispId, and its strings cross the COM boundary as BSTRs.
 */
#pragma warning disable CS0108

#pragma warning disable CS1591

namespace TelraVik {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImport()]
    [Guid("11F82B1C-CBAB-4AB2-9870-7B1EF80321BB")]
    [TypeLibType(((short)(4288)))]
    public interface ILicManager
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddLicenseKey([MarshalAs(UnmanagedType.BStr)] string licenseKey);
        
        /// <summary>
        /// errorMessage is passed by ref so the COM side can write text back into the caller's
        /// string.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateLicenseOnline([MarshalAs(UnmanagedType.BStr)] string licenseKey, [MarshalAs(UnmanagedType.BStr)] ref string errorMessage);
        
        /// <summary>
        /// ActivationLink is passed by ref as an output; the caller reads the produced text from it
        /// after the call returns.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetActivationLink([MarshalAs(UnmanagedType.BStr)] string licenseKey, [MarshalAs(UnmanagedType.BStr)] ref string ActivationLink);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActivationCode([MarshalAs(UnmanagedType.BStr)] string ActivationCode);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetDeveloperLicenseKey([MarshalAs(UnmanagedType.BStr)] string devLicKey);
        
        /// <summary>
        /// The COM return value is marshalled into a managed System.DateTime.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        System.DateTime GetRuntimeLicenseExpDate();
        
        /// <summary>
        /// The BSTR return value is converted into a managed string.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string RequestTrialLicenseKey();
        
        /// <summary>
        /// The order is out licenseKey first, then email; it must stay this way to match the
        /// dispatch signature.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RequestTrialLicenseKeyEmail([MarshalAs(UnmanagedType.BStr)] out string licenseKey, [MarshalAs(UnmanagedType.BStr)] [In] string email);
    }
}

#pragma warning restore CS1591
