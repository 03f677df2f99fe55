namespace TelraVik
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Releases an event provider's connection point. A COM object is released; a managed one,
    /// such as the stand-in engine's where there is no COM, has no reference count to release.
    /// </summary>
    internal static class ConnectionPointRelease
    {
        public static void Release(object connectionPoint)
        {
            if (Marshal.IsComObject(connectionPoint))
            {
                Marshal.ReleaseComObject(connectionPoint);
            }
        }

        /// <summary>
        /// What a provider's Dispose and finalizer do: under the provider's lock, unadvise every
        /// sink helper by its cookie, release the connection point and drop both references.
        /// </summary>
        public static void UnadviseAll(object provider, ref IConnectionPoint connectionPoint, ref ArrayList sinkHelpers, Func<object, int> cookie)
        {
            System.Threading.Monitor.Enter(provider);
            try
            {
                if ((connectionPoint != null))
                {
                    foreach (object sinkHelper in sinkHelpers)
                    {
                        connectionPoint.Unadvise(cookie(sinkHelper));
                    }
                    Release(connectionPoint);
                    connectionPoint = null;
                    sinkHelpers = null;
                }
            }
            catch (Exception)
            {
                // The engine may be gone already; there is nothing left to unadvise then.
            }
            finally
            {
                System.Threading.Monitor.Exit(provider);
            }
        }
    }
}
