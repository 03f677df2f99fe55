/*
 * Handler signature for the engine's FrameProcessingCompleted event: an int and a bool.
 */
namespace TelraVik
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IANPREngineEvents_FrameProcessingCompletedEventHandler([In] int customData, [In] bool bPlateDatected);
}
