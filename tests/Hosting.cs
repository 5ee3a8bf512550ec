using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using AxTwainControlXTrial;
using TwainControlXTrial;
using TwainControlXTrial.Stubs;

namespace Tests
{
    // Does the host's part that Mono lacks: COM activation puts the stand-in control behind a
    // TwainClass, the runtime's [ComEventInterface] wiring makes the event provider, and AxHost's
    // ActiveX container gives AxTwain its control.
    static class Hosting
    {
        public static TwainClass Activate(TwainControl control)
        {
            return (TwainClass)Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(control), typeof(TwainClass));
        }

        public static ITwainEvents_Event EventProvider(TwainClass twain)
        {
            Type provider = typeof(TwainClass).Assembly.GetType("TwainControlXTrial.ITwainEvents_EventProvider");
            return (ITwainEvents_Event)Activator.CreateInstance(provider, twain);
        }

        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        // What AxHost does once it has created the control: sets its instance, runs
        // AttachInterfaces and CreateSink, and advises the multicaster that CreateSink made (in
        // ConnectionPointCookie's place, which Mono lacks).
        public static void Attach(AxTwain ax, TwainControl control)
        {
            TwainClass twain = Activate(control);
            typeof(AxHost).GetField("instance", Private).SetValue(ax, twain);
            typeof(AxTwain).GetMethod("AttachInterfaces", Private).Invoke(ax, null);
            typeof(AxTwain).GetMethod("CreateSink", Private).Invoke(ax, null);
            Guid events = typeof(ITwainEvents).GUID;
            IConnectionPoint point;
            ((IConnectionPointContainer)twain).FindConnectionPoint(ref events, out point);
            int cookie;
            point.Advise(typeof(AxTwain).GetField("eventMulticaster", Private).GetValue(ax), out cookie);
        }
    }
}
