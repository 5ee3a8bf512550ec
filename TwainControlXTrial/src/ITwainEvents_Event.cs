using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    /// <summary>
    /// Managed view of ITwainEvents: the runtime joins each event to ITwainEvents_EventProvider,
    /// which advises a sink on the control's connection point.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false), ComEventInterface(typeof(ITwainEvents), typeof(ITwainEvents_EventProvider))]
    public interface ITwainEvents_Event
    {
        event ITwainEvents_OnAcquireEventHandler OnAcquire;

        event ITwainEvents_OnCancelEventHandler OnCancel;

        event ITwainEvents_OnFinishEventHandler OnFinish;
    }
}
