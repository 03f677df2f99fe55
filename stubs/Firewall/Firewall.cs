// Stand-in for the Windows firewall and its interop (Moah.WinXPSP2FireWall over NetFwTypeLib):
// this machine has no Windows firewall. It reports the firewall off and keeps the applications it
// is asked to authorize in a list of its own.
using System.Collections.Generic;

namespace NetFwTypeLib
{
    /// <summary>
    /// An application the firewall lets through.
    /// </summary>
    public class NetFwAuthorizedApplication
    {
        public string Name { get; set; }
        public string ProcessImageFileName { get; set; }
    }
}

namespace Moah
{
    using NetFwTypeLib;

    public class WinXPSP2FireWall
    {
        private readonly List<NetFwAuthorizedApplication> _applications = new List<NetFwAuthorizedApplication>();

        public void Initialize()
        {
        }

        /// <summary>
        /// There is no Windows firewall here, so it is never on.
        /// </summary>
        public void IsWindowsFirewallOn(ref bool bOn)
        {
            bOn = false;
        }

        public void AddApplication(string strProcessImageFileName, string strRegisterName)
        {
            _applications.Add(new NetFwAuthorizedApplication { Name = strRegisterName, ProcessImageFileName = strProcessImageFileName });
        }
    }
}
