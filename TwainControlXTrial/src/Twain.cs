using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    /// <summary>
    /// Coclass interface: `new Twain()` creates a TwainClass, and the control's calls and events
    /// are reached through it.
    /// </summary>
    [Guid("C46A8915-8107-11D8-8671-00C1261173F0"), CoClass(typeof(TwainClass))]
    [ComImport]
    public interface Twain : ITwain, ITwainEvents_Event
    {
    }
}
