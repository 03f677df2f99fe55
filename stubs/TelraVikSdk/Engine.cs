// Stand-in for the ANPR SDK, a licensed native COM server that can't run here (there is no COM on
// Mono). It reads no plates and issues no licence; it only lets the interop types' events run:
// its objects raise their events through connection points, as the COM server's do.
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TelraVik;

namespace TelraVikSdk
{
    /// <summary>
    /// The engine: each Read... completes at once with FrameProcessingCompleted(customData, false).
    /// </summary>
    public class EngineStandIn : IANPREngine, IConnectionPointContainer
    {
        private readonly ConnectionPoint<_IANPREngineEvents> _events;

        public EngineStandIn()
        {
            _events = new ConnectionPoint<_IANPREngineEvents>(this);
        }

        public void ReadFromFile(string fileName, int customData) { Completed(customData); }
        public void ReadFromBitmap(int hBmp, int customData) { Completed(customData); }
        public void ReadFromDIB(int hDIB, int customData) { Completed(customData); }
        public void ReadFromMemFile(object fileData, int dataLen, int customData) { Completed(customData); }
        public void ReadFromBuffer(int pBuffer, int width, int height, int stride, int bpp, int customData) { Completed(customData); }
        public void SetScanRectangle(int left, int top, int right, int bottom) { }
        public void SetCountryCode(string countryCode) { }
        public void Init(bool bVideo) { }
        public void GetLastErrorText(ref string errorText) { errorText = string.Empty; }
        public void SetMaskFromFile(string imageFileName) { }
        public void SetMaskFromBitmap(int hBitmap) { }
        public void Reset() { }
        public void SetXOption(string optionName, string value) { }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { _events.Find(riid, out ppCP); }
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }

        private void Completed(int customData)
        {
            _events.Raise(sink => sink.FrameProcessingCompleted(customData, false));
        }
    }

    /// <summary>
    /// The video module, with no camera: StartCapture and StartCaptureFromFile raise VideoStarted
    /// and then FrameReceived with the number of the frame; StopCapture raises VideoStopped.
    /// </summary>
    public class VideoCaptureStandIn : IVideoCapture, IConnectionPointContainer
    {
        private readonly ConnectionPoint<_IVideoCaptureEvents> _events;
        private int _frames;

        public VideoCaptureStandIn()
        {
            _events = new ConnectionPoint<_IVideoCaptureEvents>(this);
        }

        public void StartCapture()
        {
            _events.Raise(sink => sink.VideoStarted());
            int frame = ++_frames;
            _events.Raise(sink => sink.FrameReceived(frame));
        }

        public void StartCaptureFromFile(string fileName) { StartCapture(); }
        public void StopCapture() { _events.Raise(sink => sink.VideoStopped()); }
        public void ShowDeviceProperties() { }
        public void ShowOutputProperties() { }
        public string get_VideoCodecs(int index) { return string.Empty; }
        public void ShowVideoCodecProperties() { }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { _events.Find(riid, out ppCP); }
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The licence manager, as a licence server that always refuses: no key is accepted or
    /// activated, no trial key is issued, and no expiry date lies ahead.
    /// </summary>
    public class LicManagerStandIn : ILicManager
    {
        private const int E_FAIL = unchecked((int)0x80004005);
        private const string Refused = "The licence server refused the request.";

        public void AddLicenseKey(string licenseKey) { throw new COMException(Refused, E_FAIL); }
        public void ActivateLicenseOnline(string licenseKey, ref string errorMessage) { errorMessage = Refused; }
        public void GetActivationLink(string licenseKey, ref string ActivationLink) { ActivationLink = string.Empty; }
        public void SetActivationCode(string ActivationCode) { throw new COMException(Refused, E_FAIL); }
        public void SetDeveloperLicenseKey(string devLicKey) { throw new COMException(Refused, E_FAIL); }
        public DateTime GetRuntimeLicenseExpDate() { return DateTime.MinValue; }
        public string RequestTrialLicenseKey() { throw new COMException(Refused, E_FAIL); }
        public void RequestTrialLicenseKeyEmail(out string licenseKey, string email) { throw new COMException(Refused, E_FAIL); }
    }
}
