/*
 * Declares a COM dispatch event interface with four events, each passing one result value, plus
 * one .NET delegate per event signature so managed handlers can be bound. Calls arrive through
 * IDispatch by DispId, so the numbers, not the method names, link each call to its event.
 */
namespace NorvaRix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// _DBJCAPdfSealEvents
    /// </summary>
    [ComImport, Guid("8442AAA8-310B-49CC-8860-315E094D2715"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DBJCAPdfSealEvents
    {
        /// <summary>
        /// PreserveSig keeps the declared signature exactly; DispId 1 must equal the number the COM
        /// source fires.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void PdfSignedEvent(int signResult);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void PdfRemovedEvent(int removeResult);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void PdfVerifyEvent(int verifyResult);
        /// <summary>
        /// Unlike the other three events, this one passes a BSTR, marshaled to a managed string,
        /// instead of an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void PdfParallelSignedEvent([MarshalAs(UnmanagedType.BStr)] string signInfoJsonResult);
    }
}

namespace NorvaRix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// ComVisible(false) keeps these delegates out of COM exposure; each mirrors one interface
    /// method's parameters.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DBJCAPdfSealEvents_PdfParallelSignedEventEventHandler([MarshalAs(UnmanagedType.BStr)] string signInfoJsonResult);

    [ComVisible(false)]
    public delegate void _DBJCAPdfSealEvents_PdfRemovedEventEventHandler(int removeResult);

    [ComVisible(false)]
    public delegate void _DBJCAPdfSealEvents_PdfSignedEventEventHandler(int signResult);

    [ComVisible(false)]
    public delegate void _DBJCAPdfSealEvents_PdfVerifyEventEventHandler(int verifyResult);
}
