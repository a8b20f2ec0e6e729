using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ElnoRia {

    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IStreamPumperEvents_SinkHelper : _IStreamPumperEvents {

        public _IStreamPumperEvents_ControEventEventHandler m_ControEventDelegate;

        /// <summary>
        /// Connection-point cookie; zero means the sink is not yet advised, and the same value is
        /// needed to unadvise it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the COM event source through IDispatch; with no handler attached the event is
        /// silently dropped rather than raising a null reference.
        /// </summary>
        public void ControEvent(int a, int b) {
            if ((this.m_ControEventDelegate != null)) {
                this.m_ControEventDelegate(a, b);
            }
        }

        internal _IStreamPumperEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ControEventDelegate = null;
        }
    }

    /// <summary>
    /// TypeLib flags 4160 mark this interface as dual and oleautomation, so calls may go through
    /// the vtable or IDispatch.
    /// </summary>
    [ComImport()]
    [Guid("90CDB25A-728C-4C68-9F04-57C587D71A62")]
    [TypeLibTypeAttribute(((short)(4160)))]
    [ComConversionLoss()]
    public interface IStreamPumper {
        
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

    [ComImport()]
    [Guid("E40D4F80-8725-44AC-8582-6AF4B33FAEDC")]
    [TypeLibTypeAttribute(((short)(2)))]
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
    }

    [ComImport()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(((short)(4096)))]
    [Guid("CB0F416F-9ED7-44A6-B2C6-32EA2B513BED")]
    public interface _IStreamPumperEvents {
        
        /// <summary>
        /// DispId 1 must match the source interface, or the sink will not receive the event.
        /// </summary>
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ControEvent(int lCtrlCode, int lParam);
    }

    [ComVisible(false)]
    public delegate void _IStreamPumperEvents_ControEventEventHandler(int lCtrlCode, int lParam);
}
