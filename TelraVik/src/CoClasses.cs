namespace TelraVik
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the ANPR SDK object: its default interface and its events.
    /// </summary>
    [ComImport, Guid("6792EB63-44F3-436D-AF22-790727FA15F6"), CoClass(typeof(ANPREngineClass))]
    public interface ANPREngine : IANPREngine, _IANPREngineEvents_Event
    {
    }

    /// <summary>
    /// Coclass interface of the video auto-recognition module: its default interface and its events.
    /// </summary>
    [ComImport, Guid("1D8ED214-92A2-4238-9601-1E976E4727EE"), CoClass(typeof(VideoCaptureClass))]
    public interface VideoCapture : IVideoCapture, _IVideoCaptureEvents_Event
    {
    }

    /// <summary>
    /// Coclass interface of the licensing management tool.
    /// </summary>
    [ComImport, Guid("11F82B1C-CBAB-4AB2-9870-7B1EF80321BB"), CoClass(typeof(LicManagerClass))]
    public interface LicManager : ILicManager
    {
    }
}
