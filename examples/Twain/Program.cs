using System;
using System.Runtime.InteropServices;
using TwainControlXTrial;
using TwainControlXTrial.Stubs;

// Drives the scanner control through ITwain and receives its events, as a caller would.
class Program
{
    static void Main()
    {
        TwainControl control = new TwainControl();
        // Host's part (COM activation, which Mono lacks): the stand-in control behind a TwainClass.
        Twain twain = (TwainClass)Marshal.GetTypedObjectForIUnknown(Marshal.GetIUnknownForObject(control), typeof(TwainClass));
        // Host's part (the runtime's [ComEventInterface] wiring): the event provider of its events.
        ITwainEvents_Event events = (ITwainEvents_Event)Activator.CreateInstance(
            typeof(TwainClass).Assembly.GetType("TwainControlXTrial.ITwainEvents_EventProvider"), twain);

        events.OnAcquire += () => Console.WriteLine("OnAcquire: {0} image(s)", twain.ImageCount);
        events.OnFinish += () => Console.WriteLine("OnFinish");

        if (twain.SelectDevice())
        {
            Console.WriteLine("Device: {0}", twain.get_DeviceName(twain.CurrentDevice));
        }
        twain.Units = TxTwainUnits.unCentimeters;
        twain.Resolution = 200;
        twain.SetImageLayout(0, 21, 0, 29.7);
        twain.Acquire();
        twain.AddToPDF(0);
        twain.WritePDF("scan.pdf");
        twain.ClearPDF();
        twain.AddToTIF(0);
        twain.WriteTIF("scan.tif");
        twain.ClearTIF();

        Console.WriteLine("Units {0}, resolution {1}, layout {2}..{3} x {4}..{5}",
            twain.Units, twain.Resolution, twain.ImageLeft, twain.ImageRight, twain.ImageTop, twain.ImageBottom);
        Console.WriteLine("Calls that reached the control: {0}", string.Join(", ", control.Calls));
    }
}
