/*
 * Declares a dispatch-only COM event interface with three parameterless notifications; because it
 * is IDispatch-only, each call arrives by its DispId (1, 2, 3), not by slot order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    [TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("C46A8917-8107-11D8-8671-00C1261173F0"), ComImport]
    public interface ITwainEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
        void OnAcquire();

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnCancel();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OnFinish();
    }
}
