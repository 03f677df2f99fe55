// Part of the ANPR SDK stand-in (see Engine.cs): the connection points its objects raise their
// events through.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace TelraVikSdk
{
    /// <summary>
    /// One connection point of a stand-in object: keeps the sinks advised on it under their
    /// cookies and calls each of them when the object raises an event.
    /// </summary>
    internal class ConnectionPoint<TSink> : IConnectionPoint where TSink : class
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        private const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);
        private readonly IConnectionPointContainer _container;
        private readonly Dictionary<int, TSink> _sinks = new Dictionary<int, TSink>();
        private int _lastCookie;

        public ConnectionPoint(IConnectionPointContainer container)
        {
            _container = container;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            TSink sink = pUnkSink as TSink;
            if (sink == null)
            {
                throw new COMException("The sink does not implement " + typeof(TSink).Name, CONNECT_E_CANNOTCONNECT);
            }
            pdwCookie = ++_lastCookie;
            _sinks.Add(pdwCookie, sink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!_sinks.Remove(dwCookie))
            {
                throw new COMException("No sink is advised under cookie " + dwCookie, CONNECT_E_NOCONNECTION);
            }
        }

        public void Raise(Action<TSink> call)
        {
            foreach (TSink sink in _sinks.Values.ToList())
            {
                call(sink);
            }
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(TSink).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = _container;
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// FindConnectionPoint for an object with this one connection point.
        /// </summary>
        public void Find(Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(TSink).GUID)
            {
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = this;
        }
    }
}
