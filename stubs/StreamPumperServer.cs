// Stand-in for the StreamPumper COM object (the server and the runtime's wrapper), which these machines cannot run.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ElnoRia;

public sealed class StreamPumperServer : StreamPumper, IConnectionPointContainer, IConnectionPoint {

    private readonly Dictionary<int, _IStreamPumperEvents> m_sinks = new();

    private int m_lastCookie;

    private _IStreamPumperEvents_Event m_provider;

    public event _IStreamPumperEvents_ControEventEventHandler ControEvent {
        add { this.Provider().ControEvent += value; }
        remove { this.Provider().ControEvent -= value; }
    }

    private _IStreamPumperEvents_Event Provider() => this.m_provider ??= ((_IStreamPumperEvents_Event)(Activator.CreateInstance(
        typeof(_IStreamPumperEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider, this)));

    public void PumpControl(uint nControlCode, object VarIn, IntPtr ppVarOut) => this.PostNotify(nControlCode, ((int)(VarIn)));

    public void Authentic(uint nControlCode, object VarIn, IntPtr ppVarOut) => this.PostNotify(nControlCode, ((int)(VarIn)));

    public void PostNotify(uint nEvtCode, int lPara) {
        foreach (_IStreamPumperEvents sink in this.m_sinks.Values) {
            sink.ControEvent(((int)(nEvtCode)), lPara);
        }
    }

    /// <summary>
    /// This stub ignores riid and hands back itself for any interface ID, unlike the
    /// connection-point contract, where a container reports no connection for an interface it does
    /// not source.
    /// </summary>
    public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) => ppCP = this;

    public void Advise(object pUnkSink, out int pdwCookie) => this.m_sinks.Add(pdwCookie = ++this.m_lastCookie, ((_IStreamPumperEvents)(pUnkSink)));

    public void Unadvise(int dwCookie) => this.m_sinks.Remove(dwCookie);

    public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();

    public void GetConnectionInterface(out Guid pIID) => throw new NotSupportedException();

    public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotSupportedException();

    public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();
}
