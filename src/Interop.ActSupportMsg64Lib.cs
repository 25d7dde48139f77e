/*
 * Declares managed bindings for a COM component whose interface has one method, GetErrorMessage,
 * which takes an integer error code and returns a message string. Callers create the coclass
 * through the ActSupportMsg64 interface, and the runtime forwards each call to the COM object. On
 * the event side, a provider holds the object's connection point container and looks up a
 * connection point in Init. On Dispose or finalization it unadvises each stored sink helper by its
 * cookie, then releases the connection point.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ActSupportMsg64Lib
{
    /// <summary>
    /// Source interface for events; it declares no members, so there are no events to handle.
    /// </summary>
    [ComImport]
    [Guid("05FFDC02-F6A0-4DBE-A3E3-CB23001FE785")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IActSupportMsg64Events
    {
    }

    /// <summary>
    /// Links the event interface to the provider type that manages connection point subscriptions.
    /// </summary>
    [ComEventInterface(typeof(_IActSupportMsg64Events), typeof(_IActSupportMsg64Events_EventProvider))]
    [ComVisible(false)]
    public interface _IActSupportMsg64Events_Event
    {
    }

    /// <summary>
    /// Because of CoClass, writing new ActSupportMsg64() in C# creates an ActSupportMsg64Class;
    /// this interface shares its GUID with IActSupportMsg64.
    /// </summary>
    [ComImport]
    [Guid("2B77E97C-7E62-41F4-AA82-04FB1B2A08AC")]
    [CoClass(typeof(ActSupportMsg64Class))]
    public interface ActSupportMsg64 : IActSupportMsg64, _IActSupportMsg64Events_Event
    {
    }

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IActSupportMsg64Events_SinkHelper : _IActSupportMsg64Events
    {
        internal _IActSupportMsg64Events_SinkHelper()
        {
            this.m_dwCookie = 0;
        }

        /// <summary>
        /// Cookie passed to Unadvise during Cleanup; it starts at zero.
        /// </summary>
        public int m_dwCookie;
    }

    internal sealed class _IActSupportMsg64Events_EventProvider : _IActSupportMsg64Events_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Sets m_ConnectionPoint and m_aEventSinkHelpers together, so Cleanup only needs to test
        /// the connection point before walking the list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid riid = new Guid(new byte[]
            {
                2,
                220,
                255,
                5,
                160,
                246,
                190,
                77,
                163,
                227,
                203,
                35,
                0,
                31,
                231,
                133
            });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _IActSupportMsg64Events_EventProvider(object RCWObject)
        {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)RCWObject;
        }

        ~_IActSupportMsg64Events_EventProvider()
        {
            this.Cleanup();
        }

        private void Cleanup()
        {
            // Locking the instance serializes concurrent Cleanup calls.
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IActSupportMsg64Events_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
        }

        public void Dispose()
        {
            this.Cleanup();
            // Stops the finalizer from running Cleanup again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
    }

    [ComImport]
    [Guid("89989363-40DF-4CA3-9B3B-0FED7AB7D89A")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ComSourceInterfaces("ActSupportMsg64Lib._IActSupportMsg64Events\0\0")]
    public class ActSupportMsg64Class : IActSupportMsg64, ActSupportMsg64, _IActSupportMsg64Events_Event
    {
        /// <summary>
        /// The extern InternalCall body makes the runtime forward the call to the COM object
        /// through dispatch ID 1, which marshals the returned BSTR into lpszErrorMessage.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetErrorMessage([In] int lErrorCode, [Out][MarshalAs(UnmanagedType.BStr)] out string lpszErrorMessage);
    }

    [ComImport]
    [Guid("2B77E97C-7E62-41F4-AA82-04FB1B2A08AC")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IActSupportMsg64
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetErrorMessage([In] int lErrorCode, [Out][MarshalAs(UnmanagedType.BStr)] out string lpszErrorMessage);
    }
}
