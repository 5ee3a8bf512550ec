/*
 * Tests TwainClass and its event provider against a TwainControl activated through Hosting. xUnit
 * builds a fresh instance per test, so the control's calls, its sink count and the heard list all
 * start empty. Calls made through the ITwain interface land in the control. Adding and removing
 * event handlers turns into Advise and Unadvise on the control's connection point, with one sink
 * for each handler added.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TwainControlXTrial;
using TwainControlXTrial.Stubs;
using Xunit;

namespace Tests
{
    public class TwainTests
    {
        readonly TwainControl control = new TwainControl();
        readonly TwainClass twain;
        readonly ITwainEvents_Event events;
        readonly List<string> heard = new List<string>();

        public TwainTests()
        {
            twain = Hosting.Activate(control);
            events = Hosting.EventProvider(twain);
        }

        void Acquired() { heard.Add("acquired"); }

        [Fact]
        public void CallsReachTheControlAndAnswersComeBack()
        {
            ITwain itwain = twain;
            itwain.SetImageLayout(0.5, 8, 1, 10.5);
            itwain.Resolution = 600;
            itwain.HelpKeyword = "scan";
            Assert.Equal("Stand-in feeder", itwain.get_DeviceName(1));
            Assert.True(itwain.get_UnitsAllowed(TxTwainUnits.unCentimeters));
            Assert.Equal(600, control.Resolution);
            Assert.Equal("scan", itwain.HelpKeyword);
            Assert.Equal(8, itwain.ImageRight);
            // Resolution and HelpKeyword are properties, so only the three method calls appear in
            // control.Calls.
            Assert.Equal(new[] { "SetImageLayout(0.5, 8, 1, 10.5)", "get_DeviceName(1)", "get_UnitsAllowed(unCentimeters)" }, control.Calls);
        }

        [Fact]
        public void EventsReachEachSubscribedHandler()
        {
            events.OnAcquire += Acquired;
            events.OnAcquire += () => heard.Add("acquired too");
            events.OnFinish += () => heard.Add("finished");
            events.OnCancel += () => heard.Add("cancelled");
            twain.AcquireToFile("page.tif");
            control.Raise(s => s.OnCancel());
            // AcquireToFile raises OnAcquire and then OnFinish, and the two OnAcquire handlers run
            // in the order they were added. OnCancel comes last, from the direct raise.
            Assert.Equal(new[] { "acquired", "acquired too", "finished", "cancelled" }, heard);
        }

        [Fact]
        public void RemovingOneOfTwoEqualHandlersTakesOutOneSink()
        {
            events.OnAcquire += Acquired;
            events.OnAcquire += Acquired;
            events.OnAcquire -= Acquired;
            // Two adds of the same handler make two sinks, and one removal unadvises only one of
            // them, so a single acquired is heard.
            Assert.Equal(1, control.SinkCount);
            twain.Acquire();
            Assert.Equal(new[] { "acquired" }, heard);
        }

        [Fact]
        public void RemovingTheLastDropsTheConnectionPointAndAddingAdvisesAgain()
        {
            // Reflection reads the provider's private connection-point field, to check that it is
            // released once no handler is left.
            FieldInfo point = events.GetType().GetField("m_ConnectionPoint", BindingFlags.NonPublic | BindingFlags.Instance);
            events.OnFinish += Acquired;
            events.OnFinish -= Acquired;
            Assert.Equal(0, control.SinkCount);
            Assert.Null(point.GetValue(events));
            events.OnAcquire += Acquired;
            twain.Acquire();
            Assert.Equal(new[] { "acquired" }, heard);
        }

        [Fact]
        public void DisposeUnadvisesWhatIsLeft()
        {
            events.OnAcquire += Acquired;
            events.OnFinish += Acquired;
            ((IDisposable)events).Dispose();
            Assert.Equal(0, control.SinkCount);
            twain.Acquire();
            // Dispose unadvised both sinks, so Acquire reaches no handler.
            Assert.Empty(heard);
        }

        [Fact]
        public void AnEventWithoutHandlerIsDropped()
        {
            events.OnFinish += () => heard.Add("finished");
            control.Raise(s => s.OnCancel());
            // Only OnFinish has a handler, so the OnCancel raised on its sink finds nothing to
            // call.
            Assert.Empty(heard);
        }
    }
}
