/*
 * Declares the managed view of a COM stream pump object and connects its outgoing ControEvent
 * notifications to .NET delegates. Callers create StreamPumper, which the CoClass attribute maps
 * to StreamPumperClass, and call its three dispatch methods. Subscribing to ControEvent goes
 * through the event provider named by ComEventInterface. The provider finds the object's
 * connection point for _IStreamPumperEvents, advises one sink helper per handler, and keeps those
 * helpers so a later removal can unadvise by cookie. Each sink helper receives the COM callback
 * and forwards it to its stored delegate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace ElnoRia {

    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IStreamPumperEvents_SinkHelper : _IStreamPumperEvents {

        /// <summary>
        /// Set by the provider after Advise returns, so a callback arriving before that finds null
        /// and is dropped by the check in ControEvent.
        /// </summary>
        public _IStreamPumperEvents_ControEventEventHandler m_ControEventDelegate;

        /// <summary>
        /// Connection cookie written by Advise; the provider passes it to Unadvise when the handler
        /// is removed.
        /// </summary>
        public int m_dwCookie;

        public void ControEvent(int lCtrlCode, int lParam) {
            if ((this.m_ControEventDelegate != null)) {
                this.m_ControEventDelegate(lCtrlCode, lParam);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, creates helpers.
        /// </summary>
        internal _IStreamPumperEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ControEventDelegate = null;
        }
    }

    /// <summary>
    /// Dual and dispatchable, so calls may go through
    /// the vtable or IDispatch.
    /// </summary>
    [ComImport()]
    [Guid("90CDB25A-728C-4C68-9F04-57C587D71A62")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComConversionLoss()]
    public interface IStreamPumper {
        
        /// <summary>
        /// The result comes back through ppVarOut, a raw pointer passed as IntPtr, so the caller
        /// supplies and reads that memory itself.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PumpControl(uint nControlCode, [In(), MarshalAs(UnmanagedType.Struct)] object VarIn, [Out()] IntPtr ppVarOut);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Authentic(uint nControlCode, [In(), MarshalAs(UnmanagedType.Struct)] object VarIn, [Out()] IntPtr ppVarOut);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void PostNotify([In()] uint nEvtCode, [In()] int lPara);
    }

    /// <summary>
    /// Members are extern and have no managed body; the runtime routes each call to the underlying
    /// COM object.
    /// </summary>
    [ComImport()]
    [Guid("E40D4F80-8725-44AC-8582-6AF4B33FAEDC")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfacesAttribute("ElnoRia._IStreamPumperEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class StreamPumperClass : IStreamPumper, StreamPumper, _IStreamPumperEvents_Event {
        
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PumpControl(uint nControlCode, [In(), MarshalAs(UnmanagedType.Struct)] object VarIn, [Out()] IntPtr ppVarOut);
        
        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Authentic(uint nControlCode, [In(), MarshalAs(UnmanagedType.Struct)] object VarIn, [Out()] IntPtr ppVarOut);
        
        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostNotify([In()] uint nEvtCode, [In()] int lPara);

        public virtual extern event _IStreamPumperEvents_ControEventEventHandler ControEvent;
    }

    /// <summary>
    /// Shares IStreamPumper's GUID; the CoClass attribute lets `new StreamPumper()` create a
    /// StreamPumperClass.
    /// </summary>
    [ComImport()]
    [Guid("90CDB25A-728C-4C68-9F04-57C587D71A62")]
    [CoClass(typeof(StreamPumperClass))]
    public interface StreamPumper : IStreamPumper, _IStreamPumperEvents_Event {
    }

    [ComEventInterface(typeof(_IStreamPumperEvents), typeof(_IStreamPumperEvents_EventProvider))]
    public interface _IStreamPumperEvents_Event {

        event _IStreamPumperEvents_ControEventEventHandler ControEvent;
    }

    /// <summary>
    /// Built with the COM object as its argument; that object must implement
    /// IConnectionPointContainer or the cast throws.
    /// </summary>
    internal sealed class _IStreamPumperEvents_EventProvider : _IStreamPumperEvents_Event {

        private IConnectionPointContainer m_ConnectionPointContainer;

        private IConnectionPoint m_ConnectionPoint;

        private List<_IStreamPumperEvents_SinkHelper> m_aEventSinkHelpers = new();

        public _IStreamPumperEvents_EventProvider(object pointContainer) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(pointContainer));
        }

        public event _IStreamPumperEvents_ControEventEventHandler ControEvent {
            add {
                // The connection point is looked up once, on the first subscription, and reused
                // for all later ones.
                if ((this.m_ConnectionPoint == null)) {
                    Guid eventsGuid = typeof(_IStreamPumperEvents).GUID;
                    this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out this.m_ConnectionPoint);
                }
                _IStreamPumperEvents_SinkHelper sinkHelper = new _IStreamPumperEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_ControEventDelegate = value;
                // The list holds each helper and its cookie so removal can find both.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            remove {
                // Matches the first helper whose delegate equals value, so a handler added twice
                // needs two removals; an unknown handler is ignored.
                int index = this.m_aEventSinkHelpers.FindIndex(sinkHelper => (sinkHelper.m_ControEventDelegate == value));
                if ((index >= 0)) {
                    this.m_ConnectionPoint.Unadvise(this.m_aEventSinkHelpers[index].m_dwCookie);
                    this.m_aEventSinkHelpers.RemoveAt(index);
                }
            }
        }
    }

    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [Guid("CB0F416F-9ED7-44A6-B2C6-32EA2B513BED")]
    public interface _IStreamPumperEvents {
        
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ControEvent(int lCtrlCode, int lParam);
    }

    [ComVisible(false)]
    public delegate void _IStreamPumperEvents_ControEventEventHandler(int lCtrlCode, int lParam);
}
