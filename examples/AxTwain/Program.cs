using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using AxTwainControlXTrial;
using TwainControlXTrial;
using TwainControlXTrial.Stubs;

// Uses AxTwain as a form's code would: its events, a device's name, resolution and layout, an
// acquisition, a save and the designer's About command.
class Program
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    [STAThread]
    static void Main()
    {
        TwainControl control = new TwainControl();
        AxTwain ax = new AxTwain();

        // AxHost's part, which Mono's AxHost does not do off Windows: the control (the stand-in
        // behind a TwainClass) as AxHost's instance, then AttachInterfaces and CreateSink.
        TwainClass twain = (TwainClass)Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(control), typeof(TwainClass));
        typeof(AxHost).GetField("instance", Private).SetValue(ax, twain);
        typeof(AxTwain).GetMethod("AttachInterfaces", Private).Invoke(ax, null);
        typeof(AxTwain).GetMethod("CreateSink", Private).Invoke(ax, null);
        // AxHost's part, in ConnectionPointCookie's place: advise CreateSink's multicaster.
        Guid events = typeof(ITwainEvents).GUID;
        IConnectionPoint point;
        ((IConnectionPointContainer)twain).FindConnectionPoint(ref events, out point);
        int cookie;
        point.Advise(typeof(AxTwain).GetField("eventMulticaster", Private).GetValue(ax), out cookie);

        ax.OnAcquire += (sender, e) => Console.WriteLine("OnAcquire from the AxTwain: {0}", sender == ax);
        ax.OnFinish += (sender, e) => Console.WriteLine("OnFinish from the AxTwain: {0}", sender == ax);

        Console.WriteLine("Device: {0} of {1}", ax.get_DeviceName(ax.CurrentDevice), ax.DeviceCount);
        ax.Resolution = 300;
        ax.SetImageLayout(0, 8.5, 0, 11);
        Console.WriteLine("Resolution {0} ({1} to {2}), layout {3}..{4} x {5}..{6}", ax.Resolution, ax.ResolutionMin,
            ax.ResolutionMax, ax.ImageLeft, ax.ImageRight, ax.ImageTop, ax.ImageBottom);
        ax.Acquire();
        ax.SaveToFile("scan.bmp");
        ax.ShowAboutBox();
        Console.WriteLine("Calls that reached the control: {0}", string.Join(", ", control.Calls));
    }
}
