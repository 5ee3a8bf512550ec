/*
 * Parameterless delegate matching ITwainEvents.OnCancel, kept hidden from COM.
 */
using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    [ComVisible(false)]
    public delegate void ITwainEvents_OnCancelEventHandler();
}
